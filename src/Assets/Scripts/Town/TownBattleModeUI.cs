using UnityEngine;

/// <summary>
/// The town battle's modes: the PvP town battle with its ranking, and the daily battle.
/// </summary>
public class TownBattleModeUI : MonoBehaviour
{
	public static TownBattleModeUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public GameObject _pvpPage;
	public GameObject _dailyPage;

	/// <summary>The modes' second page: the daily battle.</summary>
	public void OnNextButtonClick()
	{
		gameObject.SetActive(true);
		_pvpPage.SetActive(false);
		_dailyPage.SetActive(true);
	}

	/// <summary>The PvP town battle: its ranking opens.</summary>
	public void OnTownBattlePVPClick()
	{
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kTownBattleMode);
		TownBattleRankUI.Instance.Show();
	}

	/// <summary>The daily town battle: its lobby opens.</summary>
	public void OnTownDailyBattleClick()
	{
		Hide();
		TownBattleLobbyUI.Instance.Show();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
