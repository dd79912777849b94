/// <summary>
/// Challenge clear answer: a ChallengeClearResult value as int, 0 success, 1 fail.
/// </summary>
public class S2C_ChallengeClear
{
	public int ChallengeClearResult;
};
