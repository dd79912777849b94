/// <summary>
/// 길드전 - 요청 배틀 타입
/// </summary>
public enum PvpTeamRequestBattleType
{
    NONE = -1,
    TEAM,
    ARENA
}
