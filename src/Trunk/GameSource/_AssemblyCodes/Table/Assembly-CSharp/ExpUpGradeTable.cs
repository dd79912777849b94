/*
 * Maps the XML enchant table onto Table<ExpUpGradeTableData>. Setting ExpUpGradeList replaces the
 * shared rows through DataList, and GetPropertyFromLevel finds a row by its Level column rather
 * than by its position.
 */
using System.Xml.Serialization;

/// <summary>
/// A hero's enchant steps: row n is the step to enchant n (DataList is indexed by the enchant).
/// </summary>
[XmlRoot("ExpUpGradeTable")]
public class ExpUpGradeTable : Table<ExpUpGradeTableData>
{
	[XmlArray("ExpUpGrades"), XmlArrayItem("ExpUpGrade")]
	public ExpUpGradeTableData[] ExpUpGradeList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	public static ExpUpGradeTableData GetPropertyFromLevel(int level)
	{
		// Searches for the first row whose Level matches. Unlike Table.GetProperty, it logs
		// nothing and simply returns null when no row matches.
		return m_table.Find(rhs => rhs.Level == level);
	}
}

/// <summary>
/// Each column is read from an XML attribute. An attribute missing from a row leaves its field at
/// 0, since XmlSerializer only sets what it finds.
/// </summary>
public class ExpUpGradeTableData : BaseProperty
{
	[XmlAttribute("Level")]
	public int Level;
	[XmlAttribute("NeedExp")]
	public int NeedExp;
	[XmlAttribute("ProvideExp")]
	public int ProvideExp;
	[XmlAttribute("NeedJewel")]
	public int NeedJewel;
	[XmlAttribute("NeedGold")]
	public int NeedGold;
	[XmlAttribute("NeedItemID")]
	public int NeedItemID;
	[XmlAttribute("NeedItemNum")]
	public int NeedItemNum;
	[XmlAttribute("ReturnNum")]
	public int ReturnNum;
	[XmlAttribute("TotalGold")]
	public int TotalGold;
	[XmlAttribute("TotalWhite")]
	public int TotalWhite;
	[XmlAttribute("TotalGrag")]
	public int TotalGrag;
	[XmlAttribute("TotalGreen")]
	public int TotalGreen;
	[XmlAttribute("TotalViolet")]
	public int TotalViolet;
	[XmlAttribute("TotalOrange")]
	public int TotalOrange;
	[XmlAttribute("TotalRed")]
	public int TotalRed;
	[XmlAttribute("TotalBlack")]
	public int TotalBlack;
}
