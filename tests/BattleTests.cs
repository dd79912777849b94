using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

public class BattleTests : IDisposable
{
	readonly ExampleFolder _example = new ExampleFolder();

	public void Dispose()
	{
		_example.Dispose();
	}

	/// <summary>
	/// Signs in and goes through the arena's setup, with the first potion card chosen, up to the
	/// first start click.
	/// </summary>
	static readonly string[] kToArenaStart =
	{
		"AnnouncementUI.OnCloseButtonClick", "LoginUI._idInput=tester", "LoginUI.OnLoginButtonClick",
		"TownLobbyUI.OnPvpModeClick", "PvpModeUI.OnPvpArenaClick", "PvpArenaUI.OnClickReady", "HeroPortionCard.OnClick",
		"HeroUIStatePvpArena.OnClickStart",
	};

	/// <summary>
	/// kToArenaStart followed by the given actions.
	/// </summary>
	static string[] Then(params string[] actions)
	{
		List<string> all = new List<string>(kToArenaStart);
		all.AddRange(actions);
		return all.ToArray();
	}

	// The packets sent last reach the server's thread a moment after the run ends.
	bool Reaches(PacketType type, int count)
	{
		return SpinWait.SpinUntil(() => _example.Sent().FindAll(t => t == type).Count == count, 2000);
	}

	[Fact]
	public void ArenaBattleIsFoughtOnTheFramesAndEndsOnTime()
	{
		Assert.True(_example.Run(3000, Then("HeroUIStatePvpArena.OnClickStart")), _example.Output.ToString());

		List<PacketType> sent = _example.Sent();
		// The three packets right after the join, in this order.
		Assert.Equal(new[] { PacketType.Pvp_Arena_Battle_Ready, PacketType.Pvp_Arena_Battle_User_Other, PacketType.Pvp_Arena_Battle_Start },
			sent.GetRange(sent.IndexOf(PacketType.Pvp_Arena_Battle_Join) + 1, 3));
		Assert.True(Reaches(PacketType.Pvp_Arena_Info, 3));
		// The chosen card's item, 201, fills the first of the four potion slots.
		Assert.Equal(new[] { 201, 0, 0, 0 }, HeroUIStatePvpArena.Instance.GetSelectPortion());
		Assert.Contains("[scene] Scuffle", _example.Output.ToString());
		Assert.Contains("PvpArenaBattleUI/_label_Join_Other_User_Id: Robo has joined the arena.", _example.Output.ToString());
		Assert.Contains("PvpArenaBattleUI/_label_CountDownTime: 0:01", _example.Output.ToString());
		// The arena server's pushed buff was taken once by the played hero, and showed over it.
		Assert.True(Reaches(PacketType.Pvp_Arena_Battle_GetBuff, 1));
		Assert.Contains("ApplyEffect/_effectNameLabel: Arena Buff Power", _example.Output.ToString());
		Assert.Equal("town_main", Application.loadedLevelName);
		Assert.True(PvpArenaUI.Instance.gameObject.activeSelf);

		// The robot's heroes were made from the answer and hit; the HUD showed their HP going down.
		HeroCharacter[] robot = PvpArenaManager.Instance._pvpArenaUserInfo[2002].heroCharacter;
		Assert.Equal(new[] { "H02", "H04" }, Array.ConvertAll(robot, hero => hero.DataCode));
		Assert.True(robot[0]._hp < robot[0]._maxHp);
		// More than two pieces means the enemy's HP label was written at least twice.
		Assert.True(_example.Output.ToString().Split("EnemySlots0/_hp:").Length > 2);
		Assert.False(PvpArenaManager.Instance._isPvpArenaStart);
	}

	[Fact]
	public void HeroPastLevelTenFightsInTheArena()
	{
		_example.Replace("Hero_Inven.json", "\"hero_table_id\":1001,\"level\":3", "\"hero_table_id\":1001,\"level\":15");
		Assert.True(_example.Run(3000, Then("HeroUIStatePvpArena.OnClickStart")), _example.Output.ToString());

		Assert.Contains("PvpArenaBattleUI/_label_CountDownTime: 0:01", _example.Output.ToString());
		Assert.True(Reaches(PacketType.Pvp_Arena_Info, 3));
	}

	[Fact]
	public void ArenaOutLeavesForTheTown()
	{
		Assert.True(_example.Run(3000, Then("HeroUIStatePvpArena.OnClickStart", "PvpArenaBattleUI.OnClickBackButton", "MessageBoxUI.OnOkClick")), _example.Output.ToString());

		Assert.True(Reaches(PacketType.Pvp_Arena_Battle_Out, 1));
		Assert.Equal("town_main", Application.loadedLevelName);
		Assert.Empty(PlayerManager.Instance.Hero);
	}

