using System;
using System.Linq;
using System.Threading;
using Xunit;

// The adventure's battle from the start: each quest's own monsters, the gold they drop, the setup's
// potions, and the critical and evasion texts.
public class AdventureBattleTests : IDisposable
{
	/// <summary>
	/// The two start buttons, on the setup and then the friend list, that every quest run presses
	/// after picking its quest.
	/// </summary>
	static readonly string[] kStart = { "HeroUIStateAdv.OnClickStart", "AdvFriendListUI.OnClickStart" };

	readonly ExampleFolder _example = new ExampleFolder();

	public void Dispose()
	{
		_example.Dispose();
	}

	string Output
	{
		get { return _example.Output.ToString(); }
	}

	/// <summary>
	/// Picks the quest by its label, starts it, then runs the given actions, such as the clear
	/// screen's OK.
	/// </summary>
	static string[] Quest(string line, params string[] then)
	{
		return new[] { "QuestStagePanel.OnClickQuest:" + line }.Concat(kStart).Concat(then).ToArray();
	}

	/// <summary>
	/// The names of the monsters QuestManager holds for the quest being played.
	/// </summary>
	static string[] Monsters()
	{
		return QuestManager.Instance.ObjTemp.Select(monster => monster.name).ToArray();
	}

	[Fact]
	public void EachQuestFightsItsOwnMonstersWhoseGoldIsPickedUpAndSent()
	{
		// Goblin Camp (MonsterTable_2): 800 gold in three shares.
		_example.RunAfterLogin(new[] { "TownLobbyUI.OnAdventureLobbyClick" }.Concat(Quest("_questLabels1", "AdvQuestClear.OnOkClick")).ToArray());

		Assert.Contains("[scene] Quest_Forest_02", Output);
		Assert.Equal(new[] { "M04_GoblinArcher", "M05_GoblinShaman", "M06_GoblinWarlord" }, Monsters());
		Assert.True(QuestManager.Instance._bQuestClear);
		// The label counts up share by share: 800 * 1/3 = 266 and 800 * 2/3 = 533, rounded down.
		// The newline keeps "266" from matching a longer number.
		Assert.Contains("AdvQuestUI/_getGoldLabel: 266\n", Output);
		Assert.Contains("AdvQuestUI/_getGoldLabel: 533\n", Output);
		Assert.Contains("AdvQuestUI/_getGoldLabel: 800\n", Output);
		// What Adv_Clear sent.
		Assert.Equal(800, QuestManager.Instance._gold);

		// Back in the lobby, on the mine: Mine Entrance (MonsterTable_3).
		Assert.True(_example.Host.Run(new[] { "AdvQuestUI.GoBack" }.Concat(Quest("_questLabels0", "AdvQuestClear.OnOkClick")).ToArray(), 4000), Output);

		Assert.Contains("[scene] Quest_Mine_01", Output);
		Assert.Equal(new[] { "M07_CaveBat", "M08_DireWolf", "M09_AlphaWolf" }, Monsters());
		Assert.True(QuestManager.Instance._bQuestClear);
		// 1100 in all: 800 from the camp, so the mine's quest gave 300.
		Assert.Equal(1100, QuestManager.Instance._gold);
		Assert.Equal(2, _example.Sent().Count(type => type == PacketType.Adv_Clear));
	}

	[Fact]
	public void PotionChosenInTheSetupGoesAlong()
	{
		_example.RunAfterLogin(new[] { "TownLobbyUI.OnAdventureLobbyClick", "QuestStagePanel.OnClickQuest:_questLabels0", "HeroPortionCard.OnClick",
			"HeroPortionCard[1].OnClick", "HeroPortionCard.OnClick" }.Concat(kStart).ToArray());

		Assert.Contains("HeroPortionCard/_count: 2", Output);
		Assert.Contains("HeroPortionCard/_count[1]: 1", Output);
		// The first was chosen and left again: only the second goes.
		Assert.Equal(new[] { 0, 202, 0, 0 }, HeroUIStateAdv.Instance.GetSelectPortion());
		Assert.Contains(PacketType.Adv_Start, _example.Sent());
		// The potion goes with the first hero only.
		Assert.Contains(PlayerManager.Instance.Hero[0]._itemList, item => item.uid == 202);
		Assert.DoesNotContain(PlayerManager.Instance.Hero[1]._itemList, item => item.uid == 202);
	}

	[Fact]
	public void CriticalAndEvasionShowTheirTexts()
	{
		// Both heroes wear the charm, here sure to come up: every hit of theirs is critical, every hit on them missed.
		_example.Replace("Item_Inven.json", "\"stack_count\":1}]}", "\"stack_count\":1},{\"uid\":109,\"item_table_id\":2009,\"stack_count\":1,\"optiontype\":[],\"optionvalue\":[]},{\"uid\":110,\"item_table_id\":2009,\"stack_count\":1,\"optiontype\":[],\"optionvalue\":[]}]}");
		_example.Replace("Hero_Inven.json", "\"weapon_id\":101,\"armor_id\":0,\"accessory_id\":0", "\"weapon_id\":101,\"armor_id\":0,\"accessory_id\":109");
		_example.Replace("Hero_Inven.json", "\"weapon_id\":0,\"armor_id\":102,\"accessory_id\":0", "\"weapon_id\":0,\"armor_id\":102,\"accessory_id\":110");
		_example.RunAfterLogin();
		// The table is changed after RunAfterLogin, so it is the table the run has loaded that
		// changes. 10000 makes each option certain, as critical rate 10000 is in the damage test.
		ItemTable.GetProperty(2009).OptionPoint[0] = 10000;
		ItemTable.GetProperty(2009).OptionPoint[1] = 10000;

		Assert.True(_example.Host.Run(new[] { "TownLobbyUI.OnAdventureLobbyClick" }.Concat(Quest("_questLabels0", "AdvQuestClear.OnOkClick")).ToArray(), 4000), Output);

		Assert.Contains("CriticalTextPanel/lbl_critical: [i]Critical[/i]", Output);
		Assert.Contains("EvasionTextPanel/lbl_evasion: [i]Miss[/i]", Output);
		// No hero lost HP: every hit on them missed.
		Assert.True(PlayerManager.Instance.Hero.TrueForAll(hero => hero._hp == hero._maxHp));
		Assert.True(QuestManager.Instance._bQuestClear);
	}

