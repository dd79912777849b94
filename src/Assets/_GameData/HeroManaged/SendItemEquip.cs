/// <summary>
/// Bodies for equipping an item on a hero by uids, and for selling a count of an item.
/// </summary>
public class C2S_Item_Equip_Hero
{
	public int hero_uid;
	public int item_uid;
};

public class S2C_Item_Equip_Hero
{
	public int hero_uid;
	public int item_uid;
};

public class C2S_Item_Sell
{
	public int uid;
	public int count;
};

public class S2C_Item_Sell
{
	public int gold;
	public int stack_count;
};
