using System.Xml.Serialization;

// The attribute battles, one a day of the week: each is a quest (its ID), with the keys it costs.
[XmlRoot("AttributeDungeonTable")]
public class AttributeDungeonTable : Table<AttributeDungeonTableData>
{
	/// <summary>
	/// These element names must match those in the table's XML file.
	/// </summary>
	[XmlArray("AttributeDungeons"), XmlArrayItem("AttributeDungeon")]
	public AttributeDungeonTableData[] AttributeDungeonList
	{
		set { DataList = value; }
		get { return DataList; }
	}

	/// <summary>The attribute battle of that day of the week (0: Sunday), or null.</summary>
	public static AttributeDungeonTableData GetFromDay(int day)
	{
		// Returns the first row of that day; a later row with the same day is never returned.
		return m_table.Find(rhs => rhs.Day == day);
	}
}

public class AttributeDungeonTableData : BaseProperty
{
	public string Name { get { return name; } }

	[XmlAttribute("Day")]
	public int Day;

	[XmlAttribute("NeedItemNum")]
	public int NeedItemNum;
}
