/// <summary>
/// Requests to open a gift item and to use a consumable on a hero; the use reply returns stack
/// count, level and exp.
/// </summary>
public class C2S_Item_GetGift
{
	public int uid;
	public bool multi;
	public int selectIndex;
};

public class C2S_Item_Consume_Use
{
	public int uid;
	public bool all;
	public int hero_uid;
};

public class S2C_Item_Consume_Use
{
	public int uid;
	public int stack_count;
	public int hero_uid;
	public int level;
	public int exp;
};
