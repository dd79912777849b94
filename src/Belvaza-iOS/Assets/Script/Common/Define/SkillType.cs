public enum SkillType { 
  kNormalAttack,  // 일반 공격.
  kBuff, 		      // 버프.
  kDeBuff,		    // 디버프.
  kDot,           // 도트 데미지.
  kStun, 		      // 기절.
  kNotMove,       // 속박.
  kKnockBack, 	  // 뒤로 밀어내기.
  kReplay, 		    // Pc에게 스킬 시전.
  kSummon,		    // 소환수 소유.
  kHeal,	      	// 회복기 힐,
  kRush,			    // 200307.04.Add.
  kPull,          // 당기기 스킬.
  kAssure,		    // 사용자 Hp퍼센테이지 및 값에 따라 회복.
  kAutotomy, 		  // 자르기 스킬. Add. 2015/03/19 
	kAutotoPeople,	// 사람을 소모품으로 사용 kHealAttack 타입으로만 사용.

	kObsolete,		// 목숨단축, 목숨단축지점, 장비착용시 스킬로 사로짐
					// 몬 스킬 발동 시 사용 

	kHealAttack,	// 범위스킬 35번 방어구 - 갑주 - 대은 스킬[0] = 공격,[2] = 힐
					// 아이템 스킬 해당 스킬 사용 시 전체 범위 type[0],[2]

	kLowHPRecoverHp	// 마지막공격자 HP가 뭐미만 Heal
}
