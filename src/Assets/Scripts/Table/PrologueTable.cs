/*
 * Maps the prologue table's XML onto rows, each an action type with its text, position and two
 * timings; the list property reads and writes the base table's data list.
 */
using System.Xml.Serialization;

/// <summary>
/// The prologue's plot, played step by step while the game downloads.
/// </summary>
[XmlRoot("PrologueTable")]
public class PrologueTable : Table<PrologueTableData>
{
	[XmlArray("Prologues"), XmlArrayItem("Prologue")]
	public PrologueTableData[] PrologueList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class PrologueTableData : BaseProperty
{
	[XmlAttribute("ActionType")]
	public PrologueActionTypeEnum ActionType;
	[XmlAttribute("Text")]
	public string Text = string.Empty;
	[XmlAttribute("Position")]
	public int Position;
	[XmlAttribute("NextPlayTime")]
	public float NextPlayTime;
	[XmlAttribute("DurationTime")]
	public float DurationTime;
}
