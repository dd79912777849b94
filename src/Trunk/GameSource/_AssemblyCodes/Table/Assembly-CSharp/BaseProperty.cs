using System.Xml.Serialization;

/// <summary>
/// A row of an XML table: every row has its ID and its name.
/// </summary>
public class BaseProperty
{
	[XmlAttribute("ID")]
	public int ID;

	[XmlAttribute("Name")]
	public string name = string.Empty;

	/// <summary>The row's name, as some screens spell it.</summary>
	[XmlIgnore]
	public string Name
	{
		get { return name; }
	}
}
