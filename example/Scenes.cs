using System;
using System.Collections.Generic;
using HELLO_HERO;

namespace Example
{
	/// <summary>
	/// The game's scenes as the host builds them, in place of Unity's scene files: for each scene the
	/// scripts that its objects carry, in waking order; the widget arrays that its scripts index past
	/// three; and the prefabs that its scripts instantiate, each an object that carries its script.
	/// </summary>
	public static class Scenes
	{
		/// <summary>
		/// Key of the login scene in Lists, where the login scripts wake. ClientSocket and
		/// PacketManager are listed only in that scene, yet SocietyInfo in the UI scene uses both
		/// of their Instances in its Start.
		/// </summary>
		public const string kLogin = "LoginScene";

		// A battle's scene on the adventure HUD: the characters, who plays them, and the dropped coins' pool.
		static readonly Type[] kBattleScene = { typeof(PlayerManager), typeof(CharacterManager), typeof(ObjectPool) };

		public static readonly Dictionary<string, Type[]> Lists = new Dictionary<string, Type[]>
		{
			{
				kLogin, new[]
				{
					typeof(Main), typeof(ResourceManager), typeof(SoundManager), typeof(DataTable), typeof(PacketManager),
					typeof(ClientSocket), typeof(ArenaSocket), typeof(PlatformContext), typeof(UserInfo), typeof(HeroInven),
					typeof(ItemInven), typeof(TownInfo), typeof(AchieveStorage), typeof(PvpArenaManager), typeof(PvpTeamManager),
					typeof(MessageBoxUI), typeof(ConnectUI), typeof(ExitMessageBoxUI), typeof(AnnouncementUI), typeof(HTMLView),
					typeof(LoginLoadingUI), typeof(LoginUI), typeof(PrologueUI), typeof(JapanLoginUI), typeof(AccountLoginUI), typeof(LoginMain),
				}
			},
			{
				"UIScene", new[]
				{
					typeof(UIManager), typeof(LinkObjects), typeof(TopInfoUI), typeof(MessageBoxUI), typeof(ConnectUI),
					typeof(ExitMessageBoxUI), typeof(GameOptionsUI), typeof(ShopUI),
					typeof(WorldBossManager), typeof(WorldBossBattleManager),
					typeof(InvasionBossUI), typeof(InvasionBossDetailUI), typeof(InvasionRank), typeof(InvasionReward),
					typeof(InvasionInviteFriend), typeof(InvasionInviteNotice), typeof(InvasionBossRewardList),
					typeof(TownBattleDefenceListUI), typeof(TownBattleRankUI), typeof(KnightDuelUI), typeof(KnightDuelsInfoUI),
					typeof(ScenarioTutorialManager), typeof(BattleManager), typeof(HeroUIDataManager), typeof(GuildAltarUIManager),
					typeof(HeroUIValidation), typeof(CommonUI), typeof(TownLobbyUI), typeof(PvpArenaUI), typeof(PvpTeamUI),
					typeof(HeroUIStateTeam), typeof(HeroUIStateAdv), typeof(HeroUIStatePvpTeam), typeof(HeroUIStatePvpArena),
					typeof(HeroUIManager), typeof(IDBindingUI),
					typeof(ActivityInfo), typeof(ActivityUIManager), typeof(FirstRechargeUI), typeof(FightRatioItems),
					typeof(JapanDrawUI), typeof(JapanDrawItemCardUI), typeof(JapanDrawStars), typeof(JapanDrawResult),
					typeof(VipUI), typeof(CommonInfoUI), typeof(QuestLobbyUI), typeof(QuestStagePanel), typeof(ShardUI),
					typeof(HeroTeamUI), typeof(HeroListUI), typeof(HeroBG), typeof(HeroUIStateInfo),
					typeof(HeroUIInfo), typeof(HeroSkillUpgradeUI), typeof(HeroUIStateUP), typeof(HeroUITeam),
					typeof(HeroUIShareList), typeof(HeroUIShare), typeof(HeroUIStateMix), typeof(HeroUIStateHerit),
					typeof(HeroUIStateEvolution), typeof(HeroUIEquip), typeof(HeroUIEquipInfo), typeof(HeroUIEquipList),
					typeof(HeroUIEquipUp), typeof(HeroUIEquipMix), typeof(HeroUIEquipInlay), typeof(SocietyInfo), typeof(GuildUIWithJoin),
					typeof(HeroUIEquipListPopup), typeof(HeroSellUI), typeof(HeroUIModelManager),
					typeof(FightRatioUI), typeof(DrawUI), typeof(HeroSpecializeUI),
					typeof(LoadingUI), typeof(QuestManager), typeof(LobbyUI), typeof(PvpModeUI), typeof(AdvFriendListUI),
					typeof(AdvQuestClear), typeof(AdvQuestResultUI), typeof(AdvQuestFail), typeof(AdvQuestClearPanel),
					typeof(QuestClearRewardUI), typeof(AdvShardPanelUI), typeof(ChallengeDataInfo), typeof(ChallengeUI),
					typeof(AttributeBattleUI), typeof(MagicTrialUI), typeof(TownBattleModeUI), typeof(TownBattleLobbyUI),
					typeof(FriendUI), typeof(BattleStartUI), typeof(AccountUI), typeof(Get_Information), typeof(UpStar_FromList),
					typeof(MessageBox), typeof(PictureBookUI),
				}
			},
			{ LoadingUI.kTOWN_MAIN, new[] { typeof(TownPositionInfo), typeof(TownObject) } },
			{ LoadingUI.kHERO_BG_SCENE, new Type[0] },
			{ LoadingUI.kLOBBY_SCENE, new[] { typeof(LobbyBG) } },
			{ "Quest_Forest_01", kBattleScene },
			{ "Quest_Forest_02", kBattleScene },
			{ "Quest_Mine_01", kBattleScene },
			{ "Quest_Mine_02", kBattleScene },
			{ WorldBossBattleManager.kWorldBossScene, kBattleScene },
			{
				PvpArenaManager.kPvpArenaScene, new[]
				{
					typeof(PlayerManager), typeof(CharacterManager), typeof(PvpArenaPositionInfo), typeof(PvpArenaBattleUI),
					typeof(PvpArenaResultUI), typeof(PvpArenaResponUI),
				}
			},
			{ LoadingUI.PVP_TEAM_SCENE, new[] { typeof(PlayerManager), typeof(CharacterManager), typeof(PvpTeamBattleUI) } },
			{ "LobbyBridge", new[] { typeof(LobbyBridge) } },
		};

