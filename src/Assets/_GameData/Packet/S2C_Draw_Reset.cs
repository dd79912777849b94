/// <summary>
/// Draw reset answer, holding nothing but the result code of the reset.
/// </summary>
public class S2C_Draw_Reset
{
	public int result;
};
