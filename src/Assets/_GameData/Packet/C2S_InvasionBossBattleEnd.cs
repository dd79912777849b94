/// <summary>
/// Battle-end report for an invasion boss: bossid, seq, boss_userid and the damage dealt.
/// </summary>
public class C2S_InvasionBossBattleEnd
{
	public int bossid;
	public int seq;
	public string boss_userid;
	public int damage;
};
