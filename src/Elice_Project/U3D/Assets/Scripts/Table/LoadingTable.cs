/*
 * Reads Loadings/Loading XML elements into the shared DataList. Each loading-screen row carries a
 * ViewCheck flag, a Grade, hero strings and an ImageCode.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

//로딩
//로딩화면에 나오는 이미지&정보 테이블
[XmlRootAttribute("LoadingTable")]
public class LoadingTable : Table<LoadingTableData>
{
	[XmlArrayAttribute("Loadings")]
	[XmlArrayItem("Loading")]
	public LoadingTableData[] LoadingList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class LoadingTableData : BaseProperty
{
	/// <summary>
	/// Read-only access to the inherited name member, with no XML binding of its own.
	/// </summary>
	public string Name { get { return name; } }

	[XmlAttribute("ViewCheck")]
    public bool ViewCheck;
	[XmlAttribute("Grade")]
    public int Grade;
	[XmlAttribute("HeroType")]
    public string HeroType;
	[XmlAttribute("GetHero")]
    public string GetHero;
	[XmlAttribute("ImageCode")]
    public string ImageCode;
}
