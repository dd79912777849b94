using System;

/// <summary>
/// The type of an event gather event payload.
/// </summary>
public enum EventGatherType
{
	kAdventure = 0,
	kTownBattle,
	kPvpTeam,
	kPvpArena,
}

/// <summary>
/// Result of refreshing an event gather leader board.
/// </summary>
public enum EventGatherRefleshResult
{
	kSuccess = 0,
	kUseMaxReflesh,
}

/// <summary>
/// Result of trying to fetch rewards for event gather progress.
/// </summary>
public enum EventGatherGetRewardResult
{
	kSuccess = 0,
	kNotEnoughGatherItem = 1,
}

/// <summary>
/// Handler invoked with a received packet.
/// </summary>
public delegate void EventHandler(CPacket packet);

/// <summary>
/// Available events with their identifier.
/// </summary>
public enum EventID 
{
	kTownBattleBonusGold = 101, // Townbattle Gold mining increasing
	kTownBattleBonusMeteriel = 102, // Townbattle Meteriel mining increasing
	kHeroGachaUp = 201, // Raises probability of getting a high quality hero.
	kItemGachaUp = 202, // Raises probability of getting a high quality item.
	kMeterielGachaUp = 203, // Raises probability of getting a high quality Item mining.
	kTargetHeroGachaUp = 204, // Raises probability of getting a a special hero.
	kHeroEnchantUp = 211, // Raises starbonus probability for heroes.
	kItemEnchantUp = 212, // Raises starbonus probability for items.
	kBillingBonusGem = 221, // Additionnal gem when buying gem.
	kShopSale = 231, // Sale in the item shop on selected items.
	kTownObjectMakeUp = 301, // Lower the build time for a town object or the required resources.
	kMakeItemUp = 401, // Lower the smith time for an item or the required resources.
	kTicketTime = 501, // Raises the number of time a ticket can be used.
	kAdventureGold = 601, // Gold in adventures.
	kAdventureHeroExp = 602, // Hero exp in adventures.
	kAdventureAccountExp = 603, // Account exp in adventures.
	kEventShop = 1001, // Event Shop
}

/// <summary>
/// The result of launching a new event.
/// </summary>
public enum EventPopupResult
{
	kSuccess = 0,
	kFail = 1,
	kServerErr = 99,
}

/// <summary>
/// Type of a fetter bonus.
/// </summary>
public enum FetterType
{
	kNone = 0,
	kAttack = 1,
	kDefence = 2,
	kHp = 3,
}

/// <summary>
/// The result of trying to find a friend.
/// </summary>
public enum FriendFindResult
{
	kSuccess = 0,
	kNotFound = 1,
	kAlreadyFriend = 2,
	kUnKnownErr = 99,
}

/// <summary>
/// The result of trying to answer a friendship request.
/// </summary>
public enum FriendRequestAnswerResult
{
	kSuccess = 0,
	kAlreadyFriend = 1,
	kGameFriendFull = 2,
	kRefusalSuccess = 3,
	kMaxProposeWait = 4,
}

/// <summary>
/// The result of sending a friendship request.
/// </summary>
public enum FriendRequestResult
{
	kSuccess = 0,
	kAlreadyRequest = 1,
	kGameFriendFull = 2,
	kWaitRequestLock = 3,
	kAlreadyRequestListUser = 4,
	kAlreadyFriend = 5,
	kMaxProposeWait = 6,
}

enum GUILDMEMBER {
	NONE,
	PRESIDENT, 
	VICEPRESIDENT, 
	ELITE,
	COMMON,
}

/// <summary>
/// Result of claiming a reward from the PvpArena pre season reward tab of the leader board.
/// </summary>
public enum GetPvpArenaPreSeasonRewardResult
{
	kSuccess = 0,
	kPreSeasonPlayCountZero = 1,
	kAlreadGetRewrad = 2,
}

/// <summary>
/// Result of claiming a reward from the PvpTeam pre season reward tab of the leader board.
/// </summary>
public enum GetPvpTeamPreSeasonRewardResult
{
	kSuccess = 0,
	kAlreadGetRewrad = 1,
	kPreSeasonPlayCountZero = 2,
}

/// <summary>
/// Result of getting fragments.
/// </summary>
public enum GetShardResult
{
	kFail = 0,
	kSuccess = 1,
	kShardLack = 2,
	kGetShardFull = 3,
	kJuwelLack = 4,
	kHeroInvenFull = 5,
	kNoPlayAdv = 6,
}

