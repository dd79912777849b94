/*
 * Binds HeroCollectionTable XML, with HeroCollection elements inside HeroCollections, to the base
 * table's DataList.
 */
using System.Xml.Serialization;

[XmlRoot("HeroCollectionTable")]
public class HeroCollectionTable : Table<HeroCollectionTableData>
{
	[XmlArray("HeroCollections"), XmlArrayItem("HeroCollection")]
	public HeroCollectionTableData[] HeroCollectionList
	{
		set { DataList = value; }
		get { return DataList; }
	}
}
