/*
 * Defines an XML-serialized chapter table. Each ChapterDekaron element becomes a
 * ChapterDekaronTableData row holding a start and last quest ID, a description string, a star
 * maximum, a send type and five star-condition/reward-set pairs. XmlSerializer fills the inherited
 * DataList through the array property. The static lookup searches m_table for the row whose ID
 * equals the given chapter ID.
 */
using System.Xml.Serialization;

[XmlRoot("ChapterDekaronTable")]
public class ChapterDekaronTable : Table<ChapterDekaronTableData>
{
    [XmlArray("ChapterDekaron"), XmlArrayItem("ChapterDekaron")]
    public ChapterDekaronTableData[] MagicTrialList
    {
        get { return DataList; }
        set { DataList = value; }
    }
    public static ChapterDekaronTableData GetPropertyFromChapterID(int chapterId)
    {
        return m_table.Find(rhs => rhs.ID == chapterId);
    }
}


public class ChapterDekaronTableData : BaseProperty
{
    /// <summary>
    /// Both quest IDs are read as plain ints, and nothing here checks that the start does not come
    /// after the last.
    /// </summary>
    [XmlAttribute("StartQuestID")]
    public int StartQuestID;
    [XmlAttribute("LastQuestID")]
    public int LastQuestID;
    [XmlAttribute("Explan")]
    public string Explan;
    [XmlAttribute("Star_Max")]
    public int Star_Max;
    [XmlAttribute("RewardSendType")]
    public int RewardSendType;
    [XmlAttribute("Star_Condition1")]
    public int Star_Condition1;
    [XmlAttribute("RewardSet1")]
    public int RewardSet1;
    [XmlAttribute("Star_Condition2")]
    public int Star_Condition2;
    [XmlAttribute("RewardSet2")]
    public int RewardSet2;
    [XmlAttribute("Star_Condition3")]
    public int Star_Condition3;
    [XmlAttribute("RewardSet3")]
    public int RewardSet3;
    [XmlAttribute("Star_Condition4")]
    public int Star_Condition4;
    [XmlAttribute("RewardSet4")]
    public int RewardSet4;
    [XmlAttribute("Star_Condition5")]
    public int Star_Condition5;
    [XmlAttribute("RewardSet5")]
    public int RewardSet5;
}
