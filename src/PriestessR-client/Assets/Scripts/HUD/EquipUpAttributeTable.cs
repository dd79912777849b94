/*
 * Maps the XML's EquipUpAttributes list onto the base table's DataList. It also maps each row's
 * nine numbered attributes onto three parallel arrays, so code can loop over the options by index
 * 0 to 2.
 */
using System.Xml.Serialization;

/// <summary>
/// What each enchant level adds to an item's options, found by the level as its ID.
/// </summary>
[XmlRoot("EquipUpAttributeTable")]
public class EquipUpAttributeTable : Table<EquipUpAttributeTableData>
{
	/// <summary>
	/// The getter and setter go straight to DataList, so deserializing replaces the base table's
	/// rows.
	/// </summary>
	[XmlArray("EquipUpAttributes"), XmlArrayItem("EquipUpAttribute")]
	public EquipUpAttributeTableData[] EquipUpAttributeList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

/// <summary>
/// Index i of every array holds option i+1: OptionType_2, OptionRate_2 and OptionPlus_2 all live at
/// index 1.
/// </summary>
public class EquipUpAttributeTableData : BaseProperty
{
	/// <summary>
	/// The serializer ignores these arrays and fills them only through the properties below, so the
	/// arrays must keep length 3.
	/// </summary>
	[XmlIgnore]
	public OptionTypeEnum[] eOptionType = new OptionTypeEnum[3];
	[XmlIgnore]
	public int[] nOptionRate = new int[3];
	[XmlIgnore]
	public int[] nOptionPlus = new int[3];

	[XmlAttribute("OptionType_1")]
	public OptionTypeEnum OptionType_1 { get { return eOptionType[0]; } set { eOptionType[0] = value; } }
	[XmlAttribute("OptionType_2")]
	public OptionTypeEnum OptionType_2 { get { return eOptionType[1]; } set { eOptionType[1] = value; } }
	[XmlAttribute("OptionType_3")]
	public OptionTypeEnum OptionType_3 { get { return eOptionType[2]; } set { eOptionType[2] = value; } }
	[XmlAttribute("OptionRate_1")]
	public int OptionRate_1 { get { return nOptionRate[0]; } set { nOptionRate[0] = value; } }
	[XmlAttribute("OptionRate_2")]
	public int OptionRate_2 { get { return nOptionRate[1]; } set { nOptionRate[1] = value; } }
	[XmlAttribute("OptionRate_3")]
	public int OptionRate_3 { get { return nOptionRate[2]; } set { nOptionRate[2] = value; } }
	[XmlAttribute("OptionPlus_1")]
	public int OptionPlus_1 { get { return nOptionPlus[0]; } set { nOptionPlus[0] = value; } }
	[XmlAttribute("OptionPlus_2")]
	public int OptionPlus_2 { get { return nOptionPlus[1]; } set { nOptionPlus[1] = value; } }
	[XmlAttribute("OptionPlus_3")]
	public int OptionPlus_3 { get { return nOptionPlus[2]; } set { nOptionPlus[2] = value; } }
}
