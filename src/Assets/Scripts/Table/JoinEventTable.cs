/*
 * Loads JoinEvent rows and looks them up either by GroupID alone or by GroupID together with
 * JoinNO. Both lookups use Find on the shared m_table.
 */
using System.Xml.Serialization;

[XmlRoot("JoinEventTable")]
public class JoinEventTable : Table<JoinEventTableData>
{
	[XmlArray("JoinEvents"), XmlArrayItem("JoinEvent")]
	public JoinEventTableData[] JoinEventList
	{
		set { DataList = value; }
		get { return DataList; }
	}

    /// <summary>
    /// Matches on GroupID only, so when several rows share a group the result is whichever matching
    /// row Find picks.
    /// </summary>
    public static JoinEventTableData GetPropertyFromGroup(int groupID)
    {
        JoinEventTableData data = m_table.Find(rhs => rhs.GroupID == groupID);
        return data;
    }

    public static JoinEventTableData GetPropertyFromGroup(int groupID, int joinNO)
    {
        JoinEventTableData data = m_table.Find(rhs => rhs.GroupID == groupID && rhs.JoinNO == joinNO);
        return data;
    }
}

public class JoinEventTableData : BaseProperty
{
	[XmlAttribute("GroupID")]
	public int GroupID;

	[XmlAttribute("JoinNO")]
	public int JoinNO;
}
