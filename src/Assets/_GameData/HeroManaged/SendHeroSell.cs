/// <summary>
/// Sell request listing hero uids, each wrapped in Sell_Hero_Info; the reply returns gold.
/// </summary>
public class Sell_Hero_Info
{
	public int sell_uid;
};

public class C2S_Hero_Sell
{
	public Sell_Hero_Info[] sell_list;
};

public class S2C_Hero_Sell
{
	public int gold;
};