		/// <summary>
		/// The scene's object under which its other scripts' objects sit ("Script.field"): the UI scene's
		/// screens sit under the UI root that UIManager keeps from scene to scene.
		/// </summary>
		public static readonly Dictionary<string, string> Roots = new Dictionary<string, string>
		{
			{ "UIScene", "UIManager._nguiLayerUIRoot" },
		};

		/// <summary>"Script.field": the length of a widget array that its script indexes past three.</summary>
		public static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
		{
			{ "IDBindingUI.StaticLabels", 6 },
			{ "AdvQuestUI._stepPosObj", 4 },
			{ "AdvQuestClear._rewardLabels", 5 },
			{ "PvpModeUI.lbl_Locks", 7 },
			{ "PvpModeUI.icon_Managers", 6 },
			{ "InvasionRewardSlot.rewardItems", 5 },
			{ "HeroUIStatePvpArena._staticLabels", 7 },
			{ "HeroUIStatePvpArena._selectArrows", 4 },
			{ "HeroUIStatePvpArena._portionPositions", 4 },
			{ "HeroUIStatePvpArena._potionToolTipPositions", 4 },
			{ "HeroUIStatePvpTeam._staticLabels", 7 },
			{ "HeroUIStatePvpTeam._selectArrows", 4 },
			{ "HeroUIStatePvpTeam._portionPositions", 4 },
			{ "HeroUIStatePvpTeam._potionToolTipPositions", 4 },
			{ "HeroUIStateAdv._selectArrows", 4 },
			{ "HeroUIStateAdv._portionPositions", 4 },
			{ "BattleBuffToolTip._potionIcons", 4 },
			{ "BattleBuffToolTip._potionToolTips", 4 },
			{ "PvpArenaBattleUI.SummonHeroSlot", 10 },
			{ "ShardUI._TabArea", 8 },
			{ "ShardUI._tabAreaName", 8 },
			{ "HeroUIStateUP._stages", 6 },
			{ "HeroUIUP._statusBefore", 4 },
			{ "HeroUIUP._statusCurrent", 4 },
			{ "HeroUIUP._statusGap", 4 },
			{ "HeroUIUP.Lbl_BeforeUpgrade", 4 },
			{ "HeroUIUP.Lbl_AfterUpgrade", 4 },
			{ "HeroUIUP.StaticLbl_AfterUpgrade", 4 },
			{ "HeroUIInfo._skillSlots", 4 },
			{ "HeroUIInfo._skillPositions", 4 },
			{ "HeroUIInfo.SkillLevelLabel", 4 },
			{ "HeroUITeam._heroCards", 5 },
			{ "HeroUITeam._selectIcons", 5 },
			{ "HeroUIEquipList._toggles", 4 },
			{ "HeroUIEquipListPopup.EquipEnchantBtn", 12 },
			{ "HeroUIEquipListPopup._btnStacksPos", 5 },
			{ "HeroUIEquipListPopup._objStackable", 4 },
			{ "HeroUIEquipListPopup._lblGemInsetExtend", 4 },
		};

