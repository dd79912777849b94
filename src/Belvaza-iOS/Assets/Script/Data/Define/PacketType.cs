using UnityEngine;

/// <summary>
/// Exchange 되는 패킷 타입.
/// </summary>
public enum PacketType
{
  None = -1,

  Ping = 0, 
  CDNInfo = 1,
  Login = 2,
  CountPlayers = 3,
  CountPlayersReturn = 4, 
  LoginNotice = 5,
  Kick = 6,

  PreLoginByPlatform = 7, 
  PreLoginByImei = 8,
  ChangeCountry = 9,

  Change_Push = 10, // Push 메시지 설정 변경.

  Hero_Inven = 11,
  hero_changed = 12,
  Hero_Team = 13, 
  Hero_RandomLv = 14,
  Hero_Enchant = 15, 
  Hero_Mix = 16,
  Hero_Evolution = 17 ,
  Hero_Sell = 18,
  Hero_Skill_Upgrade = 19,
  Hero_Specialize = 20,
  Hero_SpecializeReset = 21,
  Hero_Skill_Reset = 22,
  Hero_Place = 23, // Deprecated.
	Hero_Resolve = 24,

	Hero_Awake = 25,
  Hero_Herit = 26,
  Hero_Reset = 27,
  Hero_Levelup = 28, // 영웅 레벨 업.

  Item_Inven = 29,
  Item_Changed = 30,
  Item_Equip_Hero = 31, 
  Item_UnEquip_Hero = 32,
	Item_Enchant = 33,
  Item_Mix = 34,
  Item_Sell = 35,

  Shop_Info = 36,
  Shop_Purchase = 37,
  Shop_Purchase_Again = 38,
  Shop_Present = 39,
  Shop_buyGem = 40,
  Shop_AppleCheck = 41,
  
  Event_Purchase = 42, 

  Mail_New = 43,
  Mail_List = 44, 
  Mail_Fetch = 45,
  Mail_FetchAll = 46,

  Chat_Channel = 47, // 채팅 채널 정보 요청.
  Chat_Send = 48, // 채팅 전송.
  Chat_Recv = 49, // 채팅 수신. (채팅 정보를 구독하고 있을 때만 오는 패킷임)
	adv_clear_getreward = 50, // 스마트 스쿼드.
	adv_clear_rewardrecord = 51, // 스마트 스쿼드.
  Chat_Private_Send = 52, // 귓속말.
  Chat_Private_Recv = 53, // 귓속말.
  InGameNotice = 54, // 인게임 공지시항.
	Chat_Notice = 55, // 공지사항 채팅.
	Chat_Shield_Add = 56, // 채팅 차단목록 추가.
	Chat_Shield_Remove = 57, // 채팅 차단목록 해제.
	Chat_Shield_List = 58, // 채팅 차단목록 요청.

	Achieve_List = 59,
	Achieve_List_Extend = 60,
	Achieve_Reward = 61,
	Achieve_Notice = 62,
  Book_Hero_Info = 63, // 영웅 도감 상세 정보.
  Hero_Compound = 64, // 영웅 합성.
  Book_Hero_Assess_Data = 65,
  Book_Hero_Assess_Text = 66,
  Book_Hero_Assess_Score = 67, // 영웅품평 점수 획득.

	mines_info = 68, // 내 광산 정보
	mines_add = 69, // 광산 약탈 실패
	mines_history = 70, // 약탈 기록 가져오기
	mines_list = 71, // 광산 리스트 가져오기
	mines_battle_notify = 72, // 배틀 도중 약탈취소

  Shard_Get_Normal = 73, // 영력석 사용.
  Shard_Get_Boss   = 74, // 영력석 사용.

	// 길드전
	Pvp_Team_Info = 75,
	Pvp_Team_PreInfo = 76,
	Pvp_Team_Rank_All = 77,
	Pvp_Team_Reward_List = 78,
	Pvp_Team_Reward_Check = 79,
	Pvp_Team_Battle_Start = 80,
	mines_battle_start = 81,
	Pvp_Team_Battle_End = 82,
	mines_battle_end = 83,
	Pvp_Team_Battle_Cancel = 84,
	Pvp_Team_Rank_Group = 85,
	Pvp_Team_Battle_History = 86,

