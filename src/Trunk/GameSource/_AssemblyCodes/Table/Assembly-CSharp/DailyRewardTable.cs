/*
 * Binds the DailyRewardTable XML root so that each DailyReward element becomes a
 * DailyRewardTableData row in the inherited DataList. The row class maps each attribute straight
 * to a field.
 */
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot("DailyRewardTable")]
public class DailyRewardTable : Table<DailyRewardTableData>
{
    [XmlArray("DailyRewards")]
    [XmlArrayItem("DailyReward")]
    public DailyRewardTableData[] DailyRewardList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}

public class DailyRewardTableData : BaseProperty
{
    [XmlAttribute("Monthly")]
    public int Monthly;
    [XmlAttribute("LoginCount")]
    public int LoginCount;
    [XmlAttribute("AccrueNeedCount")]
    public int AccrueNeedCount;

    [XmlAttribute("ItemID")]
    public int ItemID;
    [XmlAttribute("ItemCount")]
    public int ItemCount;
    [XmlAttribute("HeroID")]
    public int HeroID;
    [XmlAttribute("UseData")]
    public int UseData;
    /// <summary>
    /// Starts as an empty string, not null, because XmlSerializer leaves a member at its initial
    /// value when its attribute is absent.
    /// </summary>
    [XmlAttribute("Main_IconID")]
    public string Main_IconID = string.Empty;
    [XmlAttribute("BG_ImgID")]
    public string BG_ImgID = string.Empty;
}              
