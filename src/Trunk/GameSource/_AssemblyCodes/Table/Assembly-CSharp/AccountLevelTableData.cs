using System.Xml.Serialization;

/// <summary>
/// A row of the account level table.
/// </summary>
public class AccountLevelTableData : BaseProperty
{
	// The experience the level needs, and the keys reaching it gives.
	[XmlAttribute("LevelUpEXP")]
	public int LevelUpEXP;
	[XmlAttribute("GetKeyCount")]
	public int GetKeyCount;
}
