using System;
using UnityEngine;
using Xunit;
using State = TopInfoUI.TopInfoUIState;

// The top bar from the start: its back button from each screen to the one that opened it, the gold it
// shows, and the Buy that a missing key's message offers.
public class TopBarTests : IDisposable
{
	const string kBack = "TopInfoUI.OnBackButtonClick";

	readonly ExampleFolder _example = new ExampleFolder();

	public void Dispose()
	{
		_example.Dispose();
	}

	void Go(params string[] actions)
	{
		// Each batch may run for up to 1000 frames, with the output shown if it stalls.
		Assert.True(_example.Host.Run(actions, 1000), _example.Output.ToString());
	}

	// Back leaves the screen that is up for the one that opened it, with that one's state.
	void Back(State state, MonoBehaviour shown, MonoBehaviour left)
	{
		// The screen to leave must be up before Back, or the checks after it prove nothing.
		Assert.True(left.gameObject.activeSelf);
		Go(kBack);
		Assert.Equal(state, TopInfoUI.Instance._state);
		Assert.True(shown.gameObject.activeSelf);
		Assert.False(left.gameObject.activeSelf);
	}

	[Fact]
	public void BackLeadsStepByStepFromEachScreenToTheTownLobby()
	{
		_example.RunAfterLogin("TownLobbyUI.OnAdventureLobbyClick", "QuestStagePanel.OnClickQuest:_questLabels0");
		Back(State.kQuestLobby, QuestLobbyUI.Instance, HeroUIStateAdv.Instance);
		Back(State.kTownLobby, TownLobbyUI.Instance, QuestLobbyUI.Instance);

		Go("TownLobbyUI.OnPvpModeClick", "PvpModeUI.OnPvpArenaClick", "PvpArenaUI.OnClickReady", "HeroUIStatePvpArena.OnClickShop");
		Back(State.kHeroUIPvpArena, HeroUIStatePvpArena.Instance, ShopUI.Instance);
		Back(State.kPvpArena, PvpArenaUI.Instance, HeroUIStatePvpArena.Instance);
		Back(State.kPvpMode, PvpModeUI.Instance, PvpArenaUI.Instance);
		Go("PvpModeUI.OnPvpTeamClick", "PvpTeamUI.OnClickReady");
		Back(State.kPvpTeam, PvpTeamUI.Instance, HeroUIStatePvpTeam.Instance);
		Back(State.kPvpMode, PvpModeUI.Instance, PvpTeamUI.Instance);
		// The knight duel's screen goes too: a battle's heroes take the duel's HP while it is up.
		Go("PvpModeUI.OnClickKnightDuel");
		Back(State.kPvpMode, PvpModeUI.Instance, KnightDuelUI.Instance);
		Back(State.kTownLobby, TownLobbyUI.Instance, PvpModeUI.Instance);

		Go("InvasionBossTownIcon.OnClickTownObjectIcon", "InvasionBossSlotUI[1].OnEnterBtnClick");
		Back(State.kInvasionBossUI, InvasionBossUI.Instance, InvasionBossDetailUI.instance);
		Go("InvasionBossRewardList.ShowKillAward");
		Back(State.kInvasionBossUI, InvasionBossUI.Instance, InvasionBossRewardList.Instance);
		Back(State.kTownLobby, TownLobbyUI.Instance, InvasionBossUI.Instance);
		// After backing out of every screen, the hero UI must be hidden.
		Assert.False(HeroUIManager.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void BarShowsTheFoldersGold()
	{
		_example.Replace("User_Info.json", "\"gold\":1500", "\"gold\":23456");

		_example.RunAfterLogin("TownLobbyUI.OnPvpModeClick");

		Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
		// The bar groups thousands: 23456 shows as "23,456".
		Assert.Contains("TopInfoUI/_goldLabel: 23,456", _example.Output.ToString());
	}

	// The bar follows the gold while it is up: the enchant's answer takes 200 of the 1,500.
	[Fact]
	public void BarFollowsTheGoldWhileItIsUp()
	{
		_example.RunAfterLogin("HeroUIManager.Show", "HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_UP", "HeroUIUP.OnClickEnchantBtn");

		Assert.True(TopInfoUI.Instance.gameObject.activeSelf);
		Assert.Equal("1,300", TopInfoUI.Instance._goldLabel.text);
	}

	// The arena's message sends Buy to the user info's object, the team battle's to its setup's own; either
	// opens the shop as the setup's Shop button does, and back leaves it for that setup.
	[Theory]
	[InlineData(State.kHeroUIPvpArena, "PvpModeUI.OnPvpArenaClick", "PvpArenaUI.OnClickReady", "HeroUIStatePvpArena.OnClickStart")]
	[InlineData(State.kHeroUIPvpTeam, "PvpModeUI.OnPvpTeamClick", "PvpTeamUI.OnClickReady", "HeroUIStatePvpTeam.OnClickStart")]
	public void BuyWithNoKeyOpensTheShopFromTheSetup(State setup, string lobby, string ready, string start)
	{
		// Zeroing this stack leaves the start without its key, so it offers Buy instead of a
		// battle.
		_example.Replace("Item_Inven.json", "\"item_table_id\":3004,\"stack_count\":3", "\"item_table_id\":3004,\"stack_count\":0");

		_example.RunAfterLogin("TownLobbyUI.OnPvpModeClick", lobby, ready, start, "MessageBoxUI.OnOkClick");

		// Neither battle's request goes out from either setup.
		Assert.DoesNotContain(PacketType.Pvp_Arena_Battle_Join, _example.Sent());
		Assert.DoesNotContain(PacketType.Pvp_Team_Battle_Start, _example.Sent());
		// The hero UI hides while the shop is up, and Back from the shop must bring it back.
		Assert.False(HeroUIManager.Instance.gameObject.activeSelf);
		Back(setup, setup == State.kHeroUIPvpArena ? HeroUIStatePvpArena.Instance : HeroUIStatePvpTeam.Instance, ShopUI.Instance);
		Assert.True(HeroUIManager.Instance.gameObject.activeSelf);
	}
}