/// <summary>
/// Type of the loaded guardian from the game data.
/// </summary>
public enum GuardianTypeEnum
{
	kNone = 0,
	kSpear = 1,
	kArcher = 2,
	kKnight = 3,
	kWizard = 4,
	kWarrior = 5,
	kRare = 6,
}

/// <summary>
/// The result of trying to cancel an upgrade for a guardian.
/// </summary>
public enum GuardianUpgradeCancelResult
{
	kSuccess = 0,
	kNotUpgrade = 1,
	kLevelUpping = 2,
}

/// <summary>
/// The result of trying to complete an upgrade for a guardian with gem.
/// </summary>
public enum GuardianUpgradeImmediate
{
	kSuccess = 0,
	kNotEnoughGem = 1,
	kNotUpgrade = 2,
}

/// <summary>
/// The result of trying to upgrade a guardian.
/// </summary>
public enum GuardianUpgradeResult
{
	kSuccess = 0,
	kNotEnoughGold = 1,
	kAlreadyUpgrade = 2,
	kMaxGrade = 3,
	kHeroCavalierError = 4,
	kHeroCavalierLevelMax = 5,
}

/// <summary>
/// Guild management states. Server communication uses these indecies to define which loaded <c>MemberStateInfo.grade</c> to use.
/// </summary>
public enum GuildManageEnum
{
	ManageAccept = 0,
	ManageJoinCondition = 1,
	ManageInvite = 2,
	ManageGuildNotice = 3,
	ManageGuildRelease = 4,
}

/// <summary>
/// Represents the GYRE battle state.
/// This state is used in both normal GYRE battle and training GYRE battle.
/// </summary>
public enum GuildPVPState
{
	kIdle = 0,
	kWaitLoading,
	kPlaying,
	kWarping,
	kBossAppear,
	kMonsterAppear,
	kEnd,
}

/// <summary>
/// Represents the guild battle state.
/// This state is used in both normal guild battle and inspection guild battle.
/// </summary>
public enum GuildQuestState
{
	kIdle = 0,
	kWaitLoading,
	kReady,
	kPlaying,
	kWarping,
	kBossAppear,	
	kMonsterAppear,
	kEnd,
}

/// <summary>
/// The skill type to be used to evaluate level up cost of hero skills.
/// </summary>
public enum HeroBeginSkillTypeEnum
{
	kCasting = 0, 
	kHitPoint, 
	kAttackDistanceOut, 
	kAttackDistanceIn,
	kAgroTime,
	kMePoint,
}

/// <summary>
/// The result of trying to upgrade a hero skill.
/// </summary>
public enum HeroSkillUpgradeResult
{
	kSuccess = 0,
	kNotEnoughHeart = 1,
	kMaxGrade = 2,
}

/// <summary>
/// The result of trying to specialize a hero.
/// </summary>
public enum HeroSpecializeResult
{
	kSuccess = 0,
	kMaxGrade = 1,
	kNotEnoughHeart = 2,
	kFailRate = 3,
}

/// <summary>
/// Fixed values defined for hero upgrades.
/// </summary>
public enum HeroUpEnum
{
	kMaxUseItemNO				 = 10,
	kMaxToolTip					 = 7,
}

/// <summary>
/// Honor state the user can choose for his honor shop.
/// </summary>
public enum HonorShopConsume
{
	HonorState,
	NormalFrame,
}

/// <summary>
/// PVP rank enum. Index equal to server value.
/// </summary>
public enum HonorShopState
{
	Team,
	Fight,
	Challenge,
}

/// <summary>
/// A wrapper that registers itself with the Lua environment.
/// </summary>
public interface ILuaWrap
{
	void Register();
}

/// <summary>
/// The result of trying to complete a town object upgrade with gem.
/// </summary>
public enum ImmediateUpgradeTownObjectResult
{
	kSuccess = 0,
	kNotEnoughGem = 1,
	kAlreadyCompleate = 2,
	kLevelUpping = 3,
	kLessDiamond = 4,
	kDataError = 5,
}

/// <summary>
/// The type of an in app payment.
/// </summary>
public enum InAppPurchaseType
{
	kUnknown = -1,
	kNative = 0,
	kAppStore = 1,
	kGoogle = 2,
	kMyCard = 3,
	kNotProduct = 99,
}

/// <summary>
/// Result of an in app payment.
/// </summary>
public enum InAppResult
{
	kSuccess = 0,
	kFail = 1,
	kEventOverDue = 2,
	kPurchaseFail = 3,
	kBuyCountOver = 4,
	kInvenOver = 5,
	kUnique = 6,
	kCoolTime = 7,
	kHacking = 8,
	kMonthLimitTime = 9,
	kHspError = 97,
	kUnkownErr = 99,
}

