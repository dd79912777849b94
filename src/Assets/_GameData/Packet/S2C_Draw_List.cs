/// <summary>
/// Draw list reply: the draw entries plus serverTime, defaulting to an empty list.
/// </summary>
public class S2C_Draw_List
{
	public DrawInfo[] drawInfo = new DrawInfo[0];
	public long serverTime;
};