	// 결투장
	Pvp_Arena_Info = 87,
	Pvp_Arena_PreInfo = 88,
	Pvp_Arena_Rank_All = 89,
	Pvp_Arena_Battle_Join = 90,
	Pvp_Arena_Battle_Someone = 91,
	Pvp_Arena_Battle_Response = 92,
	Pvp_Arena_Battle_Use = 93,
	Pvp_Arena_Battle_Apply = 94,
	Pvp_Arena_Battle_Extend = 95,
	Pvp_Arena_Battle_Ready = 96,
	Pvp_Arena_Battle_User_Info = 97,
	Pvp_Arena_Battle_Start = 98,
	Pvp_Arena_Battle_User_Other = 99,
	Pvp_Arena_Battle_KillCount = 100,
	Pvp_Arena_Battle_End = 101,
	Pvp_Arena_Battle_Out = 102,
	Pvp_Arena_Battle_ChangeHero = 103,
	Pvp_Arena_Battle_Move = 104,
	Pvp_Arena_Battle_ChangeTarget = 105,
	Pvp_Arena_Battle_UseSkill = 106,
	Pvp_Arena_Battle_SetDamage = 107,
	Pvp_Arena_Battle_UserRebirth = 108,
	Pvp_Arena_Battle_CreateBuff = 109,
	Pvp_Arena_Battle_GetBuff = 110,
	Pvp_Arena_Battle_BaseAttack = 111,
	Pvp_Arena_Battle_UserDead = 112,
	Pvp_Arena_Battle_UserCashRebirth = 113,
	Pvp_Arena_Battle_SummonHero = 114,
	Pvp_Arena_Battle_UseGemSummon = 115,
	Pvp_Arena_Battle_KillHero = 116,
	Pvp_Arena_Battle_SummonHeroDead = 117,
	Pvp_Arena_Rank_Group = 118,
	Pvp_Arena_Reward_Check = 119,
	Pvp_Arena_reward_List = 120,
	Pvp_Arena_Battle_Score = 121,
	Pvp_Arena_Battle_EndTime = 122,
	Pvp_Arena_Battle_ChangeIdle = 123,
	Pvp_Arena_Battle_ApplyStart = 124,
	Pvp_Arena_Battle_CheckRoom = 125,
	Pvp_Arena_Battle_CancelRoom = 126,
	Pvp_Arena_Battle_Enemybot_End = 127,

  Adv_FriendList        = 128, // 험지 친구 목록 획득.
  Adv_Start             = 129, // 험지 시작.
  Adv_Clear             = 130, // 험지 클리어.
  Adv_Clear_RewardAgain = 131, // 두배 보상.
  Adv_Cancel            = 132, // 포기함.
  Adv_UseFriend         = 133, // 친구 기사.

	// TownBattle
	Town_Battle_Info = 134,
	Town_Battle_Start = 135,
	Town_Battle_End = 136,

	Town_Battle_Rank_All = 137,

	Town_Battle_PlayStart = 138,
	Town_Battle_EnemmyChange = 139,

	Town_Battle_UsePlacementHero = 140,
	Town_Pve_Start = 141,
	Town_Pve_End = 142,
	Town_Battle_RankChange = 143,

	Town_Battle_Rank_Group = 144,
	Town_Battle_History = 145,
	Town_Battle_Revenge_Start = 146,

	Town_Battle_LogoutLootedHistory = 147,

	// Town Objec
	Town_Info = 148,
	Town_Object_Update = 149,
	Town_Object_SavePoint = 150,
	Town_Object_Update_MakePoint = 151,
	Town_Object_Update_SavePoint = 152,
	Town_Object_Update_BuildEndTime = 153,
	Town_Object_Update_PetInfo = 154,
	Town_Object_Upgrade_Normal = 155,
	Town_Object_Upgrade_Cash = 156,
	Town_Object_Upgrade_Cancel = 157,
	Town_Object_Place = 158,
	Town_Object_Make = 159,
	Town_Object_MakeBatch = 160,
	Town_Object_Skill = 161,

