/*
 * Loads guild buff rows from XML. Each row gives a buff's grade, the experience needed to raise
 * it, its type, the attribute it boosts, the boost rate and a guild-level cap. Each field comes
 * from the attribute of the same name.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("GuildBuffTable")]
public class GuildBuffTable : Table<GuildBuffTableData>
{
    [XmlArray("GuildBuffs"), XmlArrayItem("GuildBuff")]
    public GuildBuffTableData[] GuildBuffTableList
    {
        get { return DataList; }
        set { DataList = value; }
    }


}

public class GuildBuffTableData : BaseProperty
{
    [XmlAttribute("GuildLevelLimit")]
    public int GuildLevelLimit; //军团升级最大值

    [XmlAttribute("Grade")]
    public int Grade; //Buff的等级

    [XmlAttribute("UpExp")]
    public int UpExp; //升级需要的经验

    [XmlAttribute("BuffType")]
    public int BuffType; //Buff类别

    [XmlAttribute("BuffPlus")]
    public int BuffPlus; //Buff加成的属性

    [XmlAttribute("BuffRate")]
    public int BuffRate; //该属性的加成率

    [XmlAttribute("Tip")]
    public string Tip; //备注
}
