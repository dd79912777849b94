/*
 * Inventory data shapes: a full item list with its count, and a change batch split into added,
 * modified and deleted items.
 */
using UnityEngine;

public class S2C_Item_Inven
{
	public int 		item_inven_count;
	public ItemInfo[] item;
};

public class S2C_Item_Changed
{
	public ItemInfo[] addItems;
	public ItemInfo[] modifyItems;
	public DelItem[] delItems;
};

public class DelItem
{
	public int uid;
	public int count;
}

public class CItemInvenData
{
	public int 		item_inven_count;
	public System.Collections.Generic.List<ItemInfo> item;
};
