using UnityEngine;

/// <summary>
/// The daily login reward.
/// </summary>
public class DailyRewardUI : MonoBehaviour
{
	public static DailyRewardUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
