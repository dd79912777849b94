using UnityEngine;

/// <summary>
/// The team battle's panel of the player's own rewards.
/// </summary>
public class PvpTeamMyReward : MonoBehaviour
{
	public static PvpTeamMyReward Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
