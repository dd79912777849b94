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
		public const string kLogin = "LoginScene";

		public static readonly Dictionary<string, Type[]> Lists = new Dictionary<string, Type[]>
		{
			{
				kLogin, new[]
				{
					typeof(Main), typeof(ResourceManager), typeof(SoundManager), typeof(DataTable), typeof(PacketManager),
					typeof(ClientSocket), typeof(ArenaSocket), typeof(PlatformContext), typeof(UserInfo), typeof(HeroInven), typeof(ItemInven),
					typeof(TownInfo), typeof(AchieveStorage), typeof(PvpArenaManager), typeof(PvpTeamManager),
					typeof(MessageBoxUI), typeof(ConnectUI), typeof(ExitMessageBoxUI), typeof(AnnouncementUI), typeof(HTMLView),
					typeof(LoginLoadingUI), typeof(LoginUI), typeof(PrologueUI), typeof(JapanLoginUI), typeof(LoginMain),
				}
			},
			{
				"UIScene", new[]
				{
					typeof(UIManager), typeof(LinkObjects), typeof(TopInfoUI), typeof(MessageBoxUI), typeof(ConnectUI),
					typeof(ExitMessageBoxUI), typeof(GameOptionsUI), typeof(ShopUI),
					typeof(WorldBossManager), typeof(WorldBossBattleManager), typeof(TownObject),
					typeof(InvasionBossUI), typeof(InvasionBossDetailUI), typeof(InvasionRank), typeof(InvasionReward),
					typeof(InvasionInviteFriend), typeof(InvasionInviteNotice), typeof(InvasionBossRewardList),
					typeof(TownBattleDefenceListUI), typeof(TownBattleRankUI), typeof(KnightDuelUI), typeof(KnightDuelsInfoUI),
					typeof(ScenarioTutorialManager), typeof(BattleManager),
					typeof(HeroUIDataManager), typeof(GuildAtlarUIManager), typeof(HeroUIValidation), typeof(CommonUI),
					typeof(TownLobbyUI), typeof(PvpArenaUI), typeof(PvpTeamUI),
					typeof(HeroUIStateTeam), typeof(HeroUIStateAdv), typeof(HeroUIStatePvpTeam), typeof(HeroUIStatePvpArena),
					typeof(HeroUIManager),
				}
			},
			{
				PvpArenaManager.kPvpArenaScene, new[]
				{
					typeof(PlayerManager), typeof(CharacterManager), typeof(PvpArenaPositionInfo), typeof(PvpArenaBattleUI),
					typeof(PvpArenaResultUI), typeof(PvpArenaResponUI),
				}
			},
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
			{ "InvasionRewardSlot.rewardItems", 5 },
			{ "HeroUIStatePvpArena._staticLabels", 7 },
			{ "HeroUIStatePvpArena._selectArrows", 4 },
			{ "HeroUIStatePvpArena._portionPositions", 4 },
			{ "HeroUIStatePvpArena._potionToolTipPositions", 4 },
			{ "HeroUIStatePvpTeam._staticLabels", 7 },
			{ "HeroUIStatePvpTeam._selectArrows", 4 },
			{ "HeroUIStatePvpTeam._portionPositions", 4 },
			{ "HeroUIStatePvpTeam._potionToolTipPositions", 4 },
			{ "BattleBuffToolTip._potionIcons", 4 },
			{ "BattleBuffToolTip._potionToolTips", 4 },
			{ "PvpArenaBattleUI.SummonHeroSlot", 10 },
		};

		/// <summary>"Script.field": a widget field that the scene leaves empty, for its script to fill.</summary>
		public static readonly HashSet<string> Unset = new HashSet<string>
		{
			"PvpArenaBattleUI._battleBuffToolTipUI",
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
					typeof(HeroUIStateTeam), typeof(HeroUIStateAdv), typeof(HeroUIStatePvpTeam), typeof(HeroUIStatePvpArena),
				}
			},
		};

		/// <summary>
		/// "Script.field": the script that the scene's child in that field carries, where the field is
		/// a bare object (a list's first slot, which its script uses and copies).
		/// </summary>
		public static readonly Dictionary<string, Type> Children = new Dictionary<string, Type>
		{
			{ "InvasionInviteFriend.slot", typeof(InvasionFriendSlot) },
		};

		/// <summary>"Script.field": the script that the prefab in that field carries.</summary>
		public static readonly Dictionary<string, Type> Prefabs = new Dictionary<string, Type>
		{
			{ "LinkObjects.ApplyEffect", typeof(ApplyEffect) },
			{ "LinkObjects.CriticalText", typeof(CriticalTextPanel) },
			{ "LinkObjects.CriticalTextPvpTeam", typeof(CriticalTextPanel) },
			{ "LinkObjects.EvasionText", typeof(EvasionTextPanel) },
			{ "LinkObjects.RankSlotUI", typeof(RankSlotUI) },
			{ "InvasionInviteNotice.inviteNotice", typeof(InvasionInviteNoticeSlot) },
			{ "InvasionBossRewardList.tempObj", typeof(WorldBossRewardSlotUI) },
			{ "HeroUIStatePvpArena._portionPrefab", typeof(HeroPortionCard) },
			{ "HeroUIStatePvpTeam._portionPrefab", typeof(HeroPortionCard) },
			{ "PvpArenaBattleUI._prefabBuffToolTip", typeof(BattleBuffToolTip) },
		};
	}
}
