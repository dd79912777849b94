using System.Xml.Serialization;

// When the game asks the player to rate it: after which reward (Type) of which activity (Param).
[XmlRootAttribute("EvaluateTable")]
public class EvaluateTable : Table<EvaluateTableData>
{
	[XmlArrayAttribute("Evaluates")]
	[XmlArrayItem("Evaluate")]
	public EvaluateTableData[] EvaluateList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	public static bool CanShowEvaluate(int type, int param)
	{
		return m_table.Exists(rhs => rhs.Type == type && rhs.Param == param);
	}
}

public class EvaluateTableData : BaseProperty
{
	[XmlAttribute("Type")]
	public int Type;
	[XmlAttribute("Param")]
	public int Param;
}
