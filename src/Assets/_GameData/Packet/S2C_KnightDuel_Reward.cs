/// <summary>
/// Knight duel reward answer, holding nothing but a single int result code.
/// </summary>
public class S2C_KnightDuel_Reward
{
	public int result;
};
