/*
 * Loads guild level rows from XML and looks them up by level. GetPropertyFromLevel searches the
 * static m_table held by the base Table, so it only finds rows once that table has been filled.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("GuildLevelTable")]
public class GuildLevelTable : Table<GuildLevelTableData>
{
    [XmlArray("GuildLevels"), XmlArrayItem("GuildLevel")]
    public GuildLevelTableData[] GuildLevelList
    {
        get { return DataList; }
        set { DataList = value; }
    }

    /// <summary>
    /// Returns the first row in m_table whose Level equals level, so a duplicated level yields the
    /// earlier row. When no row matches, it logs a message and returns null, and callers must check
    /// for that.
    /// </summary>
    public static GuildLevelTableData GetPropertyFromLevel(int level)
    {
        var pro = m_table.Find(rhs => rhs.Level == level);
        if (pro == null)
        {
            Debug.Log(string.Format("There isn't property of name" + level + " in GuildLevelTable"));
            return null;
        }

        return pro;
    }
}

public class GuildLevelTableData : BaseProperty
{
    [XmlAttribute("Level")]
    public int Level; //等级

    [XmlAttribute("IsLevelUp")]
    public int IsLevelUp; //是否升级

    [XmlAttribute("ToolTip")]
    public string ToolTip; //说明

    [XmlAttribute("LevelUpEXP")]
    public int LevelUpEXP; //等级经验

    [XmlAttribute("ViceChairmanNum")]
    public int ViceChairmanNum; //副会长数量

    [XmlAttribute("EliteNum")]
    public int EliteNum; //精英数量

    [XmlAttribute("GuildMemberNum")]
    public int GuildMemberNum; //军团最大成员人数

    [XmlAttribute("GuildInvitationCount")]
    public int GuildInvitationCount; //邀请列表

    [XmlAttribute("Icon")]
    public string Icon; //军团标志

  
}