	// The start's answer, with the refusal for its result, shows why, and the next packet is never sent.
	void StartIsRefused(PacketType start, string result, int refusal, string[] actions, string why, PacketType next)
	{
		// The answer's file is named after its packet type. The result 0 in it becomes the
		// refusal, e.g. "PAJoinResult":0 becomes "PAJoinResult":1.
		_example.Replace(start + ".json", result + "0", result + refusal);
		Assert.True(_example.Run(3000, actions), _example.Output.ToString());
		Assert.Equal(why, MessageBoxUI.Instance._label_Message.text);
		Assert.DoesNotContain(next, _example.Sent());
	}

	[Fact]
	public void RefusedArenaJoinShowsWhyAndStaysOutOfTheRoom()
	{
		StartIsRefused(PacketType.Pvp_Arena_Battle_Join, "\"PAJoinResult\":", 1, kToArenaStart, "You have no arena plays left.", PacketType.Pvp_Arena_Battle_Ready);
		// A refused join leaves the room state at Ready.
		Assert.Equal(PvpCheckInfoState.Ready, PvpArenaManager.Instance.PvpCheckRoomState);
	}

	static readonly string[] kToTeamStart =
	{
		"AnnouncementUI.OnCloseButtonClick", "LoginUI._idInput=tester", "LoginUI.OnLoginButtonClick",
		"TownLobbyUI.OnPvpModeClick", "PvpModeUI.OnPvpTeamClick", "PvpTeamUI.OnClickReady", "HeroPortionCard.OnClick",
		"HeroUIStatePvpTeam.OnClickStart",
	};

	[Fact]
	public void TeamBattleIsFoughtToItsEndAndTheLobbyComesBack()
	{
		Assert.True(_example.Run(3000, kToTeamStart), _example.Output.ToString());

		Assert.True(Reaches(PacketType.Pvp_Team_Battle_End, 1));
		List<PacketType> sent = _example.Sent();
		// End comes right after Start, with no packet between them.
		Assert.Equal(PacketType.Pvp_Team_Battle_End, sent[sent.IndexOf(PacketType.Pvp_Team_Battle_Start) + 1]);
		Assert.Equal(new[] { 201, 0, 0, 0 }, HeroUIStatePvpTeam.Instance.GetSelectPortion());
		Assert.Contains("[scene] " + LoadingUI.PVP_TEAM_SCENE, _example.Output.ToString());
		Assert.Equal("rival", PvpTeamManager.Instance._enemy_uid);
		// The enemy's two heroes fell to the stronger party.
		Assert.Equal((int)PvpTeamIsWin.kWin, PvpTeamManager.Instance._isWin);
		Assert.Equal("town_main", Application.loadedLevelName);
		Assert.True(PvpTeamUI.Instance.gameObject.activeSelf);
		Assert.Empty(PlayerManager.Instance.Hero);
		// The top bar, hidden for the battle, is back with the lobby: its back leads to the PvP mode screen.
		Assert.True(_example.Host.Run(new[] { "TopInfoUI.OnBackButtonClick" }, 1000), _example.Output.ToString());
		Assert.True(PvpModeUI.Instance.gameObject.activeSelf);
	}

	[Fact]
	public void RefusedTeamBattleStartShowsWhy()
	{
		StartIsRefused(PacketType.Pvp_Team_Battle_Start, "\"result\":", (int)PvpTeamStartResult.kNoMatchPlayer, kToTeamStart, "No player to fight was found.", PacketType.Pvp_Team_Battle_End);
		Assert.DoesNotContain("[scene] " + LoadingUI.PVP_TEAM_SCENE, _example.Output.ToString());
	}

	[Fact]
	public void HeroStatusAndFightPowerComeFromTheTables()
	{
		Assert.True(_example.Run(3000, "AnnouncementUI.OnCloseButtonClick", "LoginUI._idInput=tester", "LoginUI.OnLoginButtonClick"), _example.Output.ToString());

		// Hero 11: Arin (attack 320, defence 120, HP 2400 per hundred) at level 3, enchant 1, awakened once
		// (+5%, +30/+20/+300), with the player's points (120/80/900) and a sword whose own attack option
		// is 40, +12 at enchant 1. Its fetter wants Borin, whom the player lacks.
		HeroInfo arin = HeroInven.Instance.GetHeroInfo(11);
		HeroUIConst.HeroStatus status = HeroUIDataManager.Instance.HeroStatus(arin);
		Assert.Equal(4 * 1.05f + 52 + 120 + 30, status.attack, 3);
		Assert.Equal(1 * 1.05f + 80 + 20, status.defense, 3);
		Assert.Equal(34 * 1.05f + 900 + 300, status.hp, 3);
		// Attack x5, defence x3, HP x1, raised 1% per skill level (two skills at level 1, counted 2 each).
		Assert.Equal((int)((status.attack * 5 + status.defense * 3 + status.hp) * 1.04f), HeroUIDataManager.Instance.GetHeroFightRatio(arin));
	}

