/// <summary>
/// Challenge info answer holding ChallengeTimes, the only count the server returns.
/// </summary>
public class S2C_ChallengeDataInfo
{
	public int ChallengeTimes;
};
