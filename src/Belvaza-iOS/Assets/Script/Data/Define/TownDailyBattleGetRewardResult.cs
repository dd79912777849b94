public enum TownDailyBattleGetRewardResult
{
	kSuccess_Harf_Reward = 0,		// 성공.
	kSuccess_AllClear_Reward = 1,	// 성공.
	kAlreadyGetReward = 2,			// 이미 보상 받음.
}
