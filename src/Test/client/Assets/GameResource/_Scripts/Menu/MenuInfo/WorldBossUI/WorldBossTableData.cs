/// <summary>
/// A world boss: what fighting it earns, and what killing it earns.
/// </summary>
public class WorldBossTableData : BaseProperty
{
	public int[] RewardItems = new int[0];
	public int[] RewardNums = new int[0];
	public int[] KillRewardItems = new int[0];
	public int[] KillRewardNums = new int[0];
}
