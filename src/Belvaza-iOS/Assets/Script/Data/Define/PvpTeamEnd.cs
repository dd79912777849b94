/// <summary>
/// The three end codes are kSuccess at 0, kInvalidSession at 1 and kAbusing at 2.
/// </summary>
public enum PvpTeamEnd
{
	kSuccess, 
	kInvalidSession,
	kAbusing,
}
