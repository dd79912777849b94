/*
 * Reads CastleLevels/CastleLevel XML elements into the shared DataList, each row pairing an
 * Accountlevel value with a CastleLevel value; no lookup method is declared here.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

[XmlRootAttribute("CastleLevelTable")]
public class CastleLevelTable : Table<CastleLevelTableData>
{
	[XmlArrayAttribute("CastleLevels")]
	[XmlArrayItem("CastleLevel")]
	public CastleLevelTableData[] CastleLevelList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class CastleLevelTableData : BaseProperty
{
	[XmlAttribute("Accountlevel")]
    public int Accountlevel;
	[XmlAttribute("CastleLevel")]
    public int CastleLevel;	
}
