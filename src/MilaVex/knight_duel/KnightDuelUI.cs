using UnityEngine;

/// <summary>
/// The knight duel's screen, hidden until a duel; the battle looks whether it is up.
/// </summary>
public class KnightDuelUI : MonoBehaviour
{
	public static KnightDuelUI Instance;

	public GameObject _recordPanel;
	public GameObject _rewardListPanel;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>The knight duel's screen is up, on its lobby.</summary>
	public void ChangeState(PvpTeamUI.PvpTeamUIState state)
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	// The info panel's buttons: the player's battle record, and the rewards by rank.
	public void OnClickRecord()
	{
		_rewardListPanel.SetActive(false);
		_recordPanel.SetActive(true);
	}

	public void OnClickRewardList()
	{
		_recordPanel.SetActive(false);
		_rewardListPanel.SetActive(true);
	}
}
