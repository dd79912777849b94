using System.Xml.Serialization;

/// <summary>
/// What each awaken level adds to a hero: a rate on all stats and plain attack, defence and HP, and the enchant cap.
/// </summary>
[XmlRoot("HeroAwakenTable")]
public class HeroAwakenTable : Table<HeroAwakenTableData>
{
	[XmlArray("HeroAwakens"), XmlArrayItem("HeroAwaken")]
	public HeroAwakenTableData[] HeroAwakenList
	{
		set { DataList = value; }
		get { return DataList; }
	}

	/// <summary>
	/// Searches the AwakeLevel field, not the row ID. It returns null when no row has that level.
	/// </summary>
	public static HeroAwakenTableData GetPropertyFromAwakeLevel(int awakeLevel)
	{
		return m_table.Find(rhs => rhs.AwakeLevel == awakeLevel);
	}
}

public class HeroAwakenTableData : BaseProperty
{
	[XmlAttribute("AwakeLevel")]
	public int AwakeLevel;

	/// <summary>
	/// Rate (per ten thousand) on attack, defence and HP.
	/// </summary>
	[XmlAttribute("AttAmount")]
	public int AttAmount;

	/// <summary>
	/// These are flat amounts added to attack, defence and HP, beside the AttAmount rate.
	/// </summary>
	[XmlAttribute("AttAmountA")]
	public int AttAmountA;

	[XmlAttribute("AttAmountD")]
	public int AttAmountD;

	[XmlAttribute("AttAmountH")]
	public int AttAmountH;

	[XmlAttribute("MaxUpgrade")]
	public int MaxUpgrade;

	/// <summary>
	/// The frame sprite of a hero card at this awaken level.
	/// </summary>
	[XmlAttribute("GradeFrameID")]
	public string GradeFrameID = string.Empty;
}
