/// <summary>
/// One object built in the town (the castle, a lumber mill, ...): its uid and its row of TownObjectTable.
/// </summary>
public class TownObjectInfo
{
	public int uid;
	public int table_id;

	/// <summary>The uids of the heroes placed at the object (0 for an empty place).</summary>
	public int[] place_hero_uids;

	public TownObjectTableData tableData
	{
		get { return Table<TownObjectTableData>.GetProperty(table_id); }
	}
};
