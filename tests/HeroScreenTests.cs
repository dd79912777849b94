/*
 * Plays the hero screens on a fresh copy of the example's answers. Each test signs in, opens the
 * hero screen and drives cards, popups and message boxes through the host's actions. It then
 * checks labels, the bag, the party, gold and the packet types the example's server received. Some
 * tests first edit the folder's JSON answers with Replace or Write, or change table rows after
 * sign-in, to set up their case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

// The hero screens from the start, on the example's heroes: 11 Arin and 12 Celia in the first party,
// 13 Darius (level 4), 14 Arin and 15 Celia out of it; three EXP books (105), gems 2006 (x6) and 2007, twelve Timber
// (103) and a guild name card (331); and an item of each kind that the item popup serves: 302 no-fight potions,
// 304 item tickets, 305 gift bags, 308 a Zorb box, 309 Celia's fragments, 310 a name card.
public class HeroScreenTests : IDisposable
{
	readonly ExampleFolder _example = new ExampleFolder();

	public void Dispose()
	{
		_example.Dispose();
	}

	/// <summary>
	/// Every helper below starts from this: the announcement closed, the ID typed, sign-in, then
	/// the hero screen shown.
	/// </summary>
	static readonly string[] kLogin = { "AnnouncementUI.OnCloseButtonClick", "LoginUI._idInput=tester", "LoginUI.OnLoginButtonClick", "HeroUIManager.Show" };

	bool Hero(params string[] actions)
	{
		// Each call builds a new host over the folder, so edits made to the folder before it take
		// effect.
		return _example.Run(4000, kLogin.Concat(actions).ToArray());
	}

	int Count(PacketType type)
	{
		// The condition is never true, so this just waits the full 300 ms for packets still on
		// their way to be recorded before counting them.
		SpinWait.SpinUntil(() => false, 300);
		return _example.Sent().Count(t => t == type);
	}

	string Message()
	{
		// Null while the box is hidden, so a test tells a closed box from any message.
		return MessageBoxUI.Instance.gameObject.activeSelf ? MessageBoxUI.Instance._label_Message.text : null;
	}

	[Fact]
	public void HeroListAndInfoShowTheFoldersHeroes()
	{
		Assert.True(Hero("HeroCard[0].OnClickCard"), _example.Output.ToString());

		Assert.Contains("HeroCard13/_nameLabel: [b05cf0]Darius[-]", _example.Output.ToString());
		Assert.Contains("HeroCard15/_levelLabel: LV 1", _example.Output.ToString());
		// The expected attack and HP come from HeroStatus itself, formatted with N0, so the test
		// checks that the screen shows the computed status rather than a fixed number.
		HeroUIConst.HeroStatus status = HeroUIDataManager.Instance.HeroStatus(HeroInven.Instance.GetHeroInfo(11));
		// Order of the labels: level, grade, the first skill's level, attack, HP.
		Assert.Equal(new[] { "3", "3", "+2", status.attack.ToString("N0"), status.hp.ToString("N0") },
			new[] { HeroUIInfo.Instance._heroLevel.text, HeroUIInfo.Instance._lblGrade.text, HeroUIInfo.Instance.SkillLevelLabel[0].text, HeroUIInfo.Instance._heroAttack.text, HeroUIInfo.Instance._heroHP.text });
	}

	[Fact]
	public void LevelUpAndEnchantShowTheAnswersLevelAndStatus()
	{
		// One level-up and one enchant, each followed by a return to the info panel; the level,
		// enchant and gold then come from the example's answers.
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Level", "HeroUIUP.OnClickUpLevel",
			"HeroUIUP.OnClickReturnBtn", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_UP", "HeroUIUP.OnClickEnchantBtn", "HeroUIUP.OnClickReturnBtn"), _example.Output.ToString());

		HeroInfo arin = HeroInven.Instance.GetHeroInfo(11);
		Assert.Equal(new[] { 4, 2 }, new[] { arin.level, arin.enchant });
		Assert.Equal(new[] { 1, 1 }, new[] { Count(PacketType.Hero_Levelup), Count(PacketType.Hero_Enchant) });
		// The attack label must follow the status computed for the new level and enchant.
		Assert.Equal(new[] { "4", "+2", HeroUIDataManager.Instance.HeroStatus(arin).attack.ToString("N0") },
			new[] { HeroUIInfo.Instance._heroLevel.text, HeroUIInfo.Instance._heroUP.text, HeroUIInfo.Instance._heroAttack.text });
		Assert.Equal(1300, UserInfo.Instance.UserInfoData.gold);
	}

	[Fact]
	public void LevelUpWithTooFewExpBooksIsRefused()
	{
		// The third card's hero lacks the EXP books for its next level: the refusal is shown and
		// no Hero_Levelup is counted.
		Assert.True(Hero("HeroCard[2].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Level", "HeroUIUP.OnClickUpLevel"), _example.Output.ToString());

		Assert.Equal("Not enough EXP books for the next level.", Message());
		Assert.Equal(0, Count(PacketType.Hero_Levelup));
	}

	[Fact]
	public void LevelAndEnchantStopAtTheirLimits()
	{
		Assert.True(Hero("HeroCard[0].OnClickCard"), _example.Output.ToString());
		HeroInfo arin = HeroInven.Instance.GetHeroInfo(11);
		// The level is set to 40 plus the hero's enchant, which the level-up treats as the top, so
		// OnClickUpLevel is refused at once without a round trip.
		arin.level = 40 + arin.enchant;
		HeroUIUP.Instance.OnClickUpLevel();
		Assert.Equal("This hero is at the highest level.", Message());

		// Closes the first message, so the next one read is the enchant's.
		MessageBoxUI.Instance.OnOkClick();
		// The enchant is set to the table's MaxUpgrade, so the enchant button must refuse.
		arin.enchant = arin.tableData.MaxUpgrade;
		HeroUIUP.Instance.OnClickEnchantBtn();
		Assert.Equal("This hero's enchant is at its limit.", Message());
	}

	[Fact]
	public void ExpAtTheAccountsLevelCapShowsMaxForTheHerosGrade()
	{
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Exit"), _example.Output.ToString());
		HeroInfo arin = HeroInven.Instance.GetHeroInfo(11);
		// The hero's level is put at the account's level, which caps it.
		arin.level = UserInfo.Instance.UserInfoData.accountInfo.level;
		// LevelUpExp is indexed by grade minus one, so a grade-3 hero reads index 2. The exp is
		// set one short of that amount, and the percent label must still read "(Max)".
		arin.exp = arin._nextLevelData.LevelUpExp[arin.tableData.Grade - 1] - 1;

		Assert.True(_example.Host.Run(new[] { "HeroCard[0].OnClickCard" }, 2000), _example.Output.ToString());
		Assert.Equal("(Max)", HeroUIInfo.Instance._heroLevelPercent.text);
	}

	[Fact]
	public void BattleHeroWearingAFullSetHasTheSetsBonus()
	{
		// Arin's Iron Sword (2001) and a Ruby Ring (2003) make set 1, whose bonus is attack +5%.
		_example.Replace("Item_Inven.json", "{\"uid\":102,", "{\"uid\":109,\"item_table_id\":2003,\"stack_count\":1,\"optiontype\":[],\"optionvalue\":[]},{\"uid\":102,");
		// The ring added to the bag as uid 109 goes into Arin's accessory slot, next to the sword
		// he already holds.
		_example.Replace("Hero_Inven.json", "\"weapon_id\":101,\"armor_id\":0,\"accessory_id\":0", "\"weapon_id\":101,\"armor_id\":0,\"accessory_id\":109");
		Assert.True(Hero(), _example.Output.ToString());
		// A battle hero is built from the table row and the inventory's info, so its status
		// includes the set bonus.
		HeroCharacter arin = PlayerManager.CreateHeroObject(HeroTable.GetProperty(1001), UnityEngine.Vector3.zero);
		arin.SetHeroData(HeroTable.GetProperty(1001), HeroInven.Instance.GetHeroInfo(11), 0);
		float attack = HeroUIDataManager.Instance.HeroStatus(arin).attack;

		// Clearing the set leaves a lower attack, which shows that the bonus was counted.
		arin._setItem = null;
		Assert.True(attack > HeroUIDataManager.Instance.HeroStatus(arin).attack);
	}

	[Fact]
	public void TeamMembersAreAddedChangedAndRemovedAndTheTeamIsSent()
	{
		// Four team steps are tried and one is refused with the same-kind message. The party ends
		// with 13 first and 11 second, and three Hero_Team packets are counted.
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_TeamAdd", "MessageBoxUI.OnOkClick", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Exit",
			"HeroCard[2].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_TeamAdd", "HeroCard[2].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_TeamChange",
			"HeroCard[1].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_TeamRemove"), _example.Output.ToString());

		Assert.Contains("MessageBoxUI/_label_Message: A hero of the same kind is already in the team.", _example.Output.ToString());
		Assert.Equal(new[] { 13, 11, 0, 0, 0 }, HeroInven.Instance.HeroInvenData.party[0]);
		Assert.Equal(3, Count(PacketType.Hero_Team));
	}

	[Fact]
	public void FullTeamTakesNoMoreMembers()
	{
		Assert.True(Hero(), _example.Output.ToString());
		// Five IDs fill every slot of the first party, so MemberAdd must refuse and leave the
		// array as it was.
		HeroInven.Instance.HeroInvenData.party[0] = new[] { 11, 12, 14, 15, 16 };

		HeroTeamUI.Instance.MemberAdd(HeroInven.Instance.GetHeroInfo(13));

		Assert.Equal("The team is full.", Message());
		Assert.Equal(new[] { 11, 12, 14, 15, 16 }, HeroInven.Instance.HeroInvenData.party[0]);
	}

	[Fact]
	public void ChosenHeroesAreSoldTogetherButNotTeamMembers()
	{
		// Selling a team member from the info panel is refused. In sell mode three cards are
		// clicked but the chosen count reads 2, and afterwards only heroes 11, 12 and 13 remain.
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Sell", "MessageBoxUI.OnOkClick", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Exit",
			"TopInfoUI._state=kHeroSellAllReady", "HeroSellUI.Show", "HeroCard[5].OnClickCard", "HeroCard[8].OnClickCard", "HeroCard[9].OnClickCard", "HeroSellUI.OnClickOk"), _example.Output.ToString());

		Assert.Contains("MessageBoxUI/_label_Message: Team members can't be sold.", _example.Output.ToString());
		Assert.Contains("HeroSellUI/Lbl_ChooseCnt: 2", _example.Output.ToString());
		Assert.Equal(new[] { 11, 12, 13 }, HeroInven.Instance.InfoLists.Keys.OrderBy(uid => uid));
		// The sell list is emptied after the sale, so a later sale starts with nothing chosen.
		Assert.Empty(HeroInven.Instance.SellHeroUidList);
		Assert.Equal(2100, UserInfo.Instance.UserInfoData.gold);
	}

	[Fact]
	public void TeamCardsPartyMarkerFollowsItsNewHero()
	{
		Assert.True(Hero(), _example.Output.ToString());
		// A new slot card is made from the share panel's prefab. Hero 11 is put in party 1 by
		// PartySet(1, 1), and the markers are checked for hero 13, then hero 11.
		HeroUISlotHero card = NGUITools.AddChild(HeroUIShare.Instance._root, HeroUIShare.Instance._slot).GetComponent<HeroUISlotHero>();
		HeroInven.Instance.GetHeroInfo(11).PartySet(1, 1);

		card.Setup(HeroUIConst.StateTypeTeam.kNormal, 1, HeroInven.Instance.GetHeroInfo(13));
		Assert.Equal(new[] { false, false }, card._Image_PartyMember.Take(2).Select(marker => marker.activeSelf));
		// The markers are worked out again on each Setup: the card that first showed hero 13 now
		// lights only the first marker, for hero 11.
		card.Setup(HeroUIConst.StateTypeTeam.kNormal, 1, HeroInven.Instance.GetHeroInfo(11));
		Assert.Equal(new[] { true, false }, card._Image_PartyMember.Take(2).Select(marker => marker.activeSelf));
	}

	[Fact]
	public void SellScreenOnAnEmptyInventoryHoldsNoCards()
	{
		Assert.True(Hero("TopInfoUI._state=kHeroSellAllReady", "HeroSellUI.Show"), _example.Output.ToString());
		// The inventory is emptied after the sell screen is up; showing and sorting again must
		// build no cards.
		HeroInven.Instance.InfoLists.Clear();

		HeroSellUI.Instance.Show();
		HeroSellUI.Instance.OnClickSortLevel();
		// One frame is run before the cards are counted.
		UnityEngine.Engine.Frame(0.03f);
		Assert.Empty(HeroSellUI.Instance.Obj_Root.GetComponentsInChildren<HeroCard>());
	}

	[Fact]
	public void OnlyTheLeadersCardShowsTheLeaderMarkOutOfSellMode()
	{
		Assert.True(Hero(), _example.Output.ToString());
		// The card of hero 11, the party's leader, shows the leader mark.
		HeroCard card = HeroListUI.Instance.GetComponentsInChildren<HeroCard>().First(c => c.Info == HeroInven.Instance.GetHeroInfo(11));
		Assert.True(card._spriteTeamLeader.gameObject.activeSelf);

		card.UpdateCard(HeroInven.Instance.GetHeroInfo(12));
		Assert.False(card._spriteTeamLeader.gameObject.activeSelf);
		card.UpdateCard(HeroInven.Instance.GetHeroInfo(11));
		// The state is set directly rather than through the screen, and in sell-all-ready mode
		// even the leader's card hides the mark.
		TopInfoUI.Instance._state = TopInfoUI.TopInfoUIState.kHeroSellAllReady;
		card.UpdateCard(HeroInven.Instance.GetHeroInfo(11));
		Assert.False(card._spriteTeamLeader.gameObject.activeSelf);
	}

	[Fact]
	public void PartyWithAHeroNotInTheInventoryStillListsTheHeroes()
	{
		// The party's second member becomes 99, a uid the inventory lacks. After the quest setup,
		// switching to team 1 must still show the five heroes the folder holds.
		_example.Replace("Hero_Inven.json", "[11,12,0,0,0]", "[11,99,0,0,0]");
		Assert.True(Hero(), _example.Output.ToString());
		Assert.True(_example.Host.Run(new[] { "TownLobbyUI.OnAdventureLobbyClick", "QuestStagePanel.OnClickQuest:_questLabels0" }, 2000), _example.Output.ToString());
		HeroUITeam.Instance.teamChange(1);

		Assert.Equal(5, HeroUIShare.Instance.HeroUICardLists.Count(card => card.gameObject.activeSelf));
	}

	[Fact]
	public void GemPopupSellsAndComposesButNotWithoutJewels()
	{
		// Gem 106 is sold and composed, each confirmed. Gem 108's compose is then refused for want
		// of gems, so its message stays open and sends nothing.
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Equip", "HeroUIEquipList.OnClickItem:Item106", "HeroUIEquipListPopup.OnClickPopupGemSell",
			"MessageBoxUI.OnOkClick", "HeroUIEquipList.OnClickItem:Item106", "HeroUIEquipListPopup.OnClickPopupGemCompose", "MessageBoxUI.OnOkClick",
			"HeroUIEquipList.OnClickItem:Item108", "HeroUIEquipListPopup.OnClickPopupGemCompose"), _example.Output.ToString());

		Assert.Equal(new[] { 1, 1 }, new[] { Count(PacketType.Item_Stone_Sell), Count(PacketType.Item_Stone_Compose) });
		// Each stone stack left in the bag reads 2.
		Assert.Equal(new[] { 2, 2 }, ItemInven.Instance.StoneList.Select(stone => stone.count));
		Assert.Equal(new[] { 1600, 25 }, new[] { UserInfo.Instance.UserInfoData.gold, UserInfo.Instance.UserInfoData.gem });
		Assert.Equal("Not enough Gem.", Message());
	}

	[Fact]
	public void EquippingAndUnequippingChangeTheStatus()
	{
		// Armour 107 is equipped on Arin from the equip list; its status text is kept to compare
		// after it comes off.
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Equip", "HeroUIEquipList.OnClickItem:Item107", "HeroUIEquipListPopup.OnClickPopupEquip"), _example.Output.ToString());
		HeroInfo arin = HeroInven.Instance.GetHeroInfo(11);
		string worn = HeroUIEquipInfo.Instance._heroStatus.text;
		Assert.Equal(107, arin.armor_id);

		HeroUIEquipInfo.Instance._heroCard.OnClickArmor();
		CommonUI.Instance._s4ItemInfoPopup.OnClickPopupUnEquip();
		// Each check of the condition runs a frame, for up to three seconds, until the armour slot
		// reads 0.
		Assert.True(SpinWait.SpinUntil(() => { UnityEngine.Engine.Frame(0.03f); return arin.armor_id == 0; }, 3000));
		Assert.NotEqual(worn, HeroUIEquipInfo.Instance._heroStatus.text);
		// The status text carries the defense after its '/'. Without the armour the computed
		// defense must be below that worn value.
		Assert.True(HeroUIDataManager.Instance.HeroStatus(arin).defense < float.Parse(worn.Split('/')[1]));

		HeroUIEquipInfo.Instance._heroCard.OnClickWeapon();
		CommonUI.Instance._s4ItemInfoPopup.OnClickPopupUnEquip();
		// The weapon's removal costs 5000 gold, formatted with N0 under the current culture (5,000
		// in English). Instead of coming off, it asks to buy gold, and the weapon stays on.
		Assert.Equal($"Taking this item off costs {5000:N0} gold. Buy gold?", Message());
		Assert.Equal(101, arin.weapon_id);
	}

	[Fact]
	public void EquipListShowsACardForEachItemAndGemThatOpensItsPopup()
	{
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Equip", "HeroUIEquipList.OnClickItem:Item101"), _example.Output.ToString());

		Assert.Contains("Item101/_labelItemGrade: A", _example.Output.ToString());
		Assert.Contains("Item101/_labelEnchant: +1", _example.Output.ToString());
		// Gems are listed by their table row: the card holds ID 2006 and uid 0, not a bag uid.
		HeroItemCardSmall gem = HeroUIEquipList.Instance.transform.Find("Item106").GetComponent<HeroItemCardSmall>();
		Assert.Equal(new[] { 2006, 0 }, new[] { gem.GetItemTable().ID, gem.Uid });
		// The popup opened by the sword's card shows the sword's name.
		Assert.Equal("Iron Sword", HeroUIEquipList.Instance._popup._labelNameStack.text);
	}

	[Fact]
	public void FetterPanelShowsEachFettersStepsAndHeroes()
	{
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickEnterHeroFriend"), _example.Output.ToString());

		// Arin's fetter wants Borin, whom the player lacks: the heroes the player has stand out.
		Assert.Equal("[817775]With [612E2E]Arin[-], [612E2E]Darius[-] and Borin together: attack +1%/2%/3%/4%/5%/6%[-]", HeroUIInfo.Instance.LabelFriends[0].text);
		// An icon for each of its heroes; Arin, shown and in the party, is lit, Darius (out of it) and Borin are not.
		HeroUi_Heroicon icons = HeroUIInfo.Instance.HeroFriendList[0].GetComponent<HeroUi_Heroicon>();
		// Icons follow the fetter's hero order; an alpha of 1 marks a lit hero.
		Assert.Equal(new[] { "Hero_Icon_1001", "Hero_Icon_1004", "Hero_Icon_1002" }, icons.Sprite_HeroIcon.Select(icon => icon.spriteName));
		Assert.Equal(new[] { true, false, false }, icons.Sprite_HeroIcon.Select(icon => icon.color.a == 1f));
		Assert.Equal("(23%)", HeroUIInfo.Instance._heroLevelPercent.text);
		// The pattern allows either line ending, and the loading screen shows one of three names.
		Assert.Matches("LoadingUI/_heroName: (Arin|Borin|Celia)\\r?\\n", _example.Output.ToString());

		// Both panels are left, and the second card's fetter is opened on the same icons.
		Assert.True(_example.Host.Run(new[] { "HeroUIInfo.OnClickExitHeroFriend", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Exit", "HeroCard[1].OnClickCard", "HeroUIInfo.OnClickEnterHeroFriend" }, 2000), _example.Output.ToString());
		// Celia's fetter stands at Arin's 3 stars (Darius and she have 4): its third step stands out. Celia and Arin,
		// in the party, are lit.
		Assert.Equal("[612E2E]With Arin, Darius and Celia together: attack +[-][817775]1%/2%/[-][612E2E]3%[-][817775]/4%/5%/6%[-]", HeroUIInfo.Instance.LabelFriends[0].text);
		Assert.Equal(new[] { true, false, true }, icons.Sprite_HeroIcon.Select(icon => icon.color.a == 1f));
	}

	[Fact]
	public void EnchantTeamAndShareScreensShowTheirTexts()
	{
		Assert.True(Hero("HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_UP"), _example.Output.ToString());

		// The fixed labels of the enchant, team and share panels read their texts from the message
		// table.
		Assert.Equal(new[] { "Enchant succeeded", "Enhancer", "Choose heroes to enchant with" }, HeroUIUP.Instance._staticLabels.Select(label => label.text));
		Assert.Equal(new[] { "Team 1", "Team 2", "Team 3" }, HeroUITeam.Instance._staticLabels.Select(label => label.text));
		Assert.Equal("Heroes", HeroUIShare.Instance._staticLabels[0].text);
	}

	[Fact]
	public void MaterialIsChosenForTheEnchantPanelAndUnchosenByItsCard()
	{
		// Item 102 is opened for enchant, then item 107 is chosen as its material.
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item102", "HeroUIEquipListPopup.OnClickPopupEnchant",
			"HeroUIEquipList.OnClickItem:Item107", "HeroUIEquipListPopup.OnClickPopupMaterial"), _example.Output.ToString());

		// The popup's second button group is up while material is being chosen.
		Assert.True(HeroUIEquipList.Instance._popup._buttonType[1].activeSelf);
		Assert.Equal(new[] { 107 }, HeroUIEquipUp.Instance._materials);
		Assert.Contains("Material107/_labelItemGrade: B", _example.Output.ToString());
		HeroUIEquipUp.Instance.transform.Find("Material107").GetComponent<HeroItemCardSmall>().OnClickCard();
		// One frame is run so the removed card is gone before Find looks for it.
		UnityEngine.Engine.Frame(0.03f);
		Assert.Empty(HeroUIEquipUp.Instance._materials);
		Assert.Null(HeroUIEquipUp.Instance.transform.Find("Material107"));
	}

	[Fact]
	public void SoldOutStackLeavesTheList()
	{
		// Item 103, the Timber stack, is sold whole: the bag entry and its card go, while the next
		// card, 104, stays.
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item103", "HeroUIEquipListPopup.OnClickPopupSellAll"), _example.Output.ToString());

		Assert.Null(ItemInven.Instance.GetItemInfo(103));
		Assert.Null(HeroUIEquipList.Instance.transform.Find("Item103"));
		Assert.NotNull(HeroUIEquipList.Instance.transform.Find("Item104"));
		Assert.Equal(1560, UserInfo.Instance.UserInfoData.gold);
	}

	// The guild name card used with the name typed (the example's player, u1001, is the master of guild
	// g1's info, once its login names the guild).
	void RenameGuild(string guildID)
	{
		// The login answer is made to name the guild, so the player's guild info is read. The card
		// is then used with a name typed and confirmed.
		_example.Replace("Login.json", "\"guildID\":\"-1\"", "\"guildID\":\"" + guildID + "\"");
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item331", "HeroUIEquipListPopup._nicknameInput=Lions", "HeroUIEquipListPopup.On_UseDaoJuName", "MessageBox.OnClickOk"), _example.Output.ToString());
	}

	[Fact]
	public void GuildMastersNameCardRenamesTheGuild()
	{
		RenameGuild("g1");

		Assert.Equal("The guild was renamed.", Message());
		Assert.Equal("Lions", SocietyInfo.Instance.GuildInfo.Guild.Name);
		Assert.Null(ItemInven.Instance.GetItemInfo(331));
		Assert.Null(HeroUIEquipList.Instance.transform.Find("Item331"));
		// Exactly one Guild_Rename was sent, and the used card left both the bag and the list.
		Assert.Equal(1, Count(PacketType.Guild_Rename));
	}

	[Theory]
	[InlineData("-1", "You are not in a guild.")]
	[InlineData("g1", "Only the guild master can do this.")]
	public void GuildNameCardIsRefusedOutOfAGuildAndToAMember(string guildID, string refusal)
	{
		// The player's job in the guild info goes from 1 to 2. With "-1" the player is in no
		// guild, and with "g1" is a member but not its master.
		_example.Replace("Guild_Info.json", "\"Job\":1", "\"Job\":2");
		RenameGuild(guildID);

		Assert.Equal(refusal, Message());
		Assert.Equal(0, Count(PacketType.Guild_Rename));
		// A refused card is not used up.
		Assert.NotNull(ItemInven.Instance.GetItemInfo(331));
	}

	static readonly string[] kEquip = { "HeroCard[0].OnClickCard", "HeroUIInfo.OnClickInfo:Button_HeroUI_Info_Equip" };

	bool Equip(params string[] actions)
	{
		// Every equip test opens the first card's equip list before its own actions.
		return Hero(kEquip.Concat(actions).ToArray());
	}

	int Stack(int uid)
	{
		ItemInfo item = ItemInven.Instance.GetItemInfo(uid);
		// Gives 0 for an item no longer in the bag, so a used-up stack reads as 0.
		return item != null ? item.stack_count : 0;
	}

	// The gift's answer: the item that came, as the bag now holds it, and how many of the gift were used.
	void GiftAnswer(int uid, int tableId, int stack, int used, int count)
	{
		// Replaces the gift's answer. For example, GiftAnswer(313, 8031, 1, 304, 2) adds uid 313
		// of row 8031 with a stack of 1 and takes 2 from uid 304.
		_example.Write("Item_GetGift.json", $"{{\"addItems\":[{{\"uid\":{uid},\"item_table_id\":{tableId},\"stack_count\":{stack}}}],\"delItems\":[{{\"uid\":{used},\"count\":{count}}}]}}");
	}

	[Fact]
	public void ExpBookIsUsedOnTheHeroOneAndAll()
	{
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item105", "HeroUIEquipListPopup.OnClickUseConsume"), _example.Output.ToString());
		// One book used: the hero's level reads 4 and the stack of three books drops to 2.
		Assert.Equal(new[] { 4, 2 }, new[] { HeroInven.Instance.GetHeroInfo(11).level, Stack(105) });
		Assert.Equal("LV.4", HeroUIEquipInfo.Instance._heroCard._labelLevel.text);

		// The next answer gives a stack of 0 and level 5; a stack of 0 must remove the item from
		// the bag.
		_example.Write("Item_ConsumeUse.json", "{\"uid\":105,\"stack_count\":0,\"hero_uid\":11,\"level\":5,\"exp\":0}");
		Assert.True(_example.Host.Run(new[] { "HeroUIEquipList.OnClickItem:Item105", "HeroUIEquipListPopup.OnClickUseConsumeAll", "MessageBoxUI.OnOkClick" }, 2000), _example.Output.ToString());
		Assert.Equal(5, HeroInven.Instance.GetHeroInfo(11).level);
		Assert.Null(ItemInven.Instance.GetItemInfo(105));
		// Both uses went to the same host, so its server counts two Item_ConsumeUse packets.
		Assert.Equal(2, Count(PacketType.Item_ConsumeUse));
	}

	[Fact]
	public void NoFightPotionsStackGoesDown()
	{
		// The answer's stack of 2 is taken as the potion's new count.
		_example.Write("Item_ConsumeUse.json", "{\"uid\":302,\"stack_count\":2}");
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item302", "HeroUIEquipListPopup.OnClickUseConsume"), _example.Output.ToString());

		Assert.Equal(2, Stack(302));
	}

	[Fact]
	public void GiftBagAndDrawTicketOpenAndWhatCameIsInTheBag()
	{
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item305", "HeroUIEquipListPopup.OnClickUseConsume"), _example.Output.ToString());
		Assert.Contains("FightRatioItems/_itemLabel: Iron Sword x1", _example.Output.ToString());
		Assert.Contains("FightRatioItems/_itemLabel: Timber x50", _example.Output.ToString());
		// Timber goes from twelve to 62, the fifty from the bag added to the stack it already had.
		Assert.Equal(new[] { 1, 1, 62, 1 }, new[] { Stack(311), Stack(312), Stack(103), Stack(305) });

		// All of the item tickets: the stack leaves the bag.
		GiftAnswer(313, 8031, 1, 304, 2);
		// Using all of the tickets is confirmed, and the answer takes the whole stack: the new
		// item holds 1, the tickets 0.
		Assert.True(_example.Host.Run(new[] { "HeroUIEquipList.OnClickItem:Item304", "HeroUIEquipListPopup.OnClickUseGiftAll", "MessageBoxUI.OnOkClick" }, 2000), _example.Output.ToString());
		Assert.Equal(new[] { 1, 0 }, new[] { Stack(313), Stack(304) });
		Assert.Contains("FightRatioItems/_itemLabel: Potion of Wind x1", _example.Output.ToString());
	}

	[Fact]
	public void ZorbBoxSendsTheChoiceAndShowsTheAnswer()
	{
		GiftAnswer(202, 8021, 3, 308, 1);
		// Confirming before any attribute is chosen is refused, and no gift packet goes.
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item308", "HeroUIEquipListPopup.OnClickUseConsume", "HeroUIEquipListPopup.OnClickZorbBoxConfirmBtn"), _example.Output.ToString());
		Assert.Equal("Choose an attribute first.", Message());
		Assert.Equal(0, Count(PacketType.Item_GetGift));

		// A toggle is turned on by its index before confirming again; the answer's new stack and
		// the box's removal follow.
		Assert.True(_example.Host.Run(new[] { "MessageBoxUI.OnOkClick", "UIToggle[18].value=true", "HeroUIEquipListPopup.OnClickZorbBoxConfirmBtn" }, 2000), _example.Output.ToString());
		Assert.Contains("FightRatioItems/_itemLabel: Potion of Iron x2", _example.Output.ToString());
		Assert.Equal(new[] { 3, 0 }, new[] { Stack(202), Stack(308) });
	}

	[Fact]
	public void NameCardRenamesThePlayerButNotToAnEmptyName()
	{
		// Confirming with no name typed is refused and sends nothing.
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item310", "HeroUIEquipListPopup.On_UseDaoJuName", "MessageBox.OnClickOk"), _example.Output.ToString());
		Assert.Equal("Please enter a name.", Message());
		Assert.Equal(0, Count(PacketType.User_Nickname));

		// With a name typed the change goes through, the nickname is updated and the card leaves
		// the bag.
		Assert.True(_example.Host.Run(new[] { "MessageBoxUI.OnOkClick", "HeroUIEquipListPopup._nicknameInput=Mira", "MessageBox.OnClickOk" }, 2000), _example.Output.ToString());
		Assert.Equal("Your name was changed.", Message());
		Assert.Equal("Mira", UserInfo.Instance.UserInfoData.nickname);
		Assert.Null(ItemInven.Instance.GetItemInfo(310));
	}

	[Fact]
	public void FragmentsComposeShowsItsHerosBook()
	{
		// Composing the fragments opens the picture book on their hero.
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item309", "HeroUIEquipListPopup.OnClickFragmentCompond"), _example.Output.ToString());

		Assert.Contains("PictureBookUI/_heroName: [b05cf0]Celia[-]", _example.Output.ToString());
	}
	string[] BagShows()
	{
		// The names on the active slots only, in slot order.
		return HeroUIEquipList.Instance._popup.BagItemList.Where(slot => slot.gameObject.activeSelf).Select(slot => slot.ItemName.text).ToArray();
	}

	[Fact]
	public void BagShowsAllItsContentsOnTheSlotsAnotherBagLeft()
	{
		// The beginner bag makes three slots, the special bag shows two of them.
		Assert.True(Equip("HeroUIEquipList.OnClickItem:Item305", "HeroUIEquipList.OnClickItem:Item306"), _example.Output.ToString());
		Assert.Equal(new[] { "Timber", "Gold" }, BagShows());

		// A friend bag of three things shows the third on the slot the special bag hid.
		ItemTable.GetProperty(5007).OptionPointDic_1[2004] = 20;
		Assert.True(_example.Host.Run(new[] { "HeroUIEquipList.OnClickItem:Item307" }, 2000), _example.Output.ToString());
		Assert.Equal(new[] { "Heart", "Gold", "Timber" }, BagShows());

		// Darius beside the beginner bag's timber, which fills the last slot: he gets a slot of his own.
		Table<GiftBagRewardTableData>.GetProperty(1).Heros[2] = 1004;
		Assert.True(_example.Host.Run(new[] { "HeroUIEquipList.OnClickItem:Item305" }, 2000), _example.Output.ToString());
		Assert.Equal(new[] { "Iron Sword", "Leather Armor", "Timber", "[b05cf0]Darius[-]" }, BagShows());
	}

	[Fact]
	public void ArmorsHpGemCountsOnceInItsPopup()
	{
		// The leather armour (unstacked) with 200 HP of its own and a ruby of 50 HP in its first slot.
		_example.Replace("Item_Inven.json", "\"optiontype\":[3],\"optionvalue\":[30]}", "\"optiontype\":[3,9],\"optionvalue\":[30,200],\"Slot1\":2006}");
		Assert.True(Equip(), _example.Output.ToString());
		ItemTable.GetProperty(2002).Stack = 0;
		ItemTable.GetProperty(2006).OptionType[0] = OptionTypeEnum.kMAX_HP_PLUS;
		ItemTable.GetProperty(2006).OptionPoint[0] = 50;

		Assert.True(_example.Host.Run(new[] { "HeroUIEquipList.OnClickItem:Item107" }, 2000), _example.Output.ToString());
		// Each line reads own value plus the gems' value: attack "30 + 0", HP "200 + 50", so the
		// gem's 50 is counted once, on the HP line.
		Assert.Equal(new[] { "30 + 0", "200 + 50" }, HeroUIEquipList.Instance._popup._labelBasicOptionValues.Take(2).Select(label => label.text));
	}

	[Fact]
	public void ClearedGemCardsClickLeavesTheInlayAlone()
	{
		Assert.True(Equip(), _example.Output.ToString());
		// Inlay is opened on item 101 and gem 2006 is chosen as material, which makes its card.
		HeroUIEquipInfo.Instance.OnClickInlay(101);
		HeroUIEquipInlay.Instance.OnSelectMaterial(2006);
		HeroItemCardSmall card = HeroUIEquipInlay.Instance.transform.Find("Material2006").GetComponent<HeroItemCardSmall>();

		// A cleared card's click must not unchoose its gem: the materials still hold 2006.
		card.ClearCard(true);
		card.OnClickCard();

		Assert.Equal(new[] { 2006 }, HeroUIEquipInlay.Instance._materials);
	}
}
