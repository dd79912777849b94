/// <summary>
/// Stone sell and compose requests by stone id with an all flag; both replies extend the stone-list
/// reply, adding gold or gems.
/// </summary>
public class C2S_Item_Stone_Sell
{
	public int stone_id;
	public bool be_all;
};

public class S2C_Item_Stone_Sell : S2C_Item_Stone_Inven
{
	public int gold;
};

public class C2S_Item_Stone_Compose
{
	public int stone_id;
	public bool be_all;
};

public class S2C_Item_Stone_Compose : S2C_Item_Stone_Inven
{
	public int gem;
};
