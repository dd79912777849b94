/// <summary>
/// 몬스터
/// </summary>
public class MonsterTableData : TableInfo
{
	public int ID;
	public string Name = "";
	public string DataCode = "";
	public int HP;
	public int Attack;
	public string IconID = "";

	/// <summary>
	/// Fills each field from the same-named column of row index; a missing column gives an empty
	/// string, or 0 for the numeric fields.
	/// </summary>
	public override void ReadInfo(TextDataTable table, int index)
	{
		ID = table.GetInt(index, "ID");
		Name = table.GetString(index, "Name");
		DataCode = table.GetString(index, "DataCode");
		HP = table.GetInt(index, "HP");
		Attack = table.GetInt(index, "Attack");
		IconID = table.GetString(index, "IconID");
	}
}
