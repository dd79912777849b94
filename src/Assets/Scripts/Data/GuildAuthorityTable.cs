/*
 * Loads guild authority rows from a GuildAuthorityTable XML document. Each row carries a Type, a
 * tip text, an icon name and one integer column per guild action named in its attributes. The
 * table property binds the base DataList to the GuildAuthoritys/GuildAuthority element names.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("GuildAuthorityTable")]
public class GuildAuthorityTable : Table<GuildAuthorityTableData>
{
    /// <summary>
    /// The order of the two attributes does not matter: XmlArray names the wrapper element and
    /// XmlArrayItem names each row.
    /// </summary>
    [XmlArrayItem("GuildAuthority"), XmlArray("GuildAuthoritys")]
    public GuildAuthorityTableData[] GuildAuthorityList
    {
        get { return DataList; }
        set { DataList = value; }
    }

}

public class GuildAuthorityTableData : BaseProperty
{
    [XmlAttribute("Type")]
    public int Type;

    [XmlAttribute("Tip")]
    public string Tip;

    [XmlAttribute("AcceptMember")]
    public int AcceptMember;

    [XmlAttribute("InviteMember")]
    public int InviteMember;

    [XmlAttribute("IsAppoint")]
    public int IsAppoint;

    [XmlAttribute("AppointMaster")]
    public int AppointMaster;  //会长

    [XmlAttribute("AppointSecondMaster")]
    public int AppointSecondMaster; //副会长

    [XmlAttribute("AppointElite")]
    public int AppointElite;  //精英

    [XmlAttribute("AppointMember")]
    public int AppointMember;  //会员

    [XmlAttribute("DismissGuild")]
    public int DismissGuild; //解散军团

    [XmlAttribute("RegisterGuild")]
    public int RegisterGuild;  //军团长注册

    [XmlAttribute("IsCondition")]
    public int IsCondition;  //设置条件

    [XmlAttribute("IsJoin")]
    public int IsJoin;  //是否加入

    [XmlAttribute("IsPush")]
    public int IsPush;  //申请注册

    [XmlAttribute("Icon")]
    public string Icon;

  
}