	/// <summary>
	/// A bare Character with only its three stats set; it starts at full HP.
	/// </summary>
	static Character Fighter(string name, int attack, int defence, int hp)
	{
		Character character = new GameObject(name).AddComponent<Character>();
		character._attack = attack;
		character._defence = defence;
		character._hp = character._maxHp = hp;
		return character;
	}

	/// <summary>
	/// Resets the engine and adds the managers a fight uses, with the battle marked started. Each
	/// test ends with Engine.Reset, so nothing is left over for the next one.
	/// </summary>
	static void BattleScene()
	{
		Engine.Reset();
		new GameObject("CharacterManager").AddComponent<CharacterManager>();
		new GameObject("PlayerManager").AddComponent<PlayerManager>()._bBattleStart = true;
		new GameObject("BattleManager").AddComponent<BattleManager>();
		new GameObject("LinkObjects").AddComponent<LinkObjects>();
	}

	[Fact]
	public void DamageIsAttackLessDefenceAndACriticalMultipliesIt()
	{
		BattleScene();
		Character attacker = Fighter("Attacker", 100, 0, 100);
		Character target = Fighter("Target", 0, 30, 1000);

		target.Damage(attacker, null);
		// 100 attack less 30 defence is 70: 1000 - 70 = 930.
		Assert.Equal(930, target._hp);

		// 10000 makes the critical certain, and 15000 multiplies by 1.5: 70 * 1.5 = 105, and 930 -
		// 105 = 825.
		attacker._baseCriticalRate = 10000;
		attacker._baseCriticalDamage = 15000;
		target.Damage(attacker, null);
		Assert.Equal(825, target._hp);
		Engine.Reset();
	}

	[Fact]
	public void AutoFighterRunsToItsTargetAndKillsIt()
	{
		BattleScene();
		Character attacker = Fighter("Attacker", 60, 0, 100);
		attacker._isEnemy = true;
		attacker._bAuto = true;
		attacker._moveActive = true;
		attacker._runSpeed = 3f;
		attacker._attackRange = 1f;
		attacker._baseAttackRate = 100;
		Character target = Fighter("Target", 0, 10, 100);
		// It starts 5 away with a reach of 1, so it has 4 to run.
		target.transform.localPosition = new Vector3(5f, 0f, 0f);

		Frames.RunUntil(() => target.IsDead, 300);

		Assert.Equal(0, target._hp);
		Assert.Equal(CharacterStateType.eDead, target._currentState.StateType);
		Assert.True(Vector3.Distance(attacker.transform.localPosition, target.transform.localPosition) <= 1f);
		// It ran 4 to be in reach, at 3 a second, then struck twice for 50, a second apart; then no one is left to fight.
		Assert.InRange(Time.time, 2.3f, 2.5f);
		Assert.Null(CharacterManager.Instance.GetNearestEnemy(attacker));
		Engine.Reset();
	}

	[Fact]
	public void SkillWaitsForItsCoolTime()
	{
		BattleScene();
		Character caster = Fighter("Caster", 50, 0, 100);
		caster._target = Fighter("Target", 0, 0, 1000);
		caster._target._isEnemy = true;
		SkillCoolTime coolTime = caster.gameObject.AddComponent<SkillCoolTime>();
		coolTime.SetCoolTime(2f);
		caster._skillCoolTime.Add(coolTime);
		caster._skillProperty.Add(new SkillTableData());

		Assert.False(caster.IsEnabledUseSkill(0));
		// The skill becomes ready only once its 2 s cool time has run.
		Frames.RunUntil(() => caster.IsEnabledUseSkill(0), 90);
		Assert.InRange(Time.time, 2f, 2.1f);

		caster.ChangeState(CharacterStateType.eSkill);
		CharacterSkillState skillState = (CharacterSkillState)caster._currentState;
		skillState._skill = caster._skillProperty[0];
		skillState.SetSkillAni("skill1", 0);

		// 50 attack on a target with no defence: 1000 - 50 = 950.
		Assert.Equal(950, caster._target._hp);
		// Using the skill starts its cool time again.
		Assert.False(caster.IsEnabledUseSkill(0));
		Engine.Reset();
	}

