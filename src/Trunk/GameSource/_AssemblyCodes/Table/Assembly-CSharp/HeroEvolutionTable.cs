using System.Xml.Serialization;

/// <summary>
/// The heroes that can evolve, by their hero table ID.
/// </summary>
[XmlRoot("HeroEvolutionTable")]
public class HeroEvolutionTable : Table<HeroEvolutionTableData>
{
	[XmlArray("HeroEvolutions"), XmlArrayItem("HeroEvolution")]
	public HeroEvolutionTableData[] HeroEvolutionList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class HeroEvolutionTableData : BaseProperty
{
}
