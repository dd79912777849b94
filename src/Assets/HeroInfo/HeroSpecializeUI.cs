using UnityEngine;

/// <summary>
/// A hero's specialization: the hero shown, as the hero inventory holds it.
/// </summary>
public class HeroSpecializeUI : MonoBehaviour
{
	public static HeroSpecializeUI Instance;

	public HeroInfo _heroInfo;

	void Awake()
	{
		Instance = this;
	}

	public void Show(HeroInfo hero)
	{
		_heroInfo = hero;
		gameObject.SetActive(true);
	}

	public void RefreshDetail()
	{
		if (_heroInfo != null)
		{
			_heroInfo = HeroInven.Instance.GetHeroInfo(_heroInfo.uid);
		}
	}
}