	[Fact]
	public void BuffSkillShowsOverItsCasterUntilTheSkillIsReadyAgain()
	{
		BattleScene();
		GameObject prefab = new GameObject("ApplyEffect");
		ApplyEffect applyEffect = prefab.AddComponent<ApplyEffect>();
		applyEffect._effectNameLabel = NGUITools.AddChild(prefab).AddComponent<UILabel>();
		applyEffect._upDownArrowSprite = NGUITools.AddChild(prefab).AddComponent<UISprite>();
		LinkObjects.Instance.ApplyEffect = prefab;
		Character caster = Fighter("Caster", 0, 100, 100);
		// CoolTime 300 is 3 s, and OptionPoint 3000 is +30%: defence 100 becomes 130.
		SkillTableData ironWall = new SkillTableData { name = "Iron Wall", SkillType = SkillType.kBuff, CoolTime = 300, OptionType_1 = OptionTypeEnum.kDEFENCE_RATE, OptionPoint_1 = 3000 };

		caster.UseSkillWithoutAnimation(ironWall);

		Assert.Equal(130f, caster.GetDefencePoint());
		ApplyEffect shown = caster.GetComponentInChildren<ApplyEffect>();
		Assert.Equal("Iron Wall", shown._effectNameLabel.text);
		Assert.Equal("ApplyEffectArrowUp", shown._upDownArrowSprite.spriteName);
		Frames.RunUntil(() => shown == null, 100);
		Assert.InRange(Time.time, 3f, 3.1f);
		// The buff ends with the effect, and defence is back to 100.
		Assert.Equal(100f, caster.GetDefencePoint());
		Engine.Reset();
	}

	[Fact]
	public void UVAnimationStepsThroughTheSheetsColumnsAndRows()
	{
		Engine.Reset();
		GameObject sheet = new GameObject("Sheet");
		Renderer renderer = sheet.AddComponent<Renderer>();
		renderer.sharedMaterial = new Material { mainTexture = new Texture { width = 256 } };
		UVAnimation animation = sheet.AddComponent<UVAnimation>();
		// A quarter of the texture each way gives 4 by 4 frames.
		animation.Size = new Vector2(0.25f, 0.25f);
		animation.FramePerSec = 100;

		// A sheet of 4 by 4 frames: each frame's offset is its own column and row, within the texture.
		List<Vector2> offsets = new List<Vector2>();
		for (int i = 0; i < 16; i++)
		{
			Engine.Frame(1f / 30f);
			offsets.Add(renderer.material.mainTextureOffset);
		}
		// 0.75 is 1 - 0.25, so no frame runs off the texture.
		Assert.All(offsets, offset => Assert.True(offset.x <= 0.75f && offset.y <= 0.75f, offset.ToString()));
		// 16 steps and 16 different offsets: no frame of the sheet comes twice in one pass.
		Assert.Equal(16, new HashSet<Vector2>(offsets).Count);
		Engine.Reset();
	}

	[Fact]
	public void SecondBattleManagerGoesAndTheFirstStays()
	{
		BattleScene();
		BattleManager first = BattleManager.Instance;
		new GameObject("BattleManager").AddComponent<BattleManager>();
		// One frame is given for the second manager to go.
		Engine.Frame(1f / 30f);

		Assert.Same(first, BattleManager.Instance);
		Engine.Reset();
	}

	[Fact]
	public void GuildQuestExpLevelsUpAHeroOfTheTopGrade()
	{
		BattleScene();
		// Grade 7 reads the LevelUpEXP_7 column, where level 1 needs 170. So 200 exp leaves the
		// hero at level 2 with 200 - 170 = 30 over.
		HELLO_HERO.DataTable.InitializeTable("<LevelTable><Levels><Level ID=\"1\" Level=\"1\" LevelUpEXP_7=\"170\" /><Level ID=\"2\" Level=\"2\" LevelUpEXP_7=\"425\" /></Levels></LevelTable>", "LevelTable");
		HeroCharacter hero = new GameObject("H01_Arin").AddComponent<HeroCharacter>();
		hero.SetWipeOutHeroData(new HeroTableData { Grade = 7 }, new HeroInfo { level = 1, exp = 200 });

		hero.AddHeroExpWithGuildQuest();

		Assert.Equal(2, hero._heroInfo.level);
		Assert.Equal(30, hero._heroInfo.exp);
		Engine.Reset();
	}
}
