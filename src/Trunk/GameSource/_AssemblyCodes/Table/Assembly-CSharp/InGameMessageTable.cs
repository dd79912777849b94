using System.Xml.Serialization;

/// <summary>
/// The game's strings, looked up by name.
/// </summary>
[XmlRoot("InGameMessageTable")]
public class InGameMessageTable : Table<InGameMessageTableData>
{
	[XmlArray("InGameMessages"), XmlArrayItem("InGameMessage")]
	public InGameMessageTableData[] InGameMessageList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	/// <summary>
	/// The string of that name; a missing one shows as its name.
	/// </summary>
	public static string GetPropertyFromLanguage(string name)
	{
		InGameMessageTableData data = GetProperty(name);
		return data != null ? data.Text : name;
	}
}

public class InGameMessageTableData : BaseProperty
{
	[XmlAttribute("Text")]
	public string Text = string.Empty;
}
