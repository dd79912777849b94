using System.Xml.Serialization;

/// <summary>
/// Fetters: a bonus a hero gets while the player owns heroes of every kind (Category) the fetter names;
/// it grows with the lowest star (grade) among them.
/// </summary>
[XmlRoot("FetterTable")]
public class FetterTable : Table<FetterTableData>
{
	/// <summary>
	/// These element names must match those in the table's XML file.
	/// </summary>
	[XmlArray("Fetters"), XmlArrayItem("Fetter")]
	public FetterTableData[] FetterList
	{
		set { DataList = value; }
		get { return DataList; }
	}
}

public class FetterTableData : BaseProperty
{
	[XmlAttribute("FetterType")]
	public FetterType FetterType;

	[XmlAttribute("FetterTip")]
	public string FetterTip;

	/// <summary>
	/// The Category of each hero the fetter needs, which is also its HeroCollectionTable id (the icon's).
	/// </summary>
	[XmlIgnore]
	public int[] FetterHeroGroup;
	/// <summary>
	/// A comma list such as "3,7,12" gives {3, 7, 12}.
	/// </summary>
	[XmlAttribute("FetterHeroGroup")]
	public string FetterHeroGroupText
	{
		get { return string.Join(",", FetterHeroGroup); }
		// An empty attribute splits to one empty part, and int.Parse throws FormatException on it.
		set { FetterHeroGroup = System.Array.ConvertAll(value.Split(','), int.Parse); }
	}

	/// <summary>
	/// The bonus (per ten thousand) by the lowest star among the fetter's heroes: [0] for 1 star ... [5] for 6 stars.
	/// </summary>
	[XmlIgnore]
	public int[] FetterEffect = new int[6];
	/// <summary>
	/// Each FetterEffectN attribute fills slot N-1, so FetterEffect must stay six long.
	/// </summary>
	[XmlAttribute("FetterEffect1")]
	public int FetterEffect1 { get { return FetterEffect[0]; } set { FetterEffect[0] = value; } }
	[XmlAttribute("FetterEffect2")]
	public int FetterEffect2 { get { return FetterEffect[1]; } set { FetterEffect[1] = value; } }
	[XmlAttribute("FetterEffect3")]
	public int FetterEffect3 { get { return FetterEffect[2]; } set { FetterEffect[2] = value; } }
	[XmlAttribute("FetterEffect4")]
	public int FetterEffect4 { get { return FetterEffect[3]; } set { FetterEffect[3] = value; } }
	[XmlAttribute("FetterEffect5")]
	public int FetterEffect5 { get { return FetterEffect[4]; } set { FetterEffect[4] = value; } }
	[XmlAttribute("FetterEffect6")]
	public int FetterEffect6 { get { return FetterEffect[5]; } set { FetterEffect[5] = value; } }
}
