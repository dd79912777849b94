/// <summary>
/// A stone stack by id and count; tableData looks up ItemTable again on every read.
/// </summary>
public class StoneInfo
{
	public int stone_id;
	public int count;

	public ItemTableData tableData
	{
		get { return ItemTable.GetProperty(stone_id); }
	}
}
