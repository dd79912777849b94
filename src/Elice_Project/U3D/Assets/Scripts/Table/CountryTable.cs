/*
 * Reads Countrys/Country XML elements into the shared DataList through the ContryList property.
 * Each row holds a SupportLanguage number plus Language and CountryIcon strings, which stay empty
 * when the attribute is absent.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;

//HUD
//국가버튼 & 텍스트
[XmlRootAttribute("CountryTable")]
public class CountryTable : Table<CountryTableData>
{
	[XmlArrayAttribute("Countrys")]
	[XmlArrayItem("Country")]
	public CountryTableData[] ContryList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class CountryTableData : BaseProperty
{
    // Content
	[XmlAttribute("SupportLanguage")]
    public int SupportLanguage;
	
	
	[XmlAttribute("Language")]
    public string Language = string.Empty;
	[XmlAttribute("CountryIcon")]
    public string CountryIcon = string.Empty;
}
