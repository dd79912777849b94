public class S2C_Draw_Draw
{
	public int result;
	/// <summary>
	/// Defaults to an empty array rather than null.
	/// </summary>
	public BoxInfo[] boxInfo = new BoxInfo[0];	// what came
};
