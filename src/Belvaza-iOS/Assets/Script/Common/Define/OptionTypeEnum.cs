using UnityEngine;

/// <summary>
/// 옵션 스탯 종류 코드.
/// </summary>
public enum OptionTypeEnum
{
	kNONE_OPTION             = 0, 

	kATTACK_PLUS             = 1,		// 공격력
	kATTACK_RATE             = 2,		// 공격력
	kDEFENCE_PLUS            = 3,		// 방어력
	kDEFENCE_RATE            = 4,		// 방어력
	kDAMAGE_PLUS             = 5,		// 일반공격 데미지
	kDAMAGE_RATE             = 6,		// 일반공격 데미지
	kGET_DAMAGE_PLUS         = 7,		// 일반공격 받는 데미지.
	kGET_DAMAGE_RATE         = 8,		// 일반공격 받는 데미지.
	kMAX_HP_PLUS             = 9,
	kMAX_HP_RATE             = 10,
	kACCURACY_PLUS           = 11, 		// 명중률
	kEVASION_PLUS            = 12, 		// 회피율
	kCRITICAL_PLUS           = 13,
	kCRITICAL_DAMAGE_PLUS    = 14,
	kRUN_SPEED_RATE 	     = 15, 		// 이동속도 올리기
	kATTACK_SPEED_RATE   	 = 16,		// 공격 속도
	kUNBEATABLE    		   		 = 17,		// 무적
	kMEZ_IMMUNE   		   		 = 18,		// Mez계열(kSTUN, kNOTMOVE, kKNOCKBACK) 면역
	kSTUN      				 = 19,		// 기절
	kNOTMOVE      		   	 = 20,		// 속박 NotMoveOn
	kKNOCKBACK 	        	 = 21,		// 뒤로 밀어내기 knockBackDist knockBackSpd
	kSUMMON    					 = 22,		// 사용시 소환 object : [0] = 소환수 16:공격적 / 17:수동적 [1]= 레벨 [2]=갯수
	kRUSH      			   	 = 23,		// 사용시 스킬 시전자 진행방향으로 [0]x, [1]y, [2]z 이동. 속도는 [3]이미터 포지션에서 생성되는 좌표로, [4]까지 도달시 이동 끝
	kASSURE    					 = 24,		// 사용자의 Hp퍼센테이지 및 값에 따라 회복. [0]퍼센테이지 회복 [1]값회복
	kPull    			    	 = 25,
	kNOTATTACK            = 26,		// 공격 불능

  kADD_DAMAGE            = 27,  // 추가 데미지

  kEXP_RATE              = 28, // 획득 경험치 비율.
  kMONEY_RATE            = 29, // 획득 머니 비율.
  kSKILL_COOLTIME_RATE   = 30, // 스킬 쿨타임 비율.
  kWAIT_RECOVERY_PLUS    = 31, // 대기시간 회복량.
  kWAIT_COOLTIME_RATE    = 32, // 대기시간 쿨타임 비율.
  kUP_RATE_PLUS	 		     = 33, // 승급 확률 상승량.
  kUP_MONEY_RATE 		     = 34, // 승급 금액 비율.
  kITEM_GIVE_TIME_RATE 	 = 35, // 영웅 보물상자 지급 시간.

  kFIRE  = 36, // 타격 대미지 속성별로 추가
  kWATER = 37, // 타격 대미지 속성별로 추가
  kTREE  = 38, // 타격 대미지 속성별로 추가
  kLIGHT = 39, // 타격 대미지 속성별로 추가
  kDARK  = 40, // 타격 대미지 속성별로 추가
  
  kPLUNDER_SPEED        = 41,  // 약탈 속도 증가
  kINVENTORY            = 42,  // 가방 한도 증가
  kSHIELD               = 43,  // 보호막
  kNOT_FIGHT            = 44,  // 약탈 당하지 않음
  kHERO_FRAGMENT        = 45,  // 확정강제
  kEXP_PLUS             = 46,  // 경험치 획득
  kEXP_ADD              = 47,  // 획득 경험치에 추가
  kKEY_ADD              = 48,  // 발굴 열쇠에 추가
  kGIFT_Acquire         = 49,  // 뽑기제 보상 획득
  kGIFT_Time            = 50,  // 시간만큼 지급
  kWeek_Acquire         = 51,  // 보상획득 주단위

  kHP_RATE_ATK          = 52,  // 조건에 따라 공격력 상승
  kHP_RATE_DEFENCE      = 53,  // 조건에 따라 방어력 상승
  kHP_RATE_ATK_SPPED    = 54,  // 조건에 따라 공속력 상승
  kHP_RATE_EVASION      = 55,  // 조건에 따라 회피력 상승
  kHP_RATE_CRITICAL     = 56,  // 조건에 따라 밸런스 상승

	kCOUNTERATTACK        = 57,	 // 반격 pp_temp_counterAttack [0]민간 시간, [1]헐크 시간, [2]프레데터 시간,  발동 확률(만분율)
	kAutotomy     		  = 58,	 // 자르기
	kSUCK_BLOOD     	  = 59,	 // 영웅 피 빨아먹기 (무조건 HealAttake 다음에 위치해야한다) pp_temp_dam1 = 1 = 침식용 몬스터 이외 소환수 // pp_temp_dam1 = 2 = 소환수 대상 도트 데미지
	kTaunt			      = 60,	 // 타겟팅 방식 1순위 강제
	kObsolete			  = 61,	 // 목숨단축, 목숨단축지점, 장비착용시 스킬로 사로짐
							 // 몬 스킬 발동 시 사용 
	kLowHPRecoverHp		  = 62,	 // 마지막공격자 HP가 뭐미만 Heal
}
