/*
 * Loads monster placement rows for quests and finds one by its MonsterTableDataCode. Position,
 * rotation and scale are kept as Unity structs marked XmlIgnore. Comma-separated string properties
 * convert them to and from the XML attributes using the invariant culture, so a locale that uses a
 * comma as its decimal separator does not affect parsing.
 */
using System.Globalization;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("QuestMonsterTable")]
public class QuestMonsterTable : Table<QuestMonsterTableData>
{
	[XmlArray("QuestMonsters"), XmlArrayItem("QuestMonster")]
	public QuestMonsterTableData[] QuestMonsterList
	{
		set { DataList = value; }
		get { return DataList; }
	}

	public static QuestMonsterTableData GetPropertyFromMonsterDataCode(int code)
	{
		QuestMonsterTableData data = m_table.Find(rhs => rhs.MonsterTableDataCode == code);
		return data != null ? data : null;
	}
}

public class QuestMonsterTableData : BaseProperty
{
	[XmlAttribute("MonsterTableDataCode")]
	public int MonsterTableDataCode;

	[XmlIgnore]
	public Vector3 creationPos;
	[XmlAttribute("CreationPos")]
	public string CreationPos
	{
		// Writes each component with two decimals, so (1.5, 0, -2.25) becomes "1.50,0.00,-2.25"
		// and any finer precision is lost on write.
		get { return string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F2},{2:F2}", creationPos.x, creationPos.y, creationPos.z); }
		// Needs at least three comma-separated parts: fewer throw IndexOutOfRangeException and
		// extra parts are ignored. A non-numeric part makes float.Parse throw.
		set { string[] pos = value.Split(',');
		creationPos.x = float.Parse(pos[0], CultureInfo.InvariantCulture);
		creationPos.y = float.Parse(pos[1], CultureInfo.InvariantCulture);
		creationPos.z = float.Parse(pos[2], CultureInfo.InvariantCulture); }
	}

	[XmlIgnore]
	public Quaternion creationRotate;
	[XmlAttribute("CreationRotate")]
	public string CreationRotate
	{
        get { return string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F2},{2:F2},{3:F2}", creationRotate.x, creationRotate.y, creationRotate.z, creationRotate.w); }
		// The four parts are stored as x, y, z and w exactly as given, with no normalization.
		set { string[] pos = value.Split(',');
		creationRotate.x = float.Parse(pos[0], CultureInfo.InvariantCulture);
		creationRotate.y = float.Parse(pos[1], CultureInfo.InvariantCulture);
		creationRotate.z = float.Parse(pos[2], CultureInfo.InvariantCulture);
        creationRotate.w = float.Parse(pos[3], CultureInfo.InvariantCulture); }
	}

	[XmlIgnore]
	public Vector3 creationScale;
	[XmlAttribute("CreationScale")]
	public string CreationScale
	{
		get { return string.Format(CultureInfo.InvariantCulture, "{0:F2},{1:F2},{2:F2}", creationScale.x, creationScale.y, creationScale.z); }
		set { string[] pos = value.Split(',');
		creationScale.x = float.Parse(pos[0], CultureInfo.InvariantCulture);
		creationScale.y = float.Parse(pos[1], CultureInfo.InvariantCulture);
		creationScale.z = float.Parse(pos[2], CultureInfo.InvariantCulture); }
	}

	/// <summary>
	/// The field initializers act as defaults when an attribute is missing: Step stays 1 and
	/// GroupID stays -1.
	/// </summary>
	[XmlAttribute("Step")]
    public int Step = 1;

	[XmlAttribute("GroupID")]
	public int GroupID = -1;
}
