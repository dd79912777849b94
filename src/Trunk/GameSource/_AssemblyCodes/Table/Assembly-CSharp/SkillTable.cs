using System.Xml.Serialization;

/// <summary>
/// The skills of heroes and items, and the heroes' base attacks, by ID.
/// </summary>
[XmlRoot("SkillTable")]
public class SkillTable : Table<SkillTableData>
{
	[XmlArray("Skills"), XmlArrayItem("Skill")]
	public SkillTableData[] SkillList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}
