/// <summary>
/// A row of a text table, read from its columns.
/// </summary>
public abstract class TableInfo
{
	public abstract void ReadInfo(TextDataTable table, int index);
}
