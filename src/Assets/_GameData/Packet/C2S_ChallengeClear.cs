/// <summary>
/// Challenge clear report: a ChallengeClearResult value as an int, plus integral.
/// </summary>
public class C2S_ChallengeClear
{
	public int ChallengeClearResult;
	public int integral;
};
