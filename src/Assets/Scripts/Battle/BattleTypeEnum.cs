/// <summary>
/// The kind of battle that BattleManager is running.
/// </summary>
public enum BattleTypeEnum
{
	kBattleTypeNone = 0,
	kAdvQuest,
	kBattleChallenge,
	kBatttleTrial,
	kGuildQuest,
	kGuildPvp,
	kPvpArena,
	kPvpTeam,
	kTownBattle,
	kWorldBoss,
	kAttributeBattle,
}
