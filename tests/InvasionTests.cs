/*
 * Drives the game's screens from a fresh example folder for each test. Each run logs in and
 * performs named actions, such as a handler call or a field setting. The test then checks which
 * packet types were sent, and in what order, along with the text and state of the panels that
 * result. Some tests first write files into the folder, named after a packet, to set up refused,
 * already-known or short-of-gems cases. xUnit builds one instance per test and disposes the folder
 * after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The invasion boss screens, the town battle ranking and the knight duel's panel, from the start.
public class InvasionTests : IDisposable
{
	/// <summary>
	/// Made per instance, so no two tests share a folder or its sent list.
	/// </summary>
	readonly ExampleFolder _example = new ExampleFolder();

	public void Dispose()
	{
		_example.Dispose();
	}

	// The login, then the actions; the run must deliver them all.
	void Run(params string[] actions)
	{
		_example.RunAfterLogin(actions);
	}

	List<PacketType> Sent()
	{
		return _example.Sent();
	}

	// What was sent after the first packet of the type, which must have been sent.
	List<PacketType> SentAfter(PacketType type)
	{
		// Only the first occurrence counts: if A, B, C, B were sent, SentAfter(B) returns C, B.
		int index = Sent().IndexOf(type);
		Assert.True(index >= 0, type + " was not sent");
		return Sent().Skip(index + 1).ToList();
	}

	static T[] Shown<T>() where T : Component
	{
		// Without includeInactive, Unity returns only components on active objects under the UI
		// manager, so Assert.Empty here means none is showing.
		return UIManager.Instance.GetComponentsInChildren<T>();
	}

	[Fact]
	public void BossListShowsTheFoldersBosses()
	{
		Run("InvasionBossUI.Show");

		Assert.Contains(PacketType.Item_Inven, Sent());
		Assert.Contains(PacketType.Friend_List_Mine, Sent());
		Assert.Contains(PacketType.invasionboss_info, Sent());
		Assert.Equal("Bosses killed: 4", InvasionBossUI.Instance._label_NormalBoss.text);
		Assert.Equal("Timber x12", InvasionBossUI.Instance._label_InvasionDefenseScroll.text);
		InvasionBossSlotUI[] slots = Shown<InvasionBossSlotUI>();
		// Slots come back in hierarchy order, so these arrays check the order too: the first boss
		// at HP 0 offers its reward, the second its entry.
		Assert.Equal(new[] { "Gray Wolf Lv.20", "Goblin Chief Lv.10" }, slots.Select(s => s._label_NickName.text));
		Assert.Equal(new[] { "HP:0/1200", "HP:4200/6000" }, slots.Select(s => s._label_HP.text));
		Assert.Equal(new[] { "Reward", "Enter" }, slots.Select(s => s._label_ButtonFun.text));
	}

	[Fact]
	public void DetailShowsHpTimeRewardPreviewAndRanks()
	{
		Run("InvasionBossUI.Show", "InvasionBossSlotUI[1].OnEnterBtnClick", "InvasionBossDetailUI.OnClickReward");

		InvasionBossDetailUI detail = InvasionBossDetailUI.instance;
		Assert.False(InvasionBossUI.Instance.gameObject.activeSelf);
		Assert.Equal(TopInfoUI.TopInfoUIState.kInvasionBossDetailUI, TopInfoUI.Instance._state);
		Assert.Equal(0.7f, detail.hp.value, 3);
		Assert.Equal("Time left 01:00:00", detail.remainTime.text);
		Assert.Equal("Timber x10/12", detail.item.text);
		Assert.True(detail.inviteBtn.activeSelf);
		Assert.Contains(PacketType.invasionboss_rank, Sent());
		Assert.Equal(new[] { "Mira", "Tester" }, InvasionRank.instance.grid.GetComponentsInChildren<InvasionRankSlot>().Select(s => s.name.text));
		Assert.True(InvasionRank.instance.rankSlot.myRankBound.enabled);
		// Reward heads are checked in hierarchy order, which here does not follow rank order.
		Assert.Equal(new[] { "Rank 2-3", "Rank 4-10", "Rank 1-1", "Finder's reward", "Kill reward" }, InvasionReward.instance.GetComponentsInChildren<InvasionRewardSlot>().Select(s => s.head.text));
	}

	[Fact]
	public void FriendsAreInvited()
	{
		Run("InvasionBossUI.Show", "InvasionBossSlotUI[1].OnEnterBtnClick", "InvasionBossDetailUI.OnClickInviteBtn",
			"InvasionFriendSlot[1].invateToggle=true", "InvasionInviteFriend.SendInvite");

		Assert.Contains(PacketType.Friend_List_Recommand, Sent());
		// The invite must be the last packet, so sending it asks for nothing more.
		Assert.Equal(PacketType.invasionboss_invite, Sent().Last());
		Assert.Equal("Mira", InvasionInviteFriend.instance.slot.GetComponent<InvasionFriendSlot>().nameLable.text);
		Assert.False(InvasionInviteFriend.instance.gameObject.activeSelf);
	}

	[Fact]
	public void DeadBossRewardIsClaimedAndTheListRefreshes()
	{
		Run("InvasionBossUI.Show", "InvasionBossSlotUI[0].OnEnterBtnClick");

		// Both the user info and the boss list must be asked for after the reward packet, not only
		// at the first show.
		Assert.Contains(PacketType.User_Info, SentAfter(PacketType.invasionboss_reward));
		Assert.Contains(PacketType.invasionboss_info, SentAfter(PacketType.invasionboss_reward));
		Assert.Equal("Reward received.", MessageBoxUI.Instance._label_Message.text);
	}

	[Fact]
	public void RefusedRewardChangesNothing()
	{
		// With result 1 in this file, the run sends nothing after the reward and shows no message.
		_example.Write("invasionboss_reward.json", "{\"result\":1}");

		Run("InvasionBossUI.Show", "InvasionBossSlotUI[0].OnEnterBtnClick");

		Assert.Equal(PacketType.invasionboss_reward, Sent().Last());
		Assert.False(MessageBoxUI.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void KillAwardShowsItsRewardsOnceABossIsUp()
	{
		Run("InvasionBossUI.Show", "InvasionBossRewardList.ShowKillAward");
		InvasionBossRewardList list = InvasionBossRewardList.Instance;
		// The first ShowKillAward, made before any rows or current boss table exist, leaves the
		// grid hidden.
		Assert.False(list.gridKill.activeSelf);

		// Two rows and a current boss table are given by hand before the second call.
		NGUITools.AddChild(list.gridKill, list.tempObj);
		NGUITools.AddChild(list.gridKill, list.tempObj);
		WorldBossManager.Instance.CurBossTable = new WorldBossTableData();
		list.ShowKillAward();

		Assert.True(list.gridKill.activeSelf);
	}

	[Fact]
	public void PushedNoticeShowsAndAcceptingItAnswersTheServer()
	{
		Run("InvasionBossUI.Show", "InvasionInviteNoticeSlot.OnClickAccpet");

		Assert.Contains(PacketType.invasionboss_info, SentAfter(PacketType.invasionboss_friendboss));
		// The notice's title reaches the folder's output, so it was shown before accepting removed
		// its slot.
		Assert.Contains("InvasionInviteNoticeSlot/title: Borg found an invading boss. Join the fight!", _example.Output.ToString());
		Assert.Empty(Shown<InvasionInviteNoticeSlot>());
		Assert.True(GameObject.Find("InvasionInviteNotice").GetComponent<InvasionInviteNotice>().confirm.activeSelf);
	}

	[Fact]
	public void NoticeForABossThePlayerHasShowsNothing()
	{
		// An empty push file, plus a boss-info push naming a recvInfo reply for boss 7 of u2002;
		// the run must still list the two bosses and show no notice slot.
		_example.Write("Friend_List_Mine.push", "");
		_example.Write("invasionboss_info.push", "invasionboss_recvInfo");
		_example.Write("invasionboss_recvInfo.json", "{\"boss_userid\":\"u2002\",\"seq\":7,\"disCover\":\"Mira\"}");

		Run("InvasionBossUI.Show");

		Assert.Equal(2, Shown<InvasionBossSlotUI>().Length);
		Assert.Empty(Shown<InvasionInviteNoticeSlot>());
	}

	[Fact]
	public void FightIsAnsweredAndAsksForTheBossBattle()
	{
		Run("InvasionBossUI.Show", "InvasionBossSlotUI[1].OnEnterBtnClick", "InvasionBossDetailUI.OnClickEnterBoss");

		Assert.Contains(PacketType.invasionboss_start, Sent());
		Assert.Contains("[scene] " + WorldBossBattleManager.kWorldBossScene, _example.Output.ToString());
		Assert.Equal(LoadingUI.WorldBossSubState.kInvasion, LoadingUI.Instance.worldBossSubState);
		Assert.False(InvasionBossDetailUI.instance.gameObject.activeSelf);
	}

	[Fact]
	public void TownRankTabsShowTheFoldersRanksWithThePlayersOwn()
	{
		Run("TownBattleRankUI.Show");

		TownBattleRankUI rank = TownBattleRankUI.Instance;
		// Showing the ranking opens on the group tab, so its packet is the last one sent.
		Assert.Equal(PacketType.Town_Battle_Rank_Group, Sent().Last());
		Assert.True(rank._rankMySlotUI._sprite_Rank3.gameObject.activeSelf);
		// The player's own slot is also a RankSlotUI under the UI manager, so it is left out of
		// the list.
		Assert.Equal(new[] { "Lena", "Kai", "Tester" }, Shown<RankSlotUI>().Where(s => s != rank._rankMySlotUI).Select(s => s._label_NickName.text));

		// A further run on the same host, which must return true before the all tab is checked.
		Assert.True(_example.Host.Run(new[] { "TownBattleRankUI.OnClickTabAll" }, 1000));

		Assert.Equal(PacketType.Town_Battle_Rank_All, Sent().Last());
		Assert.Equal("42th", rank._rankMySlotUI._label_Rank.text);
		Assert.Equal(new[] { "Mira", "Borg", "Lena" }, Shown<RankSlotUI>().Where(s => s != rank._rankMySlotUI).Select(s => s._label_NickName.text));
	}

	[Fact]
	public void RankOutsideTheListShowsThePlayersShare()
	{
		_example.Write("Town_Battle_Info.json", "{\"cur_rank_all\":20000,\"cur_rank_group\":900,\"cur_total_user_count\":100000,\"score\":10,\"grade_table_id\":1}");

		Run("TownBattleRankUI.Show", "TownBattleRankUI.OnClickTabAll");

		// 20000 of 100000 users gives 20000 / 100000 = 20.00%, shown with two decimals.
		Assert.Equal("20000th (top 20.00%)", TownBattleRankUI.Instance._rankMySlotUI._label_Rank.text);
		// Minus one for the player's own slot: the list still holds three rows.
		Assert.Equal(3, Shown<RankSlotUI>().Length - 1);
	}

	[Fact]
	public void KnightDuelRestoresHpAndTakesTheReward()
	{
		Run("TopInfoUI.Show", "PvpTeamManager.ShowKnightDuelUI", "KnightDuelsInfoUI.OnClickSupplyHp", "MessageBoxUI.OnOkClick",
			"KnightDuelsInfoUI.OnClickGetReward", "MessageBoxUI.OnOkClick");

		KnightDuelsInfoUI panel = KnightDuelsInfoUI.Instance;
		Assert.Equal("Knight Captain", panel.LblGrade.text);
		Assert.Equal("74%", panel.LblHpRate.text);
		Assert.Equal("02:00:00", panel.LblSeconds.text);
		// Filtered to packet types whose names start with knight; the full order includes four
		// knight_info requests around one add and one reward.
		Assert.Equal(new[] { PacketType.knight_info, PacketType.knight_add, PacketType.knight_info, PacketType.knight_info, PacketType.knight_reward, PacketType.knight_info },
			Sent().Where(t => t.ToString().StartsWith("knight")));
		Assert.Equal("12", MessageBoxUI.Instance._label_ItemNums[0].text);
	}

	[Fact]
	public void RestoringHpWithTooFewGemsOffersTheShop()
	{
		// With this file, restoring hp asks to buy gems; accepting opens the shop, and knight_add
		// is never sent.
		_example.Write("knight_info.json", "{\"hps\":[100,100,100],\"stay_seconds\":600,\"cur_rank\":1}");

		Run("TopInfoUI.Show", "PvpTeamManager.ShowKnightDuelUI", "KnightDuelsInfoUI.OnClickSupplyHp");

		Assert.Equal("You don't have enough gems. Buy gems?", MessageBoxUI.Instance._label_Message.text);
		Assert.True(_example.Host.Run(new[] { "MessageBoxUI.OnOkClick" }, 500));
		Assert.DoesNotContain(PacketType.knight_add, Sent());
		Assert.True(ShopUI.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void KnightRewardForTooShortAStaySaysSo()
	{
		// Rank 2 with 600 seconds held makes the reward click answer with the too-short message.
		_example.Write("knight_info.json", "{\"hps\":[100,100,100],\"stay_seconds\":600,\"cur_rank\":2}");

		Run("TopInfoUI.Show", "PvpTeamManager.ShowKnightDuelUI", "KnightDuelsInfoUI.OnClickGetReward");

		Assert.Equal("You haven't held your grade long enough for a reward.", MessageBoxUI.Instance._label_Message.text);
	}
}