  Town_Battle_SomeoneHero = 162, // 타운 상대방 영웅 정보.

	// 타운 일간전투
	Town_Daily_Battle_List = 163,
	Town_Daily_Battle_Get_Reward= 164, 
	Town_Daily_Battle_List_Reflesh = 165, 
	Town_Daily_Battle_Start = 166,
	Town_Daily_Battle_PlayStart = 167,
	town_capture_notify = 168,

	// 성소
	Guardian_List = 169,
	Guardian_Upgrade = 170,
	Guardian_Uplevel = 171,
	Guardian_Upgrade_Level = 172,
	Guardian_Upgrade_Cancel = 173,
	Guardian_Update_UpgradeTime = 174,
	Guardian_Upgrade_Compleate = 175,
	Guardian_Upgrade_Immediate_Gem = 176,
	Guardian_Upgrade_Immediate = 177,

	// 친구목록 관련.
	Friend_List_Mine = 178,
	Friend_List_Recommand = 179,
	Friend_Request_Other = 180,
	Friend_Request_List = 181,
	Friend_Request_Answer = 182,
	Friend_Find = 183,
	Friend_Send_Point = 184,
	Friend_Delete = 185,

	
	// 신규 튜토리얼.
	Tutorial  = 186,
    Tutorial_Skip = 187,

	// 닉네임 변경.
	User_Nickname = 188,
  Guild_Rename = 189,
  User_Info = 190,
  User_InfoChange = 191,

	Account_Check_TeamBattle = 192,
	Account_Check_Arena = 193,
	Account_Check_TownBattle = 194,
	Lobby_NewSign = 195,
	Admin_Maker_Hero = 196,
	Admin_Maker_Item = 197,
	Admin_Maker_Update = 198,
  Someone_Hero = 199, // 상대방 유저 영웅 정보.
  mines_query       = 200, // 광산 시세 획득.
  mines_reward      = 201, // 광산 보상 획득.
  mines_garrison    = 202, // 광산 주둔군 등록.
  mines_removeheros = 203, // 광산 주둔군 해제.

	//Event Coupon
	Activity_PackageCode = 204,
	Coupon = 205,
  Event_List = 206, // 이벤트 팝업 획득.
  Event_SavePointRate = 207, // 패키지 상점 이벤트 정보.
	Event_Gather_List = 208,
	Event_Gather_GetReward = 209,
	Event_Gather_Reflesh = 210,
	Event_Gather_RankList = 211,
	Event_Gather_RankRewardList = 212,
  Pvp_Arena_GetEventGatherItem = 213, // 전투 승리시 이벤트 수집 삼각형 획득. 
  Get_Env = 214, // 앱 이벤트 공지 획득.

	Inapp_Purchase = 215, // 인앱 내구도 추가

	Event_Popup = 216, // 이벤트 팝업

	// 모험.
  Adv_GameState        = 217,
  Adv_PickCardCost     = 218,
  Adv_WipeOut          = 219, // 모험 전멸.
  Adv_ResetWipeOut     = 220,  // 전멸 초기화.

  Item_ConsumeUse = 221, // 소모 아이템 사용.

  Update_Hero = 222, // 영웅 갱신(접속시 체크용).

	Update_Play_Protect = 223,
	Update_Play_Point = 224,

  Open_Gift_Bag = 225, // 선물 상자 열기.

	challenge_datainfo = 226, // 챌린지 정보
	Challenge_Start = 227,
	Challenge_Clear = 228,
	Challenge_Reset = 229,

	Item_Decompose = 230, // 아이템 분해

  Item_GetGift = 231, // 아이템 패키지 구매 선물 수령.

	Activity_Info = 232,
	Activity_GetReward = 233,
  Activity_Info_Slot = 234,
  getkey = 235,

  Adv_Trial_Start = 236,
  Adv_Trial_Enter = 237,
  Adv_Trial_End = 238,

