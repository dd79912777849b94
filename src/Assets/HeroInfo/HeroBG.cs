using UnityEngine;

/// <summary>
/// The hero screen's background behind the hero list.
/// </summary>
public class HeroBG : MonoBehaviour
{
	public static HeroBG Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
