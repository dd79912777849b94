/// <summary>
/// Answer on whether an invasion boss is present, as one result code.
/// </summary>
public class S2C_ReqHasInvasionBoss
{
	public int result;
};
