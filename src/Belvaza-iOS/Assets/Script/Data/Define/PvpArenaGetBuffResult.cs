/// <summary>
/// The single member, SUCCESS, is 0 and is also the type's default value.
/// </summary>
public enum PvpArenaGetBuffResult
{
	SUCCESS
}
