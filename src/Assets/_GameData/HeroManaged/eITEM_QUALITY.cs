/// <summary>
/// An item's quality, S to D.
/// </summary>
public enum eITEM_QUALITY
{
	Quality1 = 1,
	Quality2,
	Quality3,
	Quality4,
	Quality5,
}
