/*
 * Loads guild contribution rows from XML. Each row states which item type is spent and how many,
 * and the guild experience and prosperity gained in return. It also gives the icon names used for
 * display.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("GuildContributeTable")]
public class GuildContributeTable : Table<GuildContributeTableData>
{
    [XmlArrayItem("GuildContribute"), XmlArray("GuildContributes")]
    public GuildContributeTableData[] GuildContributeList
    {
        get { return DataList; }
        set { DataList = value; }
    }


}

public class GuildContributeTableData : BaseProperty
{
    [XmlAttribute("UseItemType")]
    public int UseItemType; //消耗的类型

    [XmlAttribute("UseItemNum")]
    public int UseItemNum; //消耗的数量

    [XmlAttribute("GuildLevelExp")]
    public int GuildLevelExp; //增加的军团等级经验

    [XmlAttribute("GuildProdution")]
    public int GuildProdution; //获得的繁荣度

    [XmlAttribute("PictureIcon")]
    public string PictureIcon; //获得的图标

    [XmlAttribute("UseItemIcon")]
    public string UseItemIcon; //消耗的图标
}
