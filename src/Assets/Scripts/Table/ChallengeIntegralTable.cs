/*
 * Maps the ChallengeIntegralTable XML document onto the base table. Each ChallengeIntegral element
 * becomes one ChallengeIntegralTableData row of plain integer attributes.
 */
using System.Xml.Serialization;

[XmlRoot("ChallengeIntegralTable")]
public class ChallengeIntegralTable     : Table<ChallengeIntegralTableData>
{
	/// <summary>
	/// The serializer reads and writes rows only through this property, which forwards to the base
	/// class's DataList.
	/// </summary>
	[XmlArray("ChallengeIntegrals"), XmlArrayItem("ChallengeIntegral")]
	public ChallengeIntegralTableData[] ChallengeIntegralList
	{
		set { DataList = value; }
		get { return DataList; }
	}
}

public class ChallengeIntegralTableData : BaseProperty
{
	[XmlAttribute("Number")]
	public int Number;

	[XmlAttribute("MonsterBase")]
	public int MonsterBase;

	[XmlAttribute("BossBase")]
	public int BossBase;

	/// <summary>
	/// Six numbered brackets of TimeMin, TimeMax and TimeFactor follow. Nothing here checks that a
	/// min is below its max or that brackets do not overlap.
	/// </summary>
	[XmlAttribute("TimeMin1")]
	public int TimeMin1;

	[XmlAttribute("TimeMax1")]
	public int TimeMax1;

	[XmlAttribute("TimeFactor1")]
	public int TimeFactor1;

	[XmlAttribute("TimeMin2")]
	public int TimeMin2;

	[XmlAttribute("TimeMax2")]
	public int TimeMax2;

	[XmlAttribute("TimeFactor2")]
	public int TimeFactor2;

	[XmlAttribute("TimeMin3")]
	public int TimeMin3;

	[XmlAttribute("TimeMax3")]
	public int TimeMax3;

	[XmlAttribute("TimeFactor3")]
	public int TimeFactor3;

	[XmlAttribute("TimeMin4")]
	public int TimeMin4;

	[XmlAttribute("TimeMax4")]
	public int TimeMax4;

	[XmlAttribute("TimeFactor4")]
	public int TimeFactor4;

	[XmlAttribute("TimeMin5")]
	public int TimeMin5;

	[XmlAttribute("TimeMax5")]
	public int TimeMax5;

	[XmlAttribute("TimeFactor5")]
	public int TimeFactor5;

	[XmlAttribute("TimeMin6")]
	public int TimeMin6;

	[XmlAttribute("TimeMax6")]
	public int TimeMax6;

	[XmlAttribute("TimeFactor6")]
	public int TimeFactor6;

	/// <summary>
	/// Defaults to empty rather than null when a row has no ToolTip attribute.
	/// </summary>
	[XmlAttribute("ToolTip")]
	public string ToolTip = string.Empty;
}
