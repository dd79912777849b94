/// <summary>
/// Knight duel HP-up answer, holding nothing but a single int result code.
/// </summary>
public class S2C_KnightDuel_HpUp
{
	public int result;
};
