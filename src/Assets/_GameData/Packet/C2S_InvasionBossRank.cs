/// <summary>
/// Ranking request for the invasion boss identified by boss_userid and seq.
/// </summary>
public class C2S_InvasionBossRank
{
	public string boss_userid;
	public int seq;
};
