/// <summary>
/// Invasion boss list reply, with killAllCount and remainTime alongside the entries.
/// </summary>
public class S2C_InvasionBossInfo
{
	public InvasionBossInfo[] bossinfo = new InvasionBossInfo[0];
	public int killAllCount;
	public int remainTime;
};
