using UnityEngine;

public enum TrialStartResult
{
	kChallengeStartSuccess = 0,         // 전투 시작 (영웅 3명을 임의로 선출하여 전투 시작)
	kTeamGradeLimit = 1,                // 팀레벨 제한
	kNotEnoughTimes = 2,				// 도전 횟수 부족.
	kNotEnoughHero = 3,                 // 영웅 초과됨. (6명 이상.)
	kNotEnoughtChallengePoints = 4,     // 초과 도전 횟수를 초과하였습니다.
	kInvalidChallengeID = 5,            // InValid ID.
	kNotProtion = 6,	// Not Protion Use.(완료 보상 포션이 남으면 도전 불가).
}
