public enum TownBattleStartResult
{
	kSuccess,
	kNotEnoughPP,
	kNotFoundEnemy = 3, // 상대방 없음.
}
