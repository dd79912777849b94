/// <summary>
/// Reward claim for the invasion boss keyed by boss_userid and seq.
/// </summary>
public class C2S_InvasionBossGetReward
{
	public string boss_userid;
	public int seq;
};
