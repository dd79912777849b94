/// <summary>
/// The five keys are numbered 0 to 4 in declaration order, starting with OpenedMode.
/// </summary>
public enum eGameBase
{
	OpenedMode,
	MarkOpenMode,
	GameMode,
	Heart,
	LatestHeartTime,
}
