/*
 * Loads guild shop rows from XML. Each row gives a guild level, the hero or item sold with its
 * count, the item and count paid, and a purchase-count limit. It also holds icon names and an
 * IconType column that tells hero goods from item goods.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("GuildGoodTable")]
public class GuildGoodTable : Table<GuildGoodTableData>
{
    [XmlArrayItem("GuildGood"), XmlArray("GuildGoods")]
    public GuildGoodTableData[] GuildMessageList
    {
        get { return DataList; }
        set { DataList = value; }
    }

  
}

public class GuildGoodTableData : BaseProperty
{
    [XmlAttribute("GuildLevel")]
    public int GuildLevel; //军团等级

    [XmlAttribute("SellHeroID")]
    public int SellHeroID; //售卖英雄

    [XmlAttribute("SellItemID")]
    public int SellItemID; //售卖物品

    [XmlAttribute("SellItemCount")]
    public int SellItemCount; //物品数量

    [XmlAttribute("BuyItemID")]
    public int BuyItemID; //购买物品

    [XmlAttribute("BuyItemCount")]
    public int BuyItemCount; //物品数量

    [XmlAttribute("BuyTime")]
    public int BuyTime; //购买次数

    [XmlAttribute("SellItemIcon")]
    public string SellItemIcon; //出售物品的图标

    [XmlAttribute("BuyItemIcon")]
    public string BuyItemIcon; //购买物品图标

    [XmlAttribute("Tip")]
    public string Tip; //提示

    [XmlAttribute("IconType")]
    public int IconType; //是英雄还是物品
}
