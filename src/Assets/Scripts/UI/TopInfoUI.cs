using UnityEngine;

/// <summary>
/// The bar at the top of the screens; its state says which screen is up.
/// </summary>
public class TopInfoUI : MonoBehaviour
{
	public static TopInfoUI Instance;

	public enum TopInfoUIState
	{
		kNone = 0,
		kEquipSellAllReady,
		kSpecialize,
		kInvasionBossUI,
		kInvasionBossDetailUI,
		kWorldBossAward,
		kHeroSellAllReady,
		kPvpArena,
		kPvpTeam,
		kPvpTeamResOccupy,
		kKnightDuelUI,
		kGuildUI,
		kHeroUIPvpArena,
		kHeroUIPvpArenaToShop,
		kHeroUIPvpTeam,
		kHeroUIPvpTeamToShop,
		kHeroUITownBattleToShop,
		kTownLobby,
		kQuestLobby,
		kFriendUI,
		kHeroUIAdv,
		kPvpMode,
		kTownBattleLobby,
		kTownBattlePve,
		kTownBattleMode,
		kHeroUIChallengeTeam,
		kHeroMagicTrialTeam,
		kHeroUITownBattleMapEnemyInfo,
		kAttributeBattleUI,
	}

	public TopInfoUIState _state = TopInfoUIState.kNone;
	// The state before the last change.
	public TopInfoUIState _preState = TopInfoUIState.kNone;

	public UILabel _titleLabel;
	public UILabel _goldLabel;

	void Awake()
	{
		Instance = this;
	}

	// The bar shows the player's gold as it is, whenever it is up.
	void Update()
	{
		UpdateTopInfo();
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	// A screen that takes the bar shows it again, after a battle that hid it too.
	public void ChangeState(TopInfoUIState state)
	{
		_preState = _state;
		_state = state;
		Show();
	}

	/// <summary>The title of the screen that is up.</summary>
	public void SetTitleLabel(string title)
	{
		_titleLabel.text = title;
	}

	/// <summary>Shows the player's gold as it is now.</summary>
	public void UpdateTopInfo()
	{
		_goldLabel.text = UserInfo.Instance.UserInfoData.gold.ToString("#,##0");
	}

	/// <summary>
	/// The gem button: the shop, where gems are bought.
	/// </summary>
	public void OnJewelButtonClick()
	{
		ShopUI.Instance.Show();
	}

	/// <summary>
	/// The gold button: the shop, where gold is bought.
	/// </summary>
	public void OnGoldButtonClick()
	{
		ShopUI.Instance.OnClickTopGoldButton();
	}

	/// <summary>
	/// The back button: leaves the screen that the state names for the one that opened it, with that one's state.
	/// </summary>
	public void OnBackButtonClick()
	{
		switch (_state)
		{
			case TopInfoUIState.kInvasionBossDetailUI:
				InvasionBossDetailUI.instance.Hide();
				InvasionBossUI.Instance.Show();
				break;
			case TopInfoUIState.kInvasionBossUI:
				InvasionBossUI.Instance.Hide();
				ShowTownLobby();
				break;
			case TopInfoUIState.kWorldBossAward:
				InvasionBossRewardList.Instance.CloseWindow();
				ChangeState(_preState);
				break;
			case TopInfoUIState.kQuestLobby:
				QuestLobbyUI.Instance.Hide();
				ShowTownLobby();
				break;
			case TopInfoUIState.kFriendUI:
				FriendUI.Instance.Hide();
				ShowTownLobby();
				break;
			case TopInfoUIState.kPvpMode:
				PvpModeUI.Instance.Hide();
				ShowTownLobby();
				break;
			case TopInfoUIState.kPvpArena:
				PvpArenaUI.Instance.Hide();
				PvpModeUI.Instance.Show();
				break;
			case TopInfoUIState.kPvpTeam:
				PvpTeamUI.Instance.Hide();
				PvpModeUI.Instance.Show();
				break;
			case TopInfoUIState.kKnightDuelUI:
				KnightDuelsInfoUI.Instance.Hide();
				KnightDuelUI.Instance.Hide();
				PvpModeUI.Instance.Show();
				break;
			case TopInfoUIState.kAttributeBattleUI:
				AttributeBattleUI.Instance.Hide();
				PvpModeUI.Instance.Show();
				break;
			case TopInfoUIState.kHeroUIAdv:
				HeroUIStateAdv.Instance.HideAfterPacket();
				QuestLobbyUI.Instance.Show();
				ChangeState(TopInfoUIState.kQuestLobby);
				break;
			case TopInfoUIState.kHeroUIPvpArena:
				HeroUIStatePvpArena.Instance.HideAfterPacket();
				PvpArenaUI.Instance.Show();
				ChangeState(TopInfoUIState.kPvpArena);
				break;
			case TopInfoUIState.kHeroUIPvpTeam:
				HeroUIStatePvpTeam.Instance.HideAfterPacket();
				PvpTeamUI.Instance.Show();
				ChangeState(TopInfoUIState.kPvpTeam);
				break;
			case TopInfoUIState.kHeroUIPvpArenaToShop:
				ShopUI.Instance.Hide();
				HeroUIManager.Instance.ShowWipeOut();
				ChangeState(TopInfoUIState.kHeroUIPvpArena);
				break;
			case TopInfoUIState.kHeroUIPvpTeamToShop:
				ShopUI.Instance.Hide();
				HeroUIManager.Instance.ShowWipeOut();
				ChangeState(TopInfoUIState.kHeroUIPvpTeam);
				break;
			case TopInfoUIState.kHeroUIChallengeTeam:
				HeroUIManager.Instance.Hide();
				ChallengeUI.Instance.Show();
				ChangeState(TopInfoUIState.kPvpMode);
				break;
			case TopInfoUIState.kHeroMagicTrialTeam:
				HeroUIManager.Instance.Hide();
				MagicTrialUI.Instance.Show();
				ChangeState(TopInfoUIState.kTownLobby);
				break;
			case TopInfoUIState.kHeroSellAllReady:
				_state = TopInfoUIState.kNone;
				break;
		}
	}

	// The town lobby shows again, and the bar is its.
	void ShowTownLobby()
	{
		TownLobbyUI.Instance.Show();
		ChangeState(TopInfoUIState.kTownLobby);
	}
}
