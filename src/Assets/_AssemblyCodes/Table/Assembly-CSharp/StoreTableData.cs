using System.Xml.Serialization;

public class StoreTableData : BaseProperty
{
	// What the platform's billing charges for the product.
	[XmlAttribute("Price")]
	public string Price = string.Empty;
}
