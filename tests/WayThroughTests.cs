/*
 * Plays from the town lobby into the adventure, the PvP mode screen and the invasion boss and
 * back, checking the packets sent, the log and the state left behind. Other tests check that the
 * quest fails once the party is dead, the level at which the PvP challenge opens, and that a scene
 * change keeps the managers that live on. The ExampleFolder's JSON files answer each packet, and
 * tests rewrite them to reach the fail and lock branches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// From the town lobby into each battle and back: the adventure, the PvP mode screen and the invasion
// boss, each from the start; and the rules they rest on.
public class WayThroughTests : IDisposable
{
	/// <summary>
	/// The shared way in: open the adventure lobby, pick the first quest and press start, which
	/// brings up the friend list.
	/// </summary>
	static readonly string[] kToQuest =
	{
		"TownLobbyUI.OnAdventureLobbyClick", "QuestStagePanel.OnClickQuest:_questLabels0", "HeroUIStateAdv.OnClickStart",
	};

	/// <summary>
	/// Written as the Adv_Clear answer by the tests that end in a failed quest; its getGold of 40
	/// is the gold the failed result shows.
	/// </summary>
	const string kFailAnswer = "{\"advClearResult\":1,\"reward_items\":[],\"getGold\":40}";

	readonly ExampleFolder _example = new ExampleFolder();

	public void Dispose()
	{
		_example.Dispose();
	}

	string Output
	{
		get { return _example.Output.ToString(); }
	}

	static string[] ToQuest(params string[] then)
	{
		// Adds the friend list's start, which enters the quest, and then the caller's actions.
		return kToQuest.Concat(new[] { "AdvFriendListUI.OnClickStart" }).Concat(then).ToArray();
	}

	IEnumerable<PacketType> SentOfAdventure()
	{
		// Keeps, in the order sent, only the packets whose type name starts with Adv_.
		return _example.Sent().Where(type => type.ToString().StartsWith("Adv_"));
	}

	[Fact]
	public void AdventureIsFoughtToItsClearAndLeadsBackToTheQuestLobby()
	{
		// Giving up is asked, then taken back (Adv_GameState): the party fights on.
		_example.RunAfterLogin(ToQuest("AdvQuestUI.OnBackButtonClick", "ExitMessageBoxUI.OnCancelClick", "AdvQuestClear.OnOkClick", "AdvQuestUI.GoBack"));

		// Because giving up was cancelled, Adv_GameState comes before Adv_Clear and no fail is
		// sent.
		Assert.Equal(new[] { PacketType.Adv_FriendList, PacketType.Adv_Start, PacketType.Adv_GameState, PacketType.Adv_Clear }, SentOfAdventure());
		Assert.Contains("[scene] Quest_Forest_01", Output);
		Assert.Contains("AdvQuestClear/_rewardLabels0: Timber x20", Output);
		Assert.Contains("AdvQuestResultUI/_goldLabel: 300", Output);
		Assert.True(QuestManager.Instance._bQuestClear);
		// The 1,500 gold in the folder's user info plus the 300 reward gives 1,800.
		Assert.Equal(1800, UserInfo.Instance.UserInfoData.gold);
		Assert.Equal("town_main", Application.loadedLevelName);
		Assert.True(QuestLobbyUI.Instance.gameObject.activeSelf);
		Assert.Equal("Forest Path", QuestStagePanel.Instance._questLabels[0].text);
	}

	[Fact]
	public void GivingUpSendsTheFailAndShowsTheFailedResult()
	{
		_example.Write("Adv_Clear.json", kFailAnswer);

		// The friend list is closed once and opened again; a friend's hero is taken along.
		_example.RunAfterLogin(kToQuest.Concat(new[] { "AdvFriendListUI.Hide", "HeroUIStateAdv.OnClickStart", "AdvFriendListUI.OnClickFriend:_friendLabels0",
			"AdvFriendListUI.OnClickStart", "AdvQuestUI.OnBackButtonClick", "ExitMessageBoxUI.OnOkClick" }).ToArray());

		// The friend list is asked for twice because it was hidden and opened again.
		Assert.Equal(new[] { PacketType.Adv_FriendList, PacketType.Adv_FriendList, PacketType.Adv_Start, PacketType.Adv_Clear }, SentOfAdventure());
		// The friend picked from the list is the one whose UID goes along on the quest.
		Assert.Equal(2101, AdvFriendListUI.Instance.WithFriendUID);
		Assert.True(QuestManager.Instance.IsQuestFail);
		Assert.True(AdvQuestResultUI.Instance._failPanel.activeSelf);
		Assert.Equal("40", AdvQuestResultUI.Instance._goldLabel.text);

		// GoBack from the failed result also leads back to the town.
		Assert.True(_example.Host.Run(new[] { "AdvQuestUI.GoBack" }, 1000), Output);
		Assert.Equal("town_main", Application.loadedLevelName);
	}

	[Fact]
	public void QuestFailsWhenThePartyIsDead()
	{
		_example.Write("Adv_Clear.json", kFailAnswer);
		_example.RunAfterLogin(kToQuest);
		// The quest starts, and the party dies on its first frame, while its monsters live.
		_example.Host.Run(new[] { "AdvFriendListUI.OnClickStart" }, 10);
		for (int frame = 0; frame < 1000 && QuestManager.Instance.GetQuestState() != QuestState.kPlaying; ++frame)
			_example.Host.Run(new string[0], 1);
		Assert.Equal(QuestState.kPlaying, QuestManager.Instance.GetQuestState());
		// Not every monster is dead, so the end must come from the party's death.
		Assert.False(QuestManager.Instance.ObjTemp.TrueForAll(monster => monster.GetComponent<Character>().IsDead));

		// Marks every hero dead directly.
		PlayerManager.Instance.Hero.ForEach(hero => hero.IsDead = true);
		Assert.True(_example.Host.Run(new string[0], 300), Output);

		Assert.Equal(QuestState.kEnd, QuestManager.Instance.GetQuestState());
		Assert.True(QuestManager.Instance.IsQuestFail);
		Assert.Equal(PacketType.Adv_Clear, SentOfAdventure().Last());
		Assert.True(AdvQuestResultUI.Instance._failPanel.activeSelf);
	}

	[Fact]
	public void PvpModeScreenMarksItsLocksAndOpensTheKnightDuelAndTheTownRanking()
	{
		_example.RunAfterLogin("TownLobbyUI.OnPvpModeClick", "PvpModeUI.OnChallengeEnterClick", "MessageBoxUI.OnOkClick",
			"PvpModeUI.OnClickKnightDuel", "PvpModeUI.OnClickTownBattle");

		PvpModeUI mode = PvpModeUI.Instance;
		// Of the seven lock labels only indexes 2 and 3 show; index 3 is the challenge's lock, as
		// the level-10 test confirms.
		Assert.Equal(new[] { false, false, true, true, false, false, false }, mode.lbl_Locks.Select(label => label.gameObject.activeSelf));
		Assert.Equal("Opens at Lv.10", mode.lbl_Locks[3].text);
		// The challenge button is disabled, yet the click still brings up the level message.
		Assert.False(mode.Obj_Challange.GetComponent<UIButton>().isEnabled);
		// The locked challenge said so, and asked nothing.
		Assert.Contains("MessageBoxUI/_label_Message: Needs account level 10.", Output);
		Assert.DoesNotContain(PacketType.challenge_datainfo, _example.Sent());
		Assert.True(KnightDuelsInfoUI.Instance.gameObject.activeSelf);
		Assert.True(TownBattleRankUI.Instance.gameObject.activeSelf);
		// The knight duel asks knight_info before the town ranking asks Town_Battle_Rank_Group, in
		// the order of the clicks.
		Assert.Equal(new[] { PacketType.knight_info, PacketType.Town_Battle_Rank_Group },
			_example.Sent().Where(type => type == PacketType.knight_info || type == PacketType.Town_Battle_Rank_Group));
	}

	[Fact]
	public void ModeOpensAtTheLevelThatGlobalTableGives()
	{
		// Raises the account from level 5 to 10; level 10 is enough, so the lock hides,
		// challenge_datainfo is sent and the times label shows 3.
		_example.Replace("User_Info.json", "\"level\":5", "\"level\":10");

		_example.RunAfterLogin("TownLobbyUI.OnPvpModeClick", "PvpModeUI.OnChallengeEnterClick");

		Assert.False(PvpModeUI.Instance.lbl_Locks[3].gameObject.activeSelf);
		Assert.Contains(PacketType.challenge_datainfo, _example.Sent());
		Assert.Equal("3", ChallengeUI.Instance._timesLabel.text);
	}

	[Fact]
	public void InvasionBossIsFoughtFromTheTownIconAndTheListComesBack()
	{
		// Enters boss 1's detail, backs out, enters again, starts the boss, then enters slot 1
		// again after the battle.
		_example.RunAfterLogin("InvasionBossTownIcon.OnClickTownObjectIcon", "InvasionBossSlotUI[1].OnEnterBtnClick", "TopInfoUI.OnBackButtonClick",
			"InvasionBossSlotUI[1].OnEnterBtnClick", "InvasionBossDetailUI.OnClickEnterBoss", "InvasionBossSlotUI[1].OnEnterBtnClick");

		Assert.Contains("[scene] WorldBoss", Output);
		Assert.Contains("Quest/showPotintLabel: Damage:", Output);
		Assert.True(WorldBossBattleManager.Instance.WorldBossDamage > 0);
		// Of the start and end packets, the last one sent is invasionboss_end, so the battle was
		// closed.
		Assert.Equal(PacketType.invasionboss_end, _example.Sent().Last(type => type == PacketType.invasionboss_start || type == PacketType.invasionboss_end));
		Assert.Equal("town_main", Application.loadedLevelName);
		Assert.True(InvasionBossDetailUI.instance.gameObject.activeSelf);
	}

	[Fact]
	public void SceneChangeKeepsWhatLivesOnAndMakesTheSceneAnew()
	{
		_example.RunAfterLogin();
		UIManager ui = UIManager.Instance;
		TownPositionInfo town = TownPositionInfo.Instance;

		// The old lobby's scene, whose loading asks for the town again; its answer leads back to the town.
		LoadingUI.Instance.LoadScene(LoadingUI.kLOBBY_SCENE, LoadingUI.LoadingUIState.kLobby);
		Assert.True(_example.Host.Run(new string[0], 1000), Output);

		Assert.Contains("[scene] lobby", Output);
		// Town_Info is sent twice: once at login and once when the old lobby's loading asks for
		// the town.
		Assert.Equal(2, _example.Sent().Count(type => type == PacketType.Town_Info));
		Assert.Equal("town_main", Application.loadedLevelName);
		// The UIManager is the same instance, the lobby's background is destroyed, and
		// TownPositionInfo is a new instance made by the town scene.
		Assert.Same(ui, UIManager.Instance);
		Assert.True(LobbyBG.Instance == null);
		Assert.NotSame(town, TownPositionInfo.Instance);
		Assert.True(TownLobbyUI.Instance.gameObject.activeSelf);
		Assert.False(LoadingUI.Instance.gameObject.activeSelf);
	}
}
