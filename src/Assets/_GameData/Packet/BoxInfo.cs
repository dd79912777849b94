/// <summary>
/// The field names are the packet's keys, so keep them when renaming.
/// </summary>
public class BoxInfo
{
	public int type;		// 0 a hero, 1 an item
	public int itemId;
	public int itemNum;
	public int itemCount;	// in a box: how many are left
};
