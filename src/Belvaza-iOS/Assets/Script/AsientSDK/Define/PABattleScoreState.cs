/// <summary>
/// NONE, KILL, ASSIST and DIE take the values 0 to 3 in declaration order.
/// </summary>
public enum PABattleScoreState
{
	NONE,
	KILL,
	ASSIST,
	DIE
}
