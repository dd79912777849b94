/*
 * Holds one row's BossID and Type, read from XML attributes.
 */
using System.Xml.Serialization;

public class TranScriptTableData : BaseProperty
{
	[XmlAttribute("BossID")]
	public int BossID;

	[XmlAttribute("Type")]
	public int Type;
}
