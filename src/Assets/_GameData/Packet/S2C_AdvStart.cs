/// <summary>
/// Adventure start answer: a result code and the shardDropCount for the run.
/// </summary>
public class S2C_AdvStart
{
	public int result;
	public int shardDropCount;
};
