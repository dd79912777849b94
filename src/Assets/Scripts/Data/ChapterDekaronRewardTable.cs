/*
 * Defines an XML-serialized reward table. Each ChapterDekaronReward element becomes a
 * ChapterDekaronRewardTableData row, whose attributes hold up to five hero ID/count pairs and five
 * item ID/count pairs. XmlSerializer reads and writes the rows through the array property, which
 * stands in for the inherited DataList. The static lookup searches m_table by row ID.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("ChapterDekaronRewardTable")]
public class ChapterDekaronRewardTable : Table<ChapterDekaronRewardTableData>
{
    /// <summary>
    /// Both names are the same, so the XML nests ChapterDekaronReward elements inside a
    /// ChapterDekaronReward wrapper element.
    /// </summary>
    [XmlArray("ChapterDekaronReward"), XmlArrayItem("ChapterDekaronReward")]
    public ChapterDekaronRewardTableData[] MagicTrialList
    {
        get { return DataList; }
        set { DataList = value; }
    }
    /// <summary>
    /// Despite the method name, the argument is compared against each row's ID.
    /// </summary>
    public static ChapterDekaronRewardTableData GetPropertyFromChapterID(int rewardId)
    {
        return m_table.Find(rhs => rhs.ID == rewardId);
    }
}

public class ChapterDekaronRewardTableData : BaseProperty
{
    /// <summary>
    /// Heroes use HeroCountN for their counts, while items use ItemCount_N, so each XML attribute
    /// must be spelled exactly as declared.
    /// </summary>
    [XmlAttribute("HeroID_1")]
    public int HeroID_1;
    [XmlAttribute("HeroCount1")]
    public int HeroCount1;
    [XmlAttribute("HeroID_2")]
    public int HeroID_2;
    [XmlAttribute("HeroCount2")]
    public int HeroCount2;
    [XmlAttribute("HeroID_3")]
    public int HeroID_3;
    [XmlAttribute("HeroCount3")]
    public int HeroCount3;
    [XmlAttribute("HeroID_4")]
    public int HeroID_4;
    [XmlAttribute("HeroCount4")]
    public int HeroCount4;
    [XmlAttribute("HeroID_5")]
    public int HeroID_5;
    [XmlAttribute("HeroCount5")]
    public int HeroCount5;
    [XmlAttribute("ItemID_1")]
    public int ItemID_1;
    [XmlAttribute("ItemCount_1")]
    public int ItemCount_1;
    [XmlAttribute("ItemID_2")]
    public int ItemID_2;
    [XmlAttribute("ItemCount_2")]
    public int ItemCount_2;
    [XmlAttribute("ItemID_3")]
    public int ItemID_3;
    [XmlAttribute("ItemCount_3")]
    public int ItemCount_3;
    [XmlAttribute("ItemID_4")]
    public int ItemID_4;
    [XmlAttribute("ItemCount_4")]
    public int ItemCount_4;
    [XmlAttribute("ItemID_5")]
    public int ItemID_5;
    [XmlAttribute("ItemCount_5")]
    public int ItemCount_5;
}