  Hero_Rank_Fight = 239,
  Hero_Rank_Team = 240,
  Hero_Rank_Defense = 241,

  Challenge_Rank = 242,

  // 길드
  Guild_Info = 243,
  Guild_WithoutJoin = 244,
  Guild_Create = 245,
  Guild_Rank = 246,
  Guild_ApplyOrCancel = 247, // Info.xml InfoInfo.xml 변경 하지 마세요
  Guild_InviteOrCancel = 248, // Info.xml InfoInfo.xml 변경 하지 마세요
  Guild_Open_Join = 249,
  Guild_Open_Invite = 250,
  Guild_Open_Accept = 251,
  Guild_ApplyState = 252,
  Guild_InviteState = 253,
  Guild_ApplyRecv = 254,
  Guild_Exit_Nick = 255,
  Guild_Exit_Normal = 256,
  Guild_Notice_Info = 257,
  Guild_Set_Position = 258,
  Guild_Set_Dissolve = 259,
  Guild_Set_Join_Permission = 260,
  Guild_Set_Notice = 261,
	Guild_Set_Push = 262,
  Guild_Chat_Send = 263, // 길드 채팅 전송
  Guild_Chat_Recv = 264, // 길드 채팅 수신
  Guild_Atlar_Info = 265,
  Guild_Atlar_Purchase = 266,
  Guild_Atlar_ShopInfo = 267,
  Guild_Update_Level = 268, // 길드 정보 - 길드 레벨 변경됨
  Guild_Update_Buff = 269, // 길드 정보 - 길드 버프 추가 됨
	Guild_Quest_Info = 270,
	Guild_Quest_Reset = 271,
	Guild_Quest_Update_Boss = 272,
  Guild_Quest_Update_Rank = 273,
	Guild_Quest_Room_Info = 274,
	Guild_Quest_Room_Create = 275,
	Guild_Quest_Room_Join = 276,
	Guild_Quest_Room_Update = 277,
	Guild_Quest_Room_Exit = 278,
	Guild_Quest_Leave = 279,
	Guild_Quest_Start = 280,
	Guild_Quest_Ready = 281,
	Guild_Quest_Begin = 282,
	Guild_Quest_EndTime = 283,
	Guild_Quest_End = 284,

	Guild_Quest_User_Info = 285,
	Guild_Quest_UserOther = 286,
	Guild_Quest_ChangeHero = 287,
	Guild_Quest_Move = 288,
	Guild_Quest_UseSkill = 289,
	Guild_Quest_SetDamage = 290,
	Guild_Quest_OffLine = 291,
	Guild_Quest_UserDead = 292,
	Guild_Quest_UserRebirth = 293,
	Guild_Quest_SummonHero = 294,
	Guild_Quest_UseGemSummon = 295,
	Guild_Quest_SummonHeroDead = 296,

	Guild_Quest_LineInfo = 297, // 라인 정보
	Guild_Quest_Invite_Send = 298, // 친구 초대
	Guild_Quest_Invite_Receive = 299, // 친구 초대 수신
	Guild_Quest_Invite_Response = 300, // 친구 초대 응답
	Guild_Quest_EndOffLine = 301, // 밴돼서 킥

  //  길드 길드전 추가
  Guild_PVP_Set_DefendHero = 302, // 휴식 하기 ( 방어 영웅 설정 / kind = 1 이면 휴식) // Info.xml InfoInfo.xml 변경 하지 마세요
	Guild_PVP_Rank = 303,
	Guild_PVP_SelectTarget = 304,
	Guild_PVP_TargetInfo = 305,
	Guild_PVP_EnemyDefendInfo = 306,
	Guild_PVP_Start = 307,
	Guild_PVP_MonsterInfo = 308,
	Guild_PVP_DefendHeroInfo = 309,
	Guild_PVP_End = 310, // 전투 종료
  Guild_PVP_Reward = 311,

	// 토벌대전
	Guild_Trial_Info = 312,
	Guild_Trial_Start = 313,
	Guild_Trial_Clear = 314,

	// 이벤트 시리얼
	Activity_Create_Code = 315,
	Inventory_Extend = 316,
	Shop_Honor = 317,

