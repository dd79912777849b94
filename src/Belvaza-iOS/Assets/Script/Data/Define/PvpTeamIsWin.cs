/// <summary>
/// 길드전 - 승리, 패배
/// </summary>
public enum PvpTeamIsWin
{
    kWin,
    kLose,
    kDraw
}
