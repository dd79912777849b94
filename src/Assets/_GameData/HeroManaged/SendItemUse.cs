public class C2S_Item_GetGift
{
	public int uid;
	public bool multi;
	public int selectIndex;
};

public class C2S_Item_Consume_Use
{
	public int uid;
};