	[Fact]
	public void HeroPastLevelTenFights()
	{
		// Arin at level 15; every level up to the highest cap (7 stars, enchanted to the top) has its row.
		_example.Replace("Hero_Inven.json", "\"hero_table_id\":1001,\"level\":3", "\"hero_table_id\":1001,\"level\":15");
		_example.RunAfterLogin(new[] { "TownLobbyUI.OnAdventureLobbyClick" }.Concat(Quest("_questLabels0", "AdvQuestClear.OnOkClick")).ToArray());

		Assert.Equal(15, PlayerManager.Instance.Hero[0]._level);
		Assert.True(QuestManager.Instance._bQuestClear);
		// The highest cap is the 7-star level plus the top enchant times its percent ratio, in
		// integer division.
		int cap = GlobalTable.GetNote("HeroLevel_Star7Ratio") + GlobalTable.GetNote("MaxEnchant") * GlobalTable.GetNote("HeroLevel_IntensifyRatio") / 100;
		Assert.InRange(cap, 15, HeroCharacter.kHeroMaxLevel);
		// Every level up to the cap needs a LevelTable row, or a hero at that level has none to
		// read.
		Assert.All(Enumerable.Range(1, cap), level => Assert.NotNull(LevelTable.GetPropertyFromLevel(level)));
	}

	[Fact]
	public void SkillAfterAnEmptySlotIsStillUsed()
	{
		// Celia's second skill slot is empty: her third, Sanctuary (here a buff, to be seen, used at full HP), comes up all the same.
		_example.RunAfterLogin();
		// Index 1 is the second slot; 0 leaves it empty.
		HeroTable.GetProperty(1003).SkillID[1] = 0;
		SkillTableData sanctuary = SkillTable.GetProperty(10035002);
		sanctuary.SkillType = SkillType.kBuff;
		sanctuary.BeginSkillNote = 10000;
		sanctuary.CoolTime = 100;

		Assert.True(_example.Host.Run(new[] { "TownLobbyUI.OnAdventureLobbyClick" }.Concat(Quest("_questLabels0", "AdvQuestClear.OnOkClick")).ToArray(), 4000), Output);

		Assert.Contains("ApplyEffect/_effectNameLabel: Sanctuary", Output);
	}

	[Fact]
	public void AutoToggleInTheWorldBossFightTurnsItsAutoPlayOff()
	{
		_example.RunAfterLogin("InvasionBossUI.Show", "InvasionBossSlotUI[1].OnEnterBtnClick", "InvasionBossDetailUI.OnClickEnterBoss", "AdvQuestUI.OnToggleAuto");

		Assert.False(WorldBossBattleManager.Instance.IsAuto);
	}

	[Fact]
	public void FriendHeroCalledInJoystickModeStaysForTheRewardTablesTime()
	{
		// Forest Path's friend hero time: 30 seconds, and no VIP bonus.
		_example.RunAfterLogin(new[] { "GameOptionsUI.IsJoystick=true", "TownLobbyUI.OnAdventureLobbyClick", "QuestStagePanel.OnClickQuest:_questLabels0",
			"HeroUIStateAdv.OnClickStart", "AdvFriendListUI.OnClickFriend:_friendLabels0", "AdvFriendListUI.OnClickStart", "AdvQuestUI.CallFriendHero" });

		// The newline keeps "29" from matching a longer number.
		Assert.Contains("AdvQuestUI/_friendHeroActiveTimer: 29\n", Output);
	}

	[Fact]
	public void QuestWithNoStepsIsShownAndCleared()
	{
		_example.RunAfterLogin();
		// FightNumber 0 gives the quest no steps to fight.
		Table<QuestTableData>.GetProperty(1).FightNumber = 0;

		Assert.True(_example.Host.Run(new[] { "TownLobbyUI.OnAdventureLobbyClick" }.Concat(Quest("_questLabels0", "AdvQuestClear.OnOkClick")).ToArray(), 4000), Output);

		Assert.Contains("AdvQuestUI/_questName: Forest Path", Output);
		Assert.True(QuestManager.Instance._bQuestClear);
	}

	[Fact]
	public void GuildTrialsEndIsSentAsTheGuildTrials()
	{
		_example.RunAfterLogin();
		QuestManager.Instance.IsGuildTrialMode = true;

		_example.Host.Run(new[] { "TownLobbyUI.OnAdventureLobbyClick" }.Concat(Quest("_questLabels0")).ToArray(), 4000);
		// The run ends at a quiet stretch of the fight; the fight goes on to its end.
		Frames.RunUntil(() => QuestManager.Instance._bQuestClear || QuestManager.Instance.IsQuestFail, 4000);

		// The last packet reaches the server's thread a moment after the fight ends, so it is
		// waited for.
		Assert.True(SpinWait.SpinUntil(() => _example.Sent().Contains(PacketType.Guild_Trial_Clear), 2000), Output);
		// Only the guild trial's packet goes, not the adventure's clear.
		Assert.DoesNotContain(PacketType.Adv_Clear, _example.Sent());
	}
}
