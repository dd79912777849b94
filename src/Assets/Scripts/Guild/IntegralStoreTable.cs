/*
 * Loads points-store rows from an IntegralStoreTable XML document. Each row describes one listed
 * good: its tab, subtitle, type and position, what is sold and in what quantity, and what it
 * costs. It also holds per-VIP purchase limits. Eleven numbered attributes, VipBuyCount0 through
 * VipBuyCount10, read and write one array, so code can index the limit by number.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("IntegralStoreTable")]
public class IntegralStoreTable : Table<IntegralStoreTableData>
{
    [XmlArray("IntegralStores"), XmlArrayItem("IntegralStore")]
    public IntegralStoreTableData[] IntegralStoreTableList
    {
        get { return DataList; }
        set { DataList = value; }
    }


}

public class IntegralStoreTableData : BaseProperty
{
    [XmlAttribute("Subname")]
    public string Subname; //副标题

    /// <summary>
    /// Tap, like every field name here, must match the XML attribute spelling exactly, or the value
    /// silently stays at its default.
    /// </summary>
    [XmlAttribute("Tap")]
    public int Tap; //属于哪一个标题

    [XmlAttribute("Type")]
    public int Type; //商品类型
    /// <summary>
    /// The attribute name is spelled Positon, so the XML must use that same spelling.
    /// </summary>
    [XmlAttribute("Positon")]
    public int Positon; //在列表的第几位
    /// <summary>
    /// The array has eleven slots, indexed 0 through 10 to match the attribute suffixes, for
    /// example VipBuyCount7 is VipBuyCount[7]. Slots whose attribute is absent stay 0. Replacing
    /// the array with a shorter one makes the higher wrappers throw IndexOutOfRangeException.
    /// </summary>
    [XmlIgnore]
    public int[] VipBuyCount = new int[11];
    /// <summary>
    /// Slot 0 is read and written only through this attribute property during serialization.
    /// </summary>
    [XmlAttribute("VipBuyCount0")]
    public int VipBuyCount0
    {
        set { VipBuyCount[0] = value; }
        get { return VipBuyCount[0]; }
    }
    [XmlAttribute("VipBuyCount1")]
    public int VipBuyCount1
    {
        set { VipBuyCount[1] = value; }
        get { return VipBuyCount[1]; }
    }
    [XmlAttribute("VipBuyCount2")]
    public int VipBuyCount2
    {
        set { VipBuyCount[2] = value; }
        get { return VipBuyCount[2]; }
    }
    [XmlAttribute("VipBuyCount3")]
    public int VipBuyCount3
    {
        set { VipBuyCount[3] = value; }
        get { return VipBuyCount[3]; }
    }
    [XmlAttribute("VipBuyCount4")]
    public int VipBuyCount4
    {
        set { VipBuyCount[4] = value; }
        get { return VipBuyCount[4]; }
    }
    [XmlAttribute("VipBuyCount5")]
    public int VipBuyCount5
    {
        set { VipBuyCount[5] = value; }
        get { return VipBuyCount[5]; }
    }
    [XmlAttribute("VipBuyCount6")]
    public int VipBuyCount6
    {
        set { VipBuyCount[6] = value; }
        get { return VipBuyCount[6]; }
    }
    [XmlAttribute("VipBuyCount7")]
    public int VipBuyCount7
    {
        set { VipBuyCount[7] = value; }
        get { return VipBuyCount[7]; }
    }
    [XmlAttribute("VipBuyCount8")]
    public int VipBuyCount8
    {
        set { VipBuyCount[8] = value; }
        get { return VipBuyCount[8]; }
    }
    [XmlAttribute("VipBuyCount9")]
    public int VipBuyCount9
    {
        set { VipBuyCount[9] = value; }
        get { return VipBuyCount[9]; }
    }
    [XmlAttribute("VipBuyCount10")]
    public int VipBuyCount10
    {
        set { VipBuyCount[10] = value; }
        get { return VipBuyCount[10]; }
    }
    [XmlAttribute("SellItemID")]
    public int SellItemID; //出售物品ID

    [XmlAttribute("SellItemCount")]
    public int SellItemCount; //出售物品数量

    /// <summary>
    /// GiveType tells whether the reward is an item or gold.
    /// </summary>
    [XmlAttribute("GiveType")]
    public int GiveType; //送的是物品还是金币

    [XmlAttribute("PriceItemID")]
    public int PriceItemID; //价格物品的ID

    [XmlAttribute("PriceItemCount")]
    public int PriceItemCount; //价格物品的数量

    [XmlAttribute("PriceIcon")]
    public string PriceIcon; //价格物品图标
    [XmlAttribute("ItemIcon")]
    public string ItemIcon; //出售物品图标
    /// <summary>
    /// GetItemType is the type of item deducted; it is kept separate from SellItemType and from the
    /// price item id.
    /// </summary>
    [XmlAttribute("GetItemType")]
    public int GetItemType; //扣除物品类型


    [XmlAttribute("SellItemType")]
    public int SellItemType; //出售物品类型

    /// <summary>
    /// SellType has no comment in the source, and its meaning cannot be read from the code.
    /// </summary>
    [XmlAttribute("SellType")]
    public int SellType;
}
