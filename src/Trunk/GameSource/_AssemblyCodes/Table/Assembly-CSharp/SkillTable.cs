using System.Xml.Serialization;

/// <summary>
/// The skills of heroes and items, and the heroes' base attacks, by ID.
/// </summary>
[XmlRoot("SkillTable")]
public class SkillTable : Table<SkillTableData>
{
	/// <summary>The table as it was read.</summary>
	public static SkillTable Instance;

	[XmlArray("Skills"), XmlArrayItem("Skill")]
	public SkillTableData[] SkillList
	{
		get { return DataList; }
		set
		{
			DataList = value;
			Instance = this;
		}
	}

	[XmlIgnore]
	public SkillTableData[] Table
	{
		get { return DataList; }
	}
}
