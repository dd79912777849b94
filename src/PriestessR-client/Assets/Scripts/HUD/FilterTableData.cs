/// <summary>
/// A row holding one filter string, read from its FilterStr column.
/// </summary>
public class FilterTableData : TableInfo
{
	public string FilterStr;

	public override void ReadInfo(TextDataTable table, int index)
	{
		FilterStr = table.GetString(index, "FilterStr");
	}
}
