/*
 * Loads per-level rows, and GetPropertyFromLevel returns the row for a given level number. Each
 * row's seven experience thresholds are read from flat LevelUpEXP_1 to LevelUpEXP_7 attributes
 * into one ignored array.
 */
using System.Xml.Serialization;

[XmlRoot("LevelTable")]
public class LevelTable     : Table<LevelTableData>
{
    [XmlArray("Levels"), XmlArrayItem("Level")]
    public LevelTableData[] LevelList
    {
        set { DataList = value; }
        get { return DataList; }
    }

    /// <summary>
    /// Searches by the Level attribute rather than by list position, so rows need not be ordered or
    /// gap-free.
    /// </summary>
    public static LevelTableData GetPropertyFromLevel(int level)
    {
        LevelTableData data = m_table.Find(rhs => rhs.Level == level);
        return data;
    }
}

public class LevelTableData : BaseProperty
{
	[XmlAttribute("Level")]
	public int Level;

	[XmlAttribute("IsLevelUp")]
	public int IsLevelUp;

	/// <summary>
	/// Seven slots are allocated up front, and LevelUpEXP_n writes index n - 1, so LevelUpEXP_7
	/// fills LevelUpExp[6]. The XML names use upper-case EXP while the array uses Exp.
	/// </summary>
	[XmlIgnore]
	public int[] LevelUpExp = new int[7];
	[XmlAttribute("LevelUpEXP_1")]
	public int LevelUpEXP_1 { get { return LevelUpExp[0]; } set { LevelUpExp[0] = value; } }
	[XmlAttribute("LevelUpEXP_2")]
	public int LevelUpEXP_2 { get { return LevelUpExp[1]; } set { LevelUpExp[1] = value; } }
	[XmlAttribute("LevelUpEXP_3")]
	public int LevelUpEXP_3 { get { return LevelUpExp[2]; } set { LevelUpExp[2] = value; } }
	[XmlAttribute("LevelUpEXP_4")]
	public int LevelUpEXP_4 { get { return LevelUpExp[3]; } set { LevelUpExp[3] = value; } }
	[XmlAttribute("LevelUpEXP_5")]
	public int LevelUpEXP_5 { get { return LevelUpExp[4]; } set { LevelUpExp[4] = value; } }
	[XmlAttribute("LevelUpEXP_6")]
	public int LevelUpEXP_6 { get { return LevelUpExp[5]; } set { LevelUpExp[5] = value; } }
	[XmlAttribute("LevelUpEXP_7")]
	public int LevelUpEXP_7 { get { return LevelUpExp[6]; } set { LevelUpExp[6] = value; } }

	[XmlAttribute("AttackGrade")]
	public int AttackGrade;

    [XmlAttribute("HeroChangeTime")]
	public int HeroChangeTime;
}
