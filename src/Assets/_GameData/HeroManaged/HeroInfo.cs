/// <summary>
/// A hero of the player's, as the server sends it, with the items it wears.
/// </summary>
public class HeroInfo : HeroGrowthInfo
{
	public int uid;
	public int weapon_id;
	public int armor_id;
	public int accessory_id;
	public int attribute_id;

	/// <summary>
	/// The item set that the worn items complete, worked out on the client.
	/// </summary>
	public int SetItemID;

	public int exp;

	int _heroTableID;
	HeroTableData _heroTableData;

	public int hero_table_id
	{
		get { return _heroTableID; }
		set
		{
			_heroTableID = value;
			_heroTableData = HeroTable.GetProperty(value);
		}
	}

	public HeroTableData tableData
	{
		get { return _heroTableData; }
	}

	/// <summary>
	/// The level's row: the exp the hero needs to reach the next level.
	/// </summary>
	public LevelTableData _nextLevelData
	{
		get { return LevelTable.GetPropertyFromLevel(level); }
	}
}
