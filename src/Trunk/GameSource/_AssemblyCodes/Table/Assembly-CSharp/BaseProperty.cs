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
}
