/// <summary>
/// Invasion boss battle start answer, holding nothing but a single int result.
/// </summary>
public class S2C_InvasionBossStartBattle
{
	public int result;
};
