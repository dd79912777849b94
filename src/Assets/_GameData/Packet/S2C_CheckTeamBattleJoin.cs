/// <summary>
/// Team battle join check answer, shaped like the arena's: result and limitLevel.
/// </summary>
public class S2C_CheckTeamBattleJoin
{
	public int result;
	public int limitLevel;
};
