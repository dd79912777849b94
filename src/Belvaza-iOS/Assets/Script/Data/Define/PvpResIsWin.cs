/// <summary>
/// kWin is 0, kLose 1 and kDraw 2, so unset values read as kWin.
/// </summary>
public enum PvpResIsWin
{
	kWin,
	kLose,
	kDraw
}