		/// <summary>"Script.field": the name of a widget array's objects, by which its script tells them apart (with their index).</summary>
		public static readonly Dictionary<string, string> Names = new Dictionary<string, string>
		{
			{ "ShardUI._TabArea", "Tab_ShardMenu_Group" },
		};

		/// <summary>"Script.field": a widget array whose widgets sit on the objects of the script's other array field.</summary>
		public static readonly Dictionary<string, string> On = new Dictionary<string, string>
		{
			{ "ShardUI._tabAreaName", "_TabArea" },
		};

		/// <summary>
		/// "Script", or "Script.field" for each widget of the field: the children that the script finds under
		/// the object by name or path, each with the component it reads there (none for a bare object).
		/// </summary>
		public static readonly Dictionary<string, (string, Type)[]> Paths = new Dictionary<string, (string, Type)[]>
		{
			{
				"AdvQuestUI", new[]
				{
					("Quest/showPotintLabel", typeof(UILabel)), ("Quest/showCountDownLabel", typeof(UILabel)), ("Quest/showTimeLabel", typeof(UILabel)),
					("Label_Challenge_step", typeof(UILabel)), ("Quest/Adv_place_info/Adv_place_info_sprite01", null),
					("Quest/Adv_place_info/Adv_place_info_sprite02", null), ("Quest/Adv_place_info/Adv_place_info_sprite03", null),
					("Quest/Adv_place_info/Adv_place_info_sprite04", null), ("Quest/Adv_place_info/Adv_place_infoback", null),
					("Quest/PlayerPos/Player_Pos", null), ("ButtonPanel/Button_Back", null), ("ButtonPanel/Button_Chat", typeof(UIButton)),
					("QuestResultPanel/Panel_Success/AdvReward/DragPanel", typeof(UIPanel)),
				}
			},
			{ "AdvQuestUI._callFriendHeroButton", new[] { ("StaticLabel_CallFriend", typeof(UILabel)) } },
			{
				"ShardUI", new[]
				{
					("Panel/ContentView/BossMonster/TextUI04", typeof(UILabel)), ("Panel/ContentView/BossMonster/TextUI05", typeof(UILabel)),
					("Panel/ContentView/BossMonster/GetBossButton", typeof(UILabel)), ("Panel/ContentView/NormalMonster/TextUI04", typeof(UILabel)),
					("Panel/ContentView/NormalMonster/TextUI05", typeof(UILabel)), ("Panel/ContentView/NormalMonster/GetNormalButton", typeof(UILabel)),
				}
			},
			{
				"HeroUIInfo", new (string, Type)[]
				{
					("Button_HeroUI_Info_Equip", null), ("Button_HeroUI_Info_UP", null), ("Button_HeroUI_Info_Level", null),
					("Button_HeroUI_Info_TeamAdd", null), ("Button_HeroUI_Info_TeamRemove", null), ("Button_HeroUI_Info_TeamChange", null),
					("Button_HeroUI_Info_Sell", null), ("Button_HeroUI_Info_Exit", null),
				}
			},
			{ "HeroSellUI", new (string, Type)[] { ("ScrollWindow", null) } },
			{ "UpStar_FromList", new (string, Type)[] { ("From_1", null), ("From_2", null), ("From_3", null), ("From_4", null) } },
			{ "HeroUIEquipListPopup._lblGemInsetExtend", new[] { ("icon", typeof(UISprite)) } },
			// A stack button's parts; the use one's fourth, Use all, is hidden for the no-fight potion.
			{ "HeroUIEquipListPopup._btnStacks", new (string, Type)[] { ("Background", null), ("Label", null), ("Button_Use", null), ("Button_UseAll", null) } },
		};
		/// <summary>
		/// The components that scripts take from an object, which it carries too: "Script" for every object
		/// with that script, "Script.field" for each widget in that field (a list's first slot, a bare object, carries its script so).
		/// A script carried so is filled too.
		/// </summary>
		public static readonly Dictionary<string, Type[]> Carries = new Dictionary<string, Type[]>
		{
			{ "JapanDrawSlot", new[] { typeof(LoadImage) } },
			{ "DrawBtn", new[] { typeof(UIButton) } },
			{ "JapanDrawItemCardUI._itemImage", new[] { typeof(UnityEngine.Animation) } },
			{ "JapanDrawItemCardUI._bgImage", new[] { typeof(UnityEngine.Animation) } },
			{ "QuestLobbyUI", new[] { typeof(UIStretch) } },
			{ "ShardUI._TabArea", new[] { typeof(UIToggle), typeof(UILabel) } },
			{ "HeroUIStateUP", new[] { typeof(HeroUIUP) } },
			{ "AdvQuestUI._autoButtonAniSkill", new[] { typeof(UILabel) } },
			{ "PvpModeUI.Obj_Knight", new[] { typeof(UIButton) } },
			{ "PvpModeUI.Obj_Arena", new[] { typeof(UIButton) } },
			{ "PvpModeUI.Obj_Resource", new[] { typeof(UIButton) } },
			{ "PvpModeUI.Obj_Challange", new[] { typeof(UIButton) } },
			{ "PvpModeUI.Obj_Boss", new[] { typeof(UIButton) } },
			{ "PvpModeUI.Obj_TownBattle", new[] { typeof(UIButton) } },
			{ "HeroUIInfo._equipItems", new[] { typeof(UISprite) } },
			{ "HeroUIInfo._heroUIInfoSkillResetButton", new[] { typeof(UnityEngine.BoxCollider), typeof(UISprite) } },
			{ "HeroUIInfo.HeroFriendList", new[] { typeof(HeroUi_Heroicon) } },
			{ "InvasionInviteFriend.slot", new[] { typeof(InvasionFriendSlot) } },
			{ "HeroSellUI.Obj_Root", new[] { typeof(UITable) } },
			{ "HeroItemCardSmall", new[] { typeof(UISprite) } },
			{ "HeroItemCardSmall._buttonSelf", new[] { typeof(UISprite) } },
			{ "HeroUIEquipListPopup.ZorbBagItemList", new[] { typeof(UIToggle) } },
		};
		/// <summary>"Script.field": the script that the object above each of the field's widgets carries.</summary>
		public static readonly Dictionary<string, Type> WidgetParents = new Dictionary<string, Type>
		{
			{ "HeroUIStatePvpArena._staticLabels", typeof(UIButton) },
		};

