/*
 * Drives the game from login through scripted UI actions and checks the VIP screen, the activity
 * rewards, the shard exchange, the Japan draw and the Star Stone's source buttons. Each test gets
 * its own ExampleFolder, whose JSON files supply the answers to the packets the client sends. A
 * test may rewrite one of those answers before or between actions so the flow takes another
 * branch. Run starts a run after login and Then carries the same run on. SentAfter and Shows read
 * back the packets sent and the logged output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The VIP screen, the activities, the shard exchange, the Japan draw and the star-up material's sources, from the start.
public class LastScreensTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance of this class for each test, so every test gets a fresh folder
	/// that no other test has changed.
	/// </summary>
	readonly ExampleFolder _example = new ExampleFolder();

	public void Dispose()
	{
		_example.Dispose();
	}

	void Run(params string[] actions)
	{
		_example.RunAfterLogin(actions);
	}

	// More actions on the same run.
	void Then(params string[] actions)
	{
		// The assertion fails when Host.Run returns false, and its message then carries the whole
		// output log.
		Assert.True(_example.Host.Run(actions, 4000), _example.Output.ToString());
	}

	/// <summary>
	/// Returns the packets sent after the first packet of the given type; for a sent list [A, B, C,
	/// B], SentAfter(B) gives [C, B].
	/// </summary>
	List<PacketType> SentAfter(PacketType type)
	{
		List<PacketType> sent = _example.Sent();
		// Without this check IndexOf would return -1 and Skip(0) would return the whole list.
		Assert.Contains(type, sent);
		return sent.Skip(sent.IndexOf(type) + 1).ToList();
	}

	void Shows(string line)
	{
		// A substring check over the whole log, so a line counts as shown if it was logged at any
		// point in the run.
		Assert.Contains(line, _example.Output.ToString());
	}

	[Fact]
	public void VipPagesThroughTheGradesAndBuyingStaysUnpaid()
	{
		Run("VipUI.Show", "VipUI.OnNextButtonClick");

		// After one Next click the next-grade page shows VIP 2, while the current-grade label and
		// the top-up tip stay on the player's own VIP 0.
		Assert.Equal("VIP 0", VipUI.Instance._label_VipName.text);
		Assert.Equal("Top up 40 more to reach VIP 1.", VipUI.Instance._nextVipTip.text);
		Assert.Equal("VIP 2", VipUI.Instance._label_NextVipName.text);
		Assert.Equal("Two more arena tickets a day. Adventure gold +10%.", VipUI.Instance._label_NextVipDetailInfo.text);

		// Buy closes the VIP screen and opens the shop, and the first jewel button is then
		// clicked.
		Then("VipUI.OnBuyButtonClick", "ShopUI.OnClickBuyJewel:_jewelButtons0");

		Assert.False(VipUI.Instance.gameObject.activeSelf);
		Assert.True(ShopUI.Instance.gameObject.activeSelf);
		Assert.Equal(0, UserInfo.Instance.GetVipGrade());
		Assert.Equal(30, UserInfo.Instance.UserInfoData.gem);
		// Town_Info is still the last packet sent, so the jewel click sends nothing; the grade and
		// the 30 gems are unchanged.
		Assert.Equal(PacketType.Town_Info, _example.Sent().Last());
	}

	[Fact]
	public void VipPagesStopAtTheFirstGradeAndAtTheHighestShown()
	{
		Run("VipUI.Show");
		// On the first page Prev is hidden and Next is shown.
		Assert.False(VipUI.Instance._button_Prev.gameObject.activeSelf);
		Assert.True(VipUI.Instance._button_Next.gameObject.activeSelf);

		Then("VipUI.OnNextButtonClick", "VipUI.OnNextButtonClick");

		// Grade 4 exists, but DisplayHighVip shows no further than 3 to this player.
		Assert.Equal("VIP 3", VipUI.Instance._label_NextVipName.text);
		// On the highest page shown, Next hides and Prev appears.
		Assert.False(VipUI.Instance._button_Next.gameObject.activeSelf);
		Assert.True(VipUI.Instance._button_Prev.gameObject.activeSelf);
	}

	[Fact]
	public void ActivityScreenShowsTheActivitiesAndARewardIsTaken()
	{
		// The second reward button is clicked; of the three buttons it is the only one left
		// active.
		Run("TownLobbyUI.OnClickActivity", "ActivityUIManager.OnClickGetReward:_rewardButtons1");

		Assert.Equal(new[] { "First top-up", "Level 5 reward", "Daily top-up" }, ActivityUIManager.Instance._activityNames.Select(l => l.text));
		Assert.Equal(new[] { "Taken", "Reward ready", "Not reached yet" }, ActivityUIManager.Instance._activityStates.Select(l => l.text));
		Assert.Equal(new[] { false, true, false }, ActivityUIManager.Instance._rewardButtons.Select(b => b.activeSelf));
		// The reward id taken belongs to the second activity, the Level 5 reward.
		Assert.Equal(100002, ActivityInfo.Instance.getRewardId);
		// After the reward request the activity list is asked for again, so the screen refreshes.
		Assert.Contains(PacketType.Activity_Info, SentAfter(PacketType.Activity_GetReward));
		// The items given are logged through FightRatioItems, one line per item.
		Shows("FightRatioItems/_itemLabel: Gold x5000");
		Shows("FightRatioItems/_itemLabel: Timber x3");
	}

	[Fact]
	public void RefusedRewardShowsNothing()
	{
		// The reward's answer is replaced with a result of 2, so the request is refused.
		_example.Write("Activity_GetReward.json", "{\"result\":2}");

		Run("TownLobbyUI.OnClickActivity", "ActivityUIManager.OnClickGetReward:_rewardButtons1");

		// Nothing is sent after the refused reward, so the activity list is not asked for again
		// and no reward items appear.
		Assert.Empty(SentAfter(PacketType.Activity_GetReward));
		Assert.DoesNotContain("FightRatioItems", _example.Output.ToString());
	}

	[Fact]
	public void ShardPanelShowsTheAreasShardsAndAMonsterIsExchanged()
	{
		Run("ShardUI.OnClickShardPanel", "ShardUI.OnClickTab:Tab_ShardMenu_Group1");
		Assert.Equal("Burning Labyrinth", ShardUI.Instance._TextAreaName[0].text);
		// The Group1 tab shows the Burning Labyrinth with 5 shards.
		Assert.Equal("5", ShardUI.Instance._TextMyShardCount.text);

		// Switches to the Group0 area, asks for a normal monster and confirms the message.
		Then("ShardUI.OnClickTab:Tab_ShardMenu_Group0", "ShardUI.OnClickGetMonster:GetNormalButton", "MessageBoxUI.OnOkClick");

		Assert.Equal("30", ShardUI.Instance._TextMyShardCount.text);
		Shows("MessageBoxUI/_label_Message: Spend 20 shards of the Fairy Forest on a monster?");
		// The exchange is followed by a User_Info request, and the monster received is named in
		// CommonUI's _getName.
		Assert.Contains(PacketType.User_Info, SentAfter(PacketType.Shard_Get_Normal));
		Assert.Contains("Borin", CommonUI.Instance._getName.text);
	}

	[Fact]
	public void AreaWhoseBossIsNoHeroStillShowsItsShards()
	{
		Run();
		// Row 1 of the loaded shard table gets BossID 9999; opening the Group1 tab must still show
		// its 5 shards and log no NullReferenceException.
		Table<ShardTableData>.DataList[1].BossID = 9999;

		Then("ShardUI.OnClickShardPanel", "ShardUI.OnClickTab:Tab_ShardMenu_Group1");

		Assert.Equal("5", ShardUI.Instance._TextMyShardCount.text);
		Assert.DoesNotContain("NullReferenceException", _example.Output.ToString());
	}

	[Fact]
	public void TooFewShardsShowsHowManyMoreAndRefreshesNothing()
	{
		// The boss button is clicked on the area shown first, without choosing a tab.
		Run("ShardUI.OnClickShardPanel", "ShardUI.OnClickGetMonster:GetBossButton", "MessageBoxUI.OnOkClick");

		Assert.Equal("20 more shards are needed.", MessageBoxUI.Instance._label_Message.text);
		// SentAfter checks that the boss request went out; no packet follows it, so nothing is
		// refreshed.
		Assert.Empty(SentAfter(PacketType.Shard_Get_Boss));
	}

	[Fact]
	public void DrawListOneDrawAndTenDrawsWithTheSkip()
	{
		// Keeps the folder's own draw answer so it can be written back before the second draw.
		string ten = System.IO.File.ReadAllText(System.IO.Path.Combine(_example.Folder, "draw_draw.json"));
		// For the first draw the answer holds a single box entry, so exactly one card results.
		_example.Write("draw_draw.json", "{\"result\":0,\"boxInfo\":[{\"type\":1,\"itemId\":2004,\"itemNum\":3}]}");

		Run("JapanDrawUI.Show", "DrawBtn[0].OnClickDrawBtn", "MessageBoxUI.OnOkClick");

		Shows("JapanDrawSlot/lbl_Name[2]: Stage box");
		Assert.Contains(PacketType.User_Info, SentAfter(PacketType.draw_draw));
		Assert.Equal(new[] { "Timber" }, JapanDrawResult.Instance.resultCard.Select(c => c._name.text));

		// Writes the kept answer back so the second, many-draw click gets it.
		_example.Write("draw_draw.json", ten);
		// Closes the result, picks slot 1, draws many, confirms the gem message and skips the star
		// animation.
		Then("JapanDrawResult.OnClickConfirmButton", "JapanDrawSlot[1].OnClickSlot", "DrawBtn[1].OnClickDrawBtn", "MessageBoxUI.OnOkClick", "JapanDrawStars.OnClickSkip");

		Shows("MessageBoxUI/_label_Message: Spend 30 Gem on the draw?");
		Shows("JapanDrawStars/label_Name: [b05cf0]Celia[-]");
		Assert.Equal(10, JapanDrawResult.Instance.resultCard.Count);
		Assert.Equal("Borin", JapanDrawResult.Instance.resultCard[8]._name.text);
		// Celia's card shone: its effect was made, and went when its life time ended.
		UnityEngine.GameObject shine = Assert.Single(JapanDrawResult.Instance.resultCardEffect);
		// The cast to object checks the plain C# reference, which still exists.
		Assert.NotNull((object)shine);
		// UnityEngine.Object overloads ==, which reports null once the object is destroyed; the
		// effect therefore existed and has since been destroyed.
		Assert.True(shine == null);
		// After the skip the star screen's name object is hidden.
		Assert.False(JapanDrawStars.Instance.obj_Name.activeSelf);
	}

	[Fact]
	public void DrawButtonsTakeClicksAgainAfterAnEmptyStageBox()
	{
		Run("JapanDrawUI.Show", "JapanDrawSlot[2].OnClickSlot");
		// Picking slot 2, the stage box, disables the draw-one button.
		Assert.False(JapanDrawUI.Instance._drawOneBtn.GetComponent<UIButton>().isEnabled);

		// Sets the stage box's itemCount in the draw list answer from 0 to 2, so the list that
		// Reset asks for again has items.
		_example.Replace("draw_list.json", "\"itemCount\":0}", "\"itemCount\":2}");
		Then("JapanDrawUI.OnClickReset");

		Assert.True(JapanDrawUI.Instance._drawOneBtn.GetComponent<UIButton>().isEnabled);
		Assert.True(JapanDrawUI.Instance._drawManyBtn.GetComponent<UIButton>().isEnabled);
	}

	[Fact]
	public void DrawWithTooLittleGoldSendsNothing()
	{
		// DrawBtn[1] is clicked on the first slot shown; the gold the player has is not enough for
		// it.
		Run("JapanDrawUI.Show", "DrawBtn[1].OnClickDrawBtn");

		Assert.Equal("Not enough gold. Buy some?", MessageBoxUI.Instance._label_Message.text);
		// Nothing goes out after the list request that Show sent, so the draw itself is never
		// requested.
		Assert.Empty(SentAfter(PacketType.draw_list));
	}

	[Fact]
	public void FullItemInventoryRefusesADraw()
	{
		// Lowers ItemInvenCount in the user info from 100 to 80.
		_example.Write("User_Info.json", System.IO.File.ReadAllText(System.IO.Path.Combine(_example.Folder, "User_Info.json")).Replace("\"ItemInvenCount\":100", "\"ItemInvenCount\":80"));

		Run("JapanDrawUI.Show", "JapanDrawSlot[1].OnClickSlot", "DrawBtn[0].OnClickDrawBtn");

		Assert.Equal("The hero or item inventory is full.", MessageBoxUI.Instance._label_Message.text);
		// The full-inventory message comes up, and no draw request follows the list request.
		Assert.Empty(SentAfter(PacketType.draw_list));
	}

	// The evolution state shows the Star Stone, whose sources are the attribute battle, the shop, the hero screen and the shard panel.
	static readonly string[] kStarStone = { "HeroUIStateEvolution.Show", "HeroUIStateEvolution.MaterialId=2008" };

	[Fact]
	public void MaterialSourcesOpenTheShopTheHeroScreenAndTheShardPanel()
	{
		// From_2 opens the shop and hides the town lobby.
		Run(kStarStone.Append("UpStar_FromList.OnClickItemFrom:From_2").ToArray());
		Assert.True(ShopUI.Instance.gameObject.activeSelf);
		Assert.False(TownLobbyUI.Instance.gameObject.activeSelf);

		Then("UpStar_FromList.OnClickItemFrom:From_3");
		Assert.True(HeroTeamUI.Instance.gameObject.activeInHierarchy);

		// From_4 opens the shard panel together with the quest lobby.
		Then("UpStar_FromList.OnClickItemFrom:From_4");
		Assert.True(ShardUI.Instance._shardPanel.activeSelf);
		Assert.True(QuestLobbyUI.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void AttributeBattleSourceIsLockedUpToLevel12()
	{
		// The account logged in here is Lv.5, as the login test checks, so the attribute battle's
		// source stays locked.
		Run(kStarStone.Append("UpStar_FromList.OnClickItemFrom:From_1").ToArray());

		Assert.Equal("The attribute battle opens above account level 12.", MessageBoxUI.Instance._label_Message.text);
		Assert.False(PvpModeUI.Instance.gameObject.activeSelf);
		// Only the message appears: the PvP mode screen stays closed and the evolution screen
		// stays up.
		Assert.True(HeroUIStateEvolution.Instance.gameObject.activeSelf);
	}
}
