/*
 * Binds TownModes/TownMode XML elements into the inherited DataList as TownModeTableData rows.
 * Each row is a flat record of int attributes: two GetItemID/GetItemCount pairs, two
 * PeteLev/PeteID pairs, twenty fixed PlaceObjID slots, a DropObj array and a Tooltip string. An
 * attribute missing from an element leaves its field at 0, null or the empty-string default.
 */
using System.Xml.Serialization;

[XmlRoot("TownModeTable")]
public class TownModeTable : Table<TownModeTableData>
{
    [XmlArray("TownModes")]
    [XmlArrayItem("TownMode")]
    public TownModeTableData[] TownModeList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}

public class TownModeTableData : BaseProperty
{
	[XmlAttribute("TownPlaceID")]
	public int TownPlaceID;
    [XmlAttribute("ModeLev")]
    public int ModeLev;
	[XmlAttribute("ModeTime")]
	public int ModeTime;
	[XmlAttribute("SuccessRate")]
	public int SuccessRate;
	[XmlAttribute("PetExp")]
	public int PetExp;
	[XmlAttribute("Heart")]
	public int Heart;
	/// <summary>
	/// Item ID and count attributes come in pairs that share the _1 or _2 suffix.
	/// </summary>
	[XmlAttribute("GetItemID_1")]
	public int GetItemID_1;
	[XmlAttribute("GetItemCount_1")]
	public int GetItemCount_1;
    [XmlAttribute("GetItemID_2")]
    public int GetItemID_2;
    [XmlAttribute("GetItemCount_2")]
    public int GetItemCount_2;
    [XmlAttribute("PeteLev_1")]
    public int PeteLev_1;
    [XmlAttribute("PeteID_1")]
    public int PeteID_1;
    [XmlAttribute("PeteLev_2")]
    public int PeteLev_2;
    [XmlAttribute("PeteID_2")]
    public int PeteID_2;
    [XmlAttribute("DropPet")]
	public int DropPet;
	/// <summary>
	/// Bound directly as an int array, so XmlSerializer reads this attribute as a
	/// whitespace-separated list such as "5 7 9", unlike the comma-separated strings split by hand
	/// elsewhere. It stays null when the attribute is absent.
	/// </summary>
	[XmlAttribute("DropObj")]
	public int[] DropObj;
	/// <summary>
	/// Twenty separately named attributes rather than one array, so adding a slot takes both a new
	/// field and its attribute name.
	/// </summary>
	[XmlAttribute("PlaceObjID_1")]
	public int PlaceObjID_1;
	[XmlAttribute("PlaceObjID_2")]
	public int PlaceObjID_2;
	[XmlAttribute("PlaceObjID_3")]
	public int PlaceObjID_3;
	[XmlAttribute("PlaceObjID_4")]
	public int PlaceObjID_4;
	[XmlAttribute("PlaceObjID_5")]
	public int PlaceObjID_5;
	[XmlAttribute("PlaceObjID_6")]
	public int PlaceObjID_6;
	[XmlAttribute("PlaceObjID_7")]
	public int PlaceObjID_7;
	[XmlAttribute("PlaceObjID_8")]
	public int PlaceObjID_8;
	[XmlAttribute("PlaceObjID_9")]
	public int PlaceObjID_9;
	[XmlAttribute("PlaceObjID_10")]
	public int PlaceObjID_10;
	[XmlAttribute("PlaceObjID_11")]
	public int PlaceObjID_11;
	[XmlAttribute("PlaceObjID_12")]
	public int PlaceObjID_12;
	[XmlAttribute("PlaceObjID_13")]
	public int PlaceObjID_13;
	[XmlAttribute("PlaceObjID_14")]
	public int PlaceObjID_14;
	[XmlAttribute("PlaceObjID_15")]
	public int PlaceObjID_15;
	[XmlAttribute("PlaceObjID_16")]
	public int PlaceObjID_16;
	[XmlAttribute("PlaceObjID_17")]
	public int PlaceObjID_17;
	[XmlAttribute("PlaceObjID_18")]
	public int PlaceObjID_18;
	[XmlAttribute("PlaceObjID_19")]
	public int PlaceObjID_19;
	[XmlAttribute("PlaceObjID_20")]
	public int PlaceObjID_20;
	
	[XmlAttribute("Tooltip")]
	public string Tooltip = string.Empty;
}
