public class S2C_CheckTownBattleJoin
{
	public int result;
	public int limitLevel;
};
