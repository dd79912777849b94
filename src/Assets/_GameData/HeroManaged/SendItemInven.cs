/// <summary>
/// Empty request bodies for the item and stone inventories, plus the stone list reply.
/// </summary>
public class C2S_Item_Inven
{
};

public class C2S_Item_Stone_Inven
{
};

public class S2C_Item_Stone_Inven
{
	public StoneInfo[] stone_list;
};
