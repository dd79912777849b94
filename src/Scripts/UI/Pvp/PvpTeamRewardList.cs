using UnityEngine;

/// <summary>
/// The team battle's list of rewards by rank.
/// </summary>
public class PvpTeamRewardList : MonoBehaviour
{
	public static PvpTeamRewardList Instance;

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
