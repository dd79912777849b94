/*
 * Maps the XML effect table onto Table<EffectInfo>. XmlSerializer's set of EffectInfoList stores
 * the rows through DataList, which rebuilds the shared list that GetPropertyFromEffectID searches.
 */
using System.Xml.Serialization;

[XmlRoot("EffectInfoTable")]
public class EffectInfoTable : Table<EffectInfo>
{
	[XmlArray("EffectInfos"), XmlArrayItem("EffectInfo")]
	public EffectInfo[] EffectInfoList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	public static EffectInfo GetPropertyFromEffectID(EffectID effectID)
	{
		// The first matching row wins. When no row matches, an error is logged and null is still
		// returned, so callers must check the result.
		EffectInfo data = m_table.Find(rhs => rhs.EffectID == effectID);
		if (data == null)
		{
			NativeDebug.LogError(string.Format("There isn't property of EffectID {0} in EffectInfoTable", effectID));
		}
		return data;
	}
}

public class EffectInfo : BaseProperty
{
	[XmlAttribute("EffectID")]
	public EffectID EffectID;
	[XmlAttribute("PrefabPath")]
	public string PrefabPath = string.Empty;
	[XmlAttribute("Bone")]
	public string Bone = string.Empty;
	[XmlAttribute("EffectSound")]
	public string EffectSound = string.Empty;
	[XmlAttribute("LifeTime")]
	public float LifeTime;
}
