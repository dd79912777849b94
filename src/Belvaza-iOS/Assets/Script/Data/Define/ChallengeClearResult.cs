/// <summary>
/// Challenge outcome codes, sent as plain ints in both ChallengeClear packet bodies.
/// </summary>
public enum ChallengeClearResult
{
	kChallengeClearSuccess = 0,
	kChallengeClearFail = 1,
}
