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
		get { return string.Format("{0:F2},{1:F2},{2:F2}", creationPos.x, creationPos.y, creationPos.z); }
		set { string[] pos = value.Split(',');
		creationPos.x = float.Parse(pos[0]);
		creationPos.y = float.Parse(pos[1]);
		creationPos.z = float.Parse(pos[2]); }
	}

	[XmlIgnore]
	public Quaternion creationRotate;
	[XmlAttribute("CreationRotate")]
	public string CreationRotate
	{
        get { return string.Format("{0:F2},{1:F2},{2:F2},{3:F2}", creationRotate.x, creationRotate.y, creationRotate.z, creationRotate.w); }
		set { string[] pos = value.Split(',');
		creationRotate.x = float.Parse(pos[0]);
		creationRotate.y = float.Parse(pos[1]);
		creationRotate.z = float.Parse(pos[2]);
        creationRotate.w = float.Parse(pos[3]); }
	}

	[XmlIgnore]
	public Vector3 creationScale;
	[XmlAttribute("CreationScale")]
	public string CreationScale
	{
		get { return string.Format("{0:F2},{1:F2},{2:F2}", creationScale.x, creationScale.y, creationScale.z); }
		set { string[] pos = value.Split(',');
		creationScale.x = float.Parse(pos[0]);
		creationScale.y = float.Parse(pos[1]);
		creationScale.z = float.Parse(pos[2]); }
	}

	[XmlAttribute("Step")]
    public int Step = 1;

	[XmlAttribute("GroupID")]
	public int GroupID = -1;
}
