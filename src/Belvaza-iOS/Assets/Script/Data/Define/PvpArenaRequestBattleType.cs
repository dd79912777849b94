/// <summary>
/// 결투장 - 요청 배틀 타입
/// </summary>
public enum PvpArenaRequestBattleType
{
    NONE = -1,
    TEAM,
    ARENA
}
