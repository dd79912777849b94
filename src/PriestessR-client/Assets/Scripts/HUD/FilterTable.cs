/// <summary>
/// A text table of words that a name may not hold: one FilterStr a row.
/// </summary>
public abstract class FilterTable : InfoTable
{
	public FilterTableData[] Table
	{
		get
		{
			return (FilterTableData[])_infos;
		}
	}

	/// <summary>
	/// Table casts _infos to FilterTableData[], so the container must be of that type.
	/// </summary>
	public override TableInfo[] CreateInfoContainer(int size)
	{
		return new FilterTableData[size];
	}

	public override TableInfo CreateInfoInstance()
	{
		return new FilterTableData();
	}
}
