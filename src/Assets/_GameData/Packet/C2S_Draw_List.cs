/// <summary>
/// Asks for the draw list; the body has no fields to fill.
/// </summary>
public class C2S_Draw_List
{
};
