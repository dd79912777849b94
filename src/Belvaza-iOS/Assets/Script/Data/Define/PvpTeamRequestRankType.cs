/// <summary>
/// 길드전 - 요청 랭크 타입
/// </summary>
public enum PvpTeamRequestRankType
{
	NONE = -1,
    ALL,
    GROUP
}
