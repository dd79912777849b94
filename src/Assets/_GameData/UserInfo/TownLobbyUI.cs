using UnityEngine;

/// <summary>
/// The town lobby, where the player lands after the login and comes back after each battle: the
/// player's name and level, and the buttons to the adventure, the PvP modes, the heroes, the friends,
/// the invasion boss, the town battle and the trials. Where the older lobby (LobbyUI) holds the same
/// button, its body is LobbyUI's.
/// </summary>
public class TownLobbyUI : MonoBehaviour
{
	public static TownLobbyUI Instance;

	public UILabel _nickNameLabel;
	public UILabel _levelLabel;

	/// <summary>
	/// The hero inventory's size before the last change.
	/// </summary>
	public int invenCountBefore;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>The town's scene is up: the lobby shows.</summary>
	public void TownSceneLoadComplete()
	{
		TownPositionInfo.Instance.ShowTownLobby();
		Show();
	}

	public void Show()
	{
		_nickNameLabel.text = UserInfo.Instance.UserInfoData.nickname;
		_levelLabel.text = "Lv." + UserInfo.Instance.UserInfoData.accountInfo.level;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnAdventureLobbyClick()
	{
		LobbyUI.Instance.OnGotoAdventureLobby();
		Hide();
	}

	public void OnGotoAdventureLobbyWithNextAreaPlay()
	{
		LobbyUI.Instance.OnGotoAdventureLobbyWithNextAreaPlay();
		Hide();
	}

	/// <summary>The adventure lobby, on the setup of the quest before the one played.</summary>
	public void OnGotoAdventureLobbyWithPrevAreaPlay()
	{
		QuestLobbyUI.Instance.PlayShow(QuestLobbyUI.Instance.LastPlayIndex - 1);
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kQuestLobby);
		Hide();
	}

	/// <summary>The shop, as a material's source.</summary>
	public void On_DynamicStore()
	{
		ShopUI.Instance.Show();
		Hide();
	}

	/// <summary>The PvP mode screen.</summary>
	public void OnPvpModeClick()
	{
		LobbyUI.Instance.OnStartPvPTeamClick();
		Hide();
	}

	public void OnFriendButtonClick()
	{
		LobbyUI.Instance.OnFriendButtonClick();
		Hide();
	}

	public void OnClickHeroManagement()
	{
		LobbyUI.Instance.OnClickHeroManagement();
		Hide();
	}

	/// <summary>The invasion bosses' list (the town icon's click).</summary>
	public void OnInvasionBossClick()
	{
		InvasionBossUI.Instance.Show();
		Hide();
	}

	public void OnTownBattleLobbyClick()
	{
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kTownBattleLobby);
		TownBattleLobbyUI.Instance.Show();
		Hide();
	}

	/// <summary>The trial screen.</summary>
	public void OnTrialButtonClick()
	{
		MagicTrialUI.Instance.Show();
		Hide();
	}

	/// <summary>A mode's lock opens on the screen: its effect plays once.</summary>
	public void PlayLockOpenAnimation(bool isPlay, GameObject lockOpenEffect, bool isTownLobby)
	{
		lockOpenEffect.SetActive(isPlay);
		MessageBoxUI.Instance._isLockAniPlayPvp = false;
	}

	/// <summary>
	/// Whether the activity screen was asked for by its button, so that the activities' answer opens it.
	/// </summary>
	public bool IsClickActivityButton;

	// The first top-up button; its sign says a reward waits.
	public GameObject _firstPayButton;
	public GameObject _firstPayNewSign;

	public void OnClickActivity()
	{
		IsClickActivityButton = true;
		ActivityInfo.Instance.Send_Activity_Info();
	}

	public void ShowFirstPayButton(bool isNew)
	{
		_firstPayButton.SetActive(true);
		_firstPayNewSign.SetActive(isNew);
	}

	public void HideFirstPayButton()
	{
		_firstPayButton.SetActive(false);
	}
}
