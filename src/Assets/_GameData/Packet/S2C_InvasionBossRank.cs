/// <summary>
/// Invasion boss ranking reply, one Bossrank per entry, empty by default.
/// </summary>
public class S2C_InvasionBossRank
{
	public Bossrank[] bossrank = new Bossrank[0];
};
