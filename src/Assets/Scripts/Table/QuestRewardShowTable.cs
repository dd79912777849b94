/*
 * Loads rows from XML and looks one up by quest type alone or with a detail value; each row's
 * three reward item ids come from numbered attributes backed by one array.
 */
using System.Xml.Serialization;

// The rewards that a mode's button shows, by the mode's quest type (and, for the attribute battle,
// the day of the week).
[XmlRoot("QuestRewardShowTable")]
public class QuestRewardShowTable : Table<QuestRewardShowTableData>
{
	[XmlArray("QuestRewardShows"), XmlArrayItem("QuestRewardShow")]
	public QuestRewardShowTableData[] QuestRewardShowList
	{
		set { DataList = value; }
		get { return DataList; }
	}

	/// <summary>
	/// Takes the first row of that quest type, whatever its TypeDetail.
	/// </summary>
	public static QuestRewardShowTableData GetPropertyFromQuestType(int questType)
	{
		return m_table.Find(rhs => rhs.QuestType == questType);
	}

	/// <summary>
	/// Both values must match, so a row of the right type but another detail is passed over.
	/// </summary>
	public static QuestRewardShowTableData GetPropertyFromTypeDetail(int questType, int typeDetail)
	{
		return m_table.Find(rhs => rhs.QuestType == questType && rhs.TypeDetail == typeDetail);
	}
}

public class QuestRewardShowTableData : BaseProperty
{
	[XmlAttribute("QuestType")]
	public int QuestType;

	[XmlAttribute("TypeDetail")]
	public int TypeDetail;

	/// <summary>
	/// Not serialized itself; RewardItemID_1 to _3 fill slots 0 to 2, and a missing attribute
	/// leaves its slot 0.
	/// </summary>
	[XmlIgnore]
	public int[] RewardItemID = new int[3];
	[XmlAttribute("RewardItemID_1")]
	public int RewardItemID_1 { get { return RewardItemID[0]; } set { RewardItemID[0] = value; } }
	[XmlAttribute("RewardItemID_2")]
	public int RewardItemID_2 { get { return RewardItemID[1]; } set { RewardItemID[1] = value; } }
	[XmlAttribute("RewardItemID_3")]
	public int RewardItemID_3 { get { return RewardItemID[2]; } set { RewardItemID[2] = value; } }
}
