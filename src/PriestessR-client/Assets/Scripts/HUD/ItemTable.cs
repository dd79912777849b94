using System;

/// <summary>
/// 아이템 
/// </summary>
public class ItemTable : InfoTable
{
	public static ItemTable Instance;
	
	public ItemTableData[] Table
	{ 
		get
		{
			// Valid only because CreateInfoContainer builds an ItemTableData array.
			return (ItemTableData[])_infos; 
		}
	}

	public override void Awake()
	{
		Instance = this;
        InfoFileName = "ItemTable";
		base.Awake();
	}

	public override TableInfo[] CreateInfoContainer(int size)
	{
		return new ItemTableData[size];
	}

	public override TableInfo CreateInfoInstance()
	{
		return new ItemTableData();
	}

	/// <summary>
	/// Get the property from the table with id.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static ItemTableData GetProperty(int id)
	{
        // Returns the first row with a matching ID, or null on a miss. It throws while Instance is
        // unset.
        ItemTableData ret = Array.Find(Instance.Table, (ItemTableData rsh) => { return rsh.ID == id; });
		return ret;
	}

	/// <summary>
	/// Get the property from the table with name.
	/// </summary>
	/// <param name="spriteName">Name.</param>
	public static ItemTableData GetPropertyFromName(string spriteName)
	{
		// The match is ordinal and case-sensitive. The first hit wins, and a miss gives null.
		ItemTableData ret = Array.Find(Instance.Table, (ItemTableData rsh) => { return rsh.Name == spriteName; });
		return ret;
	}

}
