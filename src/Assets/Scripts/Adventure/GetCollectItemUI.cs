using UnityEngine;

/// <summary>
/// The event items that a battle collected.
/// </summary>
public class GetCollectItemUI : MonoBehaviour
{
	public static GetCollectItemUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public UILabel _countLabel;

	public void Show(EventGatherType type, int count)
	{
		_countLabel.text = count.ToString();
		gameObject.SetActive(true);
	}
}
