/// <summary>
/// Invasion boss reward answer, holding nothing but a single int result code.
/// </summary>
public class S2C_InvasionBossGetReward
{
	public int result;
};
