/// <summary>
/// Single-field message holding a count of gathered event items.
/// </summary>
public class S2C_Pvp_Arena_GetEventGatherItem
{
	public int eventGartherItemCount;
};