	WorldBoss_Info = 318,
	WorldBoss_Rank = 319,

	WorldBoss_Start = 320,
	WorldBoss_End = 321,

	WorldBoss_Leave = 322,
	WorldBoss_Update = 323,
  WorldBoss_CoolTime = 324,
  WorldBoss_GetReward = 325, // 월드 보스 보상 획득.

  //  아이템 추가
  Item_Stone_Compose = 326, // 부적 조합 // Info.xml InfoInfo.xml 변경 하지 마세요
	Item_Stone_Dismantle = 327,
	Item_Stone_Inlay = 328, // 부적 끼우기 // Info.xml InfoInfo.xml 변경 하지 마세요
	Item_Stone_Inven = 329,
	Item_Stone_Sell = 330,


  register_invite_info = 331,//초대 이벤트 리스트 최초꺼
  register_invite_request = 332, //초대 이벤트 닉네임 등록
  register_invite_reward = 333, //초대 이벤트 보상 수령

  shop_draw_info = 334, //상점 랜덤 물건
	shop_draw_reward = 335,//상점 랜덤 물건 구매
	shop_draw_refresh = 336,//상점 랜덤 물건 초기화

	town_capture_cancle = 337, // 굴복목록 포기.
	town_capture_freedom = 338, // 굴복 종족 해방.
	town_capture_slave = 339, // 굴복 종족 예속.
	town_capture_info = 340, // 굴복 목록 알림.
	town_capture_savepoint = 341, // 굳히기 다음레벨 포인트 동일.

	// 토벌대전
	Transcript_Room_Info = 342,
	Transcript_Room_Create = 343,
	Transcript_Room_Join = 344,
	Transcript_Battle_Start = 345,
	Transcript_Battle_Info = 346,
	Transcript_Battle_Arena_Info = 347, 
	Transcript_Battle_UserOtherInfo = 348,
	Transcript_Battle_SetDamage = 349,
	Transcript_Battle_UseSkill = 350,
	Transcript_Battle_ChangeHero= 351,
	Transcript_Battle_Move = 352,
	Transcript_Battle_Death = 353,
	Transcript_Battle_Cancel = 354,
	Transcript_Battle_SummonHero = 355,
	Transcript_Battle_UseGemSummon = 356,
	Transcript_Battle_Otherleave = 357,
	Transcript_Battle_End = 358,
	Transcript_Battle_UpdateScore = 359,
	Transcript_Battle_NextMonster = 360,
	Transcript_Battle_LeaveArena = 361,
	Transcript_Battle_Rebirth = 362,

  // 예언
  Guess_Start = 363,
  Guess_Info = 364,

	//기사단 대전
	knight_add = 365,
	knight_info = 366,
	knight_list = 367,
	knight_reward = 368,
	knight_battle_start = 369,
	knight_battle_end = 370,

	KnightDuel_Cancel = 371,

	knight_battle_history = 372,

	KnightDuel_RewardList = 373,
	knight_battle_notify = 374,

	// 흑마술사 서버.
	guild_newwar_info   = 375,
	guild_newwar_desert = 376,
	guild_newwar_reward = 377,
	guild_newwar_rank   = 378,
	guild_newwar_battle_start = 379,
	guild_newwar_battle_end = 380,
	guild_newwar_list = 381,
	guild_newwar_occupy = 382,
	guild_newwar_message = 383,


	draw_draw = 384, // 뽑기
	draw_content = 385, // 컨텐츠 없이 뽑기
	draw_list = 386, // 뽑기 리스트
	draw_reset = 387,

	invasionboss_trigger = 388,
	invasionboss_info = 389,
	invasionboss_start = 390,
	invasionboss_end = 391,
	invasionboss_rank = 392,
	invasionboss_invite = 393,
	invasionboss_reward = 394,
	invasionboss_recvInfo = 395,
	invasionboss_private_recvInfo = 396,
	invasionboss_friendboss = 397,

	
  //복권 1번
  lotto_list          = 398,
  lotto_start         = 399,
}