/// <summary>
/// Stores an Item inlay.
/// </summary>
public struct InlayInfo
{
    /// <summary>
    /// The index of the json item in the loaded array.
    /// </summary>
    public int stone_id;

    /// <summary>
    /// The location of the inlay in the item.
    /// </summary>
    public int slot_id;
}

/// <summary>
/// Fixed values defined for item enchants.
/// </summary>
public enum ItemEnum 
{
	kMaxOptions = 6,
	kMaxPointPlus = 10,
	kMaxSetOptions = 3,
}

/// <summary>
/// Set of item types as the type attribute received from the server.
/// </summary>
public enum ItemType
{
	Unknown = 						-1,
	
	kHero =							0,
	kItem =							1,
	kBoth =							2,
}

/// <summary>
/// Types of items.
/// </summary>
public enum ItemTypeEnum 
{
	kNone	    	= 0,
	kWeapon	    	= 1,
	kArmor	    	= 2,
	kAccessory  	= 3,
	kDrawEquip	 	= 4,	// Item that you can use the draw gacha:	Mining Reward
	kDrawHero	 	= 5,	// Item that you can use the draw gacha:	Gold.
	kDrawPet	 	= 6, 	// Item that you can use the draw gacha:	Pet
	kBuff       	= 7,    // use when using the item and then occur effect.
	
	kGold         = 8,
	kKey          = 9,
	kHeart        = 10,
	kJewel        = 11,
	kPvP          = 12,
	kSiege        = 13,
	kSiegeMode    = 14,
	kMateriel     = 15,
	kCash		  = 16,
	kAttribute	  = 17,
	kVipPoint	  = 18,
	kDrawMaterial = 19,	// Item that can use the draw gacha:	Mining Reward.
	kEvolution	  = 20,	// Item that required getting higher evolution.
	kPlunderSpeed = 21,
	kInventory	  = 22,
	kShield		  = 23,
	kDrawBox	  = 24,
	kVip		  = 25,
	kGatherCoin	  = 26,
	kMonthJewel	  = 27,	// Item that can use the draw gacha:	Monthly Quest.		ex) Item ID : 7520000
	kConsume      = 28,	// Consumable item. Can be used even though it's not item tab.		ex) Item ID : 1520000(Item/Consumable)
	kFragment     = 29,
	kExp          = 30,
	kUniversalFragment = 31, // universal shard
	kHeroFragment = 32, // item that shows shard inventory. Maximum 10
	kBuildMaterial = 33,	// Used in town battle base upgrade
	kMopUp		  = 34, // time skip item
	kPhysicalPower = 35,	// PP
	kGiftBag	  = 36, // Gift bag that holds item.
	kNoFight	  = 37,	// Nullification potion. Hides character from mobs and allow selling
	kSpecialBag	  = 38,	// Special bag. Cannot sell but can only be used by usegiftbag.
	kWeekJewel	  = 39,	// Item that can use the draw gacha:	Weekly Quest.		ex) Item ID : 7510000
	kTeamPoint	  = 40, // Item used in the PvP Team competition.
	kFightPoint   = 41, // Item used in the Basic PvP.
	kChallengePoint = 42, // Item used in the Challenge PvP.
	kGuildCoin		= 43, // Item used in the Guild Shop.
	kGuildContribute = 44, // Item gain by completing Guild Quests.
	kGuildFeed      = 45, // Item used to give bonus experience to guilds.
	KSpecialization = 46, // Specialization item.
	KSpecialScroll	= 47, // Special scroll item.
	kDrawItem		= 48, // Item Gacha Ticket
	kDiamond		= 49, // HellStar
	kEquipIntensify = 50, // Intensify stone item.
	kYearJewel 			= 51, //Earring Gacha Ticket.
	kFriendBag			= 52, // Friend request item.
	kAlterName			= 53, // Name change item.
	kAlterGuildName		= 54, // Guild name change item.
	StoreDraw			= 55, // Draw Pack.
	kTranscriptPoint	= 56, // TranscriptPoint
	HeroStrongStone		= 57, // HeroStrong
	kHeroInheritStone	= 58, // HeroInheritStone
	kZorbBox			= 59, // Random zorb box.
	kKnight				= 60, // HeroCavalier weapon.
	DragonRefresh		= 61, // Re-roll for dragon emblem. Eggsoul
}

/// <summary>
/// Fixed values defined for item upgrades.
/// </summary>
public enum ItemUpEnum
{
	kMaxUseItemNO				 = 7,
	kMaxToolTip					 = 7,
}

