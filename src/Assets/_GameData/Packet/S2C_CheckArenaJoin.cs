/// <summary>
/// Arena join check answer: result code, plus limitLevel, the level bound involved.
/// </summary>
public class S2C_CheckArenaJoin
{
	public int result;
	public int limitLevel;
};
