/// <summary>
/// A loading tip.
/// </summary>
public class TipStringTableData : TableInfo
{
	public int ID;
	public string Text = "";

	/// <summary>
	/// An absent or non-numeric ID reads as 0, and an absent Text as an empty string.
	/// </summary>
	public override void ReadInfo(TextDataTable table, int index)
	{
		ID = table.GetInt(index, "ID");
		Text = table.GetString(index, "Text");
	}
}
