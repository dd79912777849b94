/*
 * Loads TranScript rows from XML and looks them up either by boss id or by type. Both lookups
 * search the static m_table of the base Table. Each returns the first match, or logs a message and
 * returns null when nothing matches.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("TranScriptTable")]
public class TranScriptTable : Table<TranScriptTableData>
{
    [XmlArray("TranScripts"), XmlArrayItem("TranScript")]
    public TranScriptTableData[] IntegralStoreTableList
    {
        get { return DataList; }
        set { DataList = value; }
    }

    /// <summary>
    /// Returns the first row whose BossID equals bossID; a missing id gives null rather than an
    /// exception.
    /// </summary>
    public static TranScriptTableData GetPropertyFromBossID(int bossID)
    {
        var pro = m_table.Find(rhs => rhs.BossID == bossID);
        if (pro == null)
        {
            Debug.Log(string.Format("There isn't property of name" + bossID + " in GuildLevelTable"));
            return null;
        }

        return pro;
    }
    /// <summary>
    /// Matches on Type rather than BossID; when several rows share a type, only the earliest one in
    /// m_table is returned.
    /// </summary>
    public static TranScriptTableData GetPropertyFromBossType(int type)
    {
        var pro = m_table.Find(rhs => rhs.Type == type);
        if (pro == null)
        {
            Debug.Log(string.Format("There isn't property of name" + type + " in GuildLevelTable"));
            return null;
        }

        return pro;
    }
}
