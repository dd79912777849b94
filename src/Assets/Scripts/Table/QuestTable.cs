/*
 * Maps the QuestTable XML onto the base table, with each Quest element becoming one QuestTableData
 * row. Rows carry scene, icon, music and limit fields as plain attributes. They also hold eight
 * drop monster values gathered into one array.
 */
using System.Xml.Serialization;

[XmlRoot("QuestTable")]
public class QuestTable : Table<QuestTableData>
{
	[XmlArray("Quests"), XmlArrayItem("Quest")]
	public QuestTableData[] QuestList
    {
        set { DataList = value; }
        get { return DataList; }
    }
}

public class QuestTableData : BaseProperty
{
	[XmlAttribute("Type")]
	public int Type;

	/// <summary>
	/// Defaults to empty. The other string fields here, such as Tip and the BGM names, have no
	/// initializer and stay null when their attribute is missing.
	/// </summary>
	[XmlAttribute("QuestSceneName")]
	public string QuestSceneName = string.Empty;

	/// <summary>
	/// The XML attribute name QuestMonstTableCode differs from the field name, so data files must
	/// use the attribute name.
	/// </summary>
	[XmlAttribute("QuestMonstTableCode")]
	public int QuestMonstTableID;

	[XmlAttribute("FightNumber")]
	public int FightNumber;

	[XmlAttribute("Tip")]
	public string Tip;

	[XmlAttribute("IconType")]
	public int IconType;

	[XmlAttribute("IconX")]
	public int IconX;

	[XmlAttribute("IconY")]
	public int IconY;

	[XmlAttribute("StartCam")]
	public int StartCam;

	[XmlAttribute("BossNum")]
	public int BossNum;

	[XmlAttribute("MaxGold")]
	public int MaxGold;

	[XmlAttribute("Step1BGM")]
	public string Step1BGM;
	[XmlAttribute("Step2BGM")]
    public string Step2BGM;
	[XmlAttribute("Step3BGM")]
    public string Step3BGM;
	[XmlAttribute("BossBGM")]
    public string BossBGM;

	[XmlAttribute("BossAppearDialogue")]
	public string BossAppearDialogue;

	[XmlAttribute("LevelLimit")]
	public int LevelLimit;

	[XmlAttribute("AdvStep")]
	public int AdvStep;

	[XmlAttribute("QuestIcon")]
	public string QuestIcon;

	[XmlAttribute("GuildLevelLimit")]
	public int GuildLevelLimit;

	/// <summary>
	/// Eight slots are allocated before deserialization, and DropMonster_n writes index n - 1, so
	/// DropMonster_8 fills DropMonster[7]. Missing attributes leave their slot at 0.
	/// </summary>
	[XmlIgnore]
	public int[] DropMonster = new int[8];
	[XmlAttribute("DropMonster_1")]
	public int DropMonster_1 { get { return DropMonster[0]; } set { DropMonster[0] = value; } }
	[XmlAttribute("DropMonster_2")]
	public int DropMonster_2 { get { return DropMonster[1]; } set { DropMonster[1] = value; } }
	[XmlAttribute("DropMonster_3")]
	public int DropMonster_3 { get { return DropMonster[2]; } set { DropMonster[2] = value; } }
	[XmlAttribute("DropMonster_4")]
	public int DropMonster_4 { get { return DropMonster[3]; } set { DropMonster[3] = value; } }
	[XmlAttribute("DropMonster_5")]
	public int DropMonster_5 { get { return DropMonster[4]; } set { DropMonster[4] = value; } }
	[XmlAttribute("DropMonster_6")]
	public int DropMonster_6 { get { return DropMonster[5]; } set { DropMonster[5] = value; } }
	[XmlAttribute("DropMonster_7")]
	public int DropMonster_7 { get { return DropMonster[6]; } set { DropMonster[6] = value; } }
	[XmlAttribute("DropMonster_8")]
	public int DropMonster_8 { get { return DropMonster[7]; } set { DropMonster[7] = value; } }
}