		/// <summary>"Script.field": an array of the scene's scripts, of these types in this order.</summary>
		public static readonly Dictionary<string, Type[]> ScriptArrays = new Dictionary<string, Type[]>
		{
			{
				"HeroUIManager._states", new[]
				{
					// By HeroUIConst.StateType.
					typeof(HeroTeamUI), typeof(HeroUIStateAdv), typeof(HeroUIStatePvpTeam), typeof(HeroUIStatePvpArena), null, null, null,
					typeof(HeroUIStateInfo), typeof(HeroUIStateTeam), typeof(HeroUIStateUP), typeof(HeroUIStateMix), typeof(HeroUIEquip),
					typeof(HeroUIStateHerit), typeof(HeroUIStateEvolution), null, null, null,
				}
			},
		};

		/// <summary>
		/// "Script.field": the script of the scene's screen that the field's object is, hidden until the
		/// script switches it on.
		/// </summary>
		public static readonly Dictionary<string, Type> Screens = new Dictionary<string, Type>
		{
			{ "JapanLoginUI.AccountLogingObj", typeof(AccountLoginUI) },
			{ "HeroUIEquipListPopup.Message", typeof(MessageBox) },
		};

		/// <summary>"Script.field": the scene's script under whose object the field's widget sits (in a box of its own that the script shows).</summary>
		public static readonly Dictionary<string, Type> Within = new Dictionary<string, Type>
		{
			{ "HeroUIEquipListPopup._nicknameInput", typeof(MessageBox) },
		};

