public enum TownDailyBattleStartResult
{
	kSuccess,
	kNotEnoughPP,
	kAreayTownBattlePlaying = 3, // 다른 전투 진행중.
}
