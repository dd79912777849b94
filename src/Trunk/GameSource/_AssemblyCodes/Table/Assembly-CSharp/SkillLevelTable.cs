using System.Xml.Serialization;

/// <summary>
/// For each skill (by its SkillTable ID): the hero level that it needs, and the hearts that it gives back.
/// </summary>
[XmlRoot("SkillLevelTable")]
public class SkillLevelTable : Table<SkillLevelTableData>
{
	[XmlArray("SkillLevels"), XmlArrayItem("SkillLevel")]
	public SkillLevelTableData[] SkillLevelList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class SkillLevelTableData : BaseProperty
{
	[XmlAttribute("GradeLevelLimit")]
	public int GradeLevelLimit;
	[XmlAttribute("GetHeart")]
	public int GetHeart;
}
