/// <summary>
/// Request to reset the draw with this id.
/// </summary>
public class C2S_Draw_Reset
{
	public int id;
};
