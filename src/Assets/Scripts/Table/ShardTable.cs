using System.Xml.Serialization;

// The shard exchange of each area (eight areas, then their demon sides, in ShardUI.ShardState's order):
// what a monster and the boss cost in the area's shards, and how many of each can be got.
[XmlRootAttribute("ShardTable")]
public class ShardTable : Table<ShardTableData>
{
	[XmlArrayAttribute("Shards")]
	[XmlArrayItem("Shard")]
	public ShardTableData[] ShardList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class ShardTableData : BaseProperty
{
	[XmlAttribute("MonsterGetCount")]
	public int MonsterGetCount;
	[XmlAttribute("BossGetCount")]
	public int BossGetCount;
	[XmlAttribute("MonsterShardCount")]
	public int MonsterShardCount;
	[XmlAttribute("BossShardCount")]
	public int BossShardCount;
	[XmlAttribute("BossID")]
	public int BossID;
	[XmlAttribute("ShardIcon")]
	public string ShardIcon;
	[XmlAttribute("MonsterIcon")]
	public string MonsterIcon;
	[XmlAttribute("ToolTip")]
	public string ToolTip;
}
