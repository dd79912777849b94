/*
 * Loads quest list rows and offers two linear scans over TableList. One finds an exact ID and
 * QuestType pair. The other maps a quest ID to the first row whose LastQuestID reaches it.
 */
using System.Xml.Serialization;

[XmlRoot("QuestListTable")]
public class QuestListTable     : Table<QuestListTableData>
{
	[XmlArray("QuestLists"), XmlArrayItem("QuestList")]
	public QuestListTableData[] QuestListList
	{
		set { DataList = value; }
		get { return DataList; }
	}

	/// <summary>
	/// The loop has no break, so when several rows match the last one wins. With no match the
	/// result stays null.
	/// </summary>
	public static QuestListTableData GetDataFromIdAndType(int id, int type)
	{
        QuestListTableData data = null;
        for (int i = 0; i < TableList.Count; i++)
        {
            if (TableList[i].ID == id && TableList[i].QuestType == type)
            {
                data = TableList[i];
            }
        }
        return data;
	}

    /// <summary>
    /// Only LastQuestID is compared, and the scan stops at the first hit, so the row order decides
    /// the result. With rows ending at 10 and 20, id 15 returns the second row and id 25 returns
    /// null.
    /// </summary>
    public static QuestListTableData GetDataFromQuestId(int id)
    {
        QuestListTableData data = null;
        for (int i = 0; i < TableList.Count; i++)
        {
            if (id <= TableList[i].LastQuestID)
            {
                data = TableList[i];
                break;
            }
        }
        return data;
    }
}

public class QuestListTableData : BaseProperty
{
    [XmlAttribute("QuestType")]
    public int QuestType;

	[XmlAttribute("StartQuestID")]
	public int StartQuestID;

	[XmlAttribute("LastQuestID")]
	public int LastQuestID;

    [XmlAttribute("BackGround")]
    public string BackGround;
}