		/// <summary>"Script.field": the clips that the field's animation holds.</summary>
		public static readonly Dictionary<string, string[]> Clips = new Dictionary<string, string[]>
		{
			{ "InstantCoin._animation", new[] { "drop", "get" } },
		};

		/// <summary>"Script.field": the script that the prefab in that field carries.</summary>
		public static readonly Dictionary<string, Type> Prefabs = new Dictionary<string, Type>
		{
			{ "HeroListUI._cardPrefab", typeof(HeroCard) },
			{ "HeroUIShare._slot", typeof(HeroUISlotHero) },
			{ "HeroSellUI.Obj_Slot", typeof(HeroCard) },
			{ "HeroUIUP._heroSlotTitlePrefab", typeof(HeroBG_Slot) },
			{ "HeroUIEquipListPopup.BagItemPrefab", typeof(ActivityUIItem) },
			{ "HeroUIEquipList._cardPrefab", typeof(HeroItemCardSmall) },
			{ "HeroUIEquipGrowth._cardPrefab", typeof(HeroItemCardSmall) },
			{ "LinkObjects.ApplyEffect", typeof(ApplyEffect) },
			{ "LinkObjects.CriticalText", typeof(CriticalTextPanel) },
			{ "LinkObjects.CriticalTextPvpTeam", typeof(CriticalTextPanel) },
			{ "LinkObjects.EvasionText", typeof(EvasionTextPanel) },
			{ "LinkObjects.RankSlotUI", typeof(RankSlotUI) },
			{ "InvasionInviteNotice.inviteNotice", typeof(InvasionInviteNoticeSlot) },
			{ "InvasionBossRewardList.tempObj", typeof(WorldBossRewardSlotUI) },
			{ "HeroUIStatePvpArena._portionPrefab", typeof(HeroPortionCard) },
			{ "HeroUIStatePvpTeam._portionPrefab", typeof(HeroPortionCard) },
			{ "HeroUIStateAdv._portionPrefab", typeof(HeroPortionCard) },
			{ "ObjectPool._coinPrefab", typeof(InstantCoin) },
			{ "JapanDrawUI._slotPrefab", typeof(JapanDrawSlot) },
			{ "LinkObjects.AdvQuestUIRes", typeof(AdvQuestUI) },
			{ "LinkObjects.advQuestWithNoJoyStick", typeof(AdvQuestUI) },
			{ "LinkObjects.TownObjectIcon_InvasionBoss", typeof(InvasionBossTownIcon) },
			{ "JapanDrawResult._slotPrefab", typeof(ResultCard) },
		};
	}
}
