/// <summary>
/// Draw request: the draw id and whether the many-draw option is used.
/// </summary>
public class C2S_Draw_Draw
{
	public int id;
	public bool isMany;
};
