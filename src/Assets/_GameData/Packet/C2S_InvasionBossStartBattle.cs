/// <summary>
/// Starts an invasion boss battle, naming bossid plus the boss_userid and seq pair.
/// </summary>
public class C2S_InvasionBossStartBattle
{
	public int bossid;
	public int seq;
	public string boss_userid;
};
