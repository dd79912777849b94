/// <summary>
/// One object built in the town (the castle, a lumber mill, ...): its uid and its row of TownObjectTable.
/// </summary>
public class TownObjectInfo
{
	public int uid;
	public int table_id;

	public TownObjectTableData tableData
	{
		get { return Table<TownObjectTableData>.GetProperty(table_id); }
	}
};