/// <summary>
/// Types of Japanese effect.
/// </summary>
public enum JpEffectType
{
	Unknown =	-1,
	kNormal =	0,		// Normal
	kFire = 	1,		// SpecializeFx.
	kBG	=  		2,		// SpecializeBGFx
						// Any other effect to add below. Additional effects added to the Asset will require an update for the application as well.
}

/// <summary>
/// Available in game languages.
/// </summary>
public enum LanguageEnum
{
	kKorean = 1,
	kChinese,
	kJapanese,
	kEnglish,
}

/// <summary>
/// Result of a login request.
/// </summary>
public enum LoginResult
{
	kLoginSuccess = 0,
	kEmptyNickname,
	kServerCheck,
	kWaitConnectPlunder,
	kLimitedBlock,
	kUnLimitedBlock,
	kVerifyLogin = 94
}

/// <summary>
/// Lotto type as provided by the server.
/// </summary>
public enum LottoType
{
	kUnknown = 0,
	kDaily = 1,
	kWeek = 2,
}

public enum LuaEnumType
{
	AAA = 1,
	BBB = 2,
	CCC = 3,
	DDD = 4
}

/// <summary>
/// Types of mobs.
/// </summary>
public enum MONSTER_TYPE
{
	kNormal, kNamed, kBoss, kItemBox, kPortalStart, kPortalEnd, kWallObject,
	kTownObject, kTutorialObject, kQuestObject
}
public enum MagicTrialState
{
	kIdle = 0,
	kWaitLoading,
	kPlaying,
	kWarping,
	kBossAppear,	
	kMonsterAppear,
	kEnd,
}

public enum MagicTrialType
{
	Common = 0,
	Elite = 1,
	Unknow = 2,
}

public enum MailSortType
{
    RECV = 0,
    EXPIRE = 1,
    ITEM = 2,
}
/// <summary>
/// The result of trying to setup a new guild name.
/// </summary>
public enum MakeGuildNameResult
{
	kGuildNameMakeSuccess = 0,
	DataError = -1,
	ItemNotEnoughTip = -2,
	NotGuildBoos = -3,
	NotGuild = -4,
	kSameNickname = -5,
}

/// <summary>
/// The result of trying to upgrade an item.
/// </summary>
public enum MakeItemResult
{
	kSuccess = 0,
	kFail = 1,
	kNotEnoughMaterials = 2,
	kNotEnoughGem = 3,
	kInvenOver = 4,
}

/// <summary>
/// Types of items that can be upgraded.
/// </summary>
public enum MakeItemTypeEnum 
{
	kWeapon, 
	kArmor,
	kBuff,
	kAccessory,
	kAttribute,
}

/// <summary>
/// The result of trying to setup a new nickname.
/// </summary>
public enum MakeNicknameResult
{
	kNicknameMakeSuccess = 0,
	kInvalidNickname = 1,
	kAlreadyMakeNickname = 2,
	kSameNickname = 3,
}

/// <summary>
/// Types of event marker as defined in the json.
/// </summary>
public enum MarkerType 
{
	AttackSection,
	ObjectCreate,
	ExternalAnimation,
	OperateOther,
}

/// <summary>
/// Flag to specify the permitted operation for metamethods.
/// </summary>
public enum MetaOp
{
    None    = 0,

    Add		= 1,
    Sub     = 2,
    Mul     = 4,
    Div     = 8,
    Eq      = 16,
    Neg     = 32,

    ALL		= Add | Sub | Mul | Div | Eq | Neg,
}

/// <summary>
/// Type of the missile firing behaviour.
/// </summary>
public enum MissileTypeEnum 
{
	kNone,
	kGuidance,
	kDirection,
	kArrow,
	kMultiShot,
}

/// <summary>
/// The skill type to be used to evaluate level up cost of mob skills.
/// </summary>
public enum MobBeginSkillTypeEnum 
{
	kActiveRate = 0, 
	kHitPoint, 
	kAttackDistanceOut, 
	kAttackDistanceIn,
	kAgroTime,
	kMePoint,
}

/// <summary>
/// The type of mycard evaluation popup to be displayed.
/// </summary>
public enum MycardEvaluateType
{
	kUnknown = 0,
	kQuestClear = 1000, // Quest complete tutorial screen (after complete FTUE).
	kLoginReward = 1001,
	kTownBattleClear = 1002,
	kFirstRecharge = 1003,
	kFirstDraw = 1004,
	kSummon = 1005,	// After using any summon item					
}

/// <summary>
/// Types of objects for filter use.
/// </summary>
public enum ObjAmbig 
{
	None,
	U3dObj,
	NetObj,
	All,
}
