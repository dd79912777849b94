/// <summary>
/// One invasion boss entry: boss_userid and seq identify it, followed by its state counters.
/// </summary>
public class InvasionBossInfo
{
	public string boss_userid;
	public int seq;
	public int bossid;
	public int bossHP;
	public int count;
	public string disCover;
	public int firendCount;
	public int noFirendCount;
	public int remainingTime;
};
