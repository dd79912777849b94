/// <summary>
/// NONE is -1, so the default zero value is ALL rather than NONE.
/// </summary>
public enum PvpArenaRequestRankType
{
    NONE = -1,
    ALL,
    GROUP
}
