using System.Xml.Serialization;

/// <summary>
/// The strings of the login and loading screens, read before the other tables.
/// </summary>
[XmlRoot("InGameSystemMessageTable")]
public class InGameSystemMessage : Table<InGameSystemMessageData>
{
	[XmlArray("InGameSystemMessages"), XmlArrayItem("InGameSystemMessage")]
	public InGameSystemMessageData[] InGameSystemMessageList
	{
		get { return DataList; }
		set { DataList = value; }
	}

	/// <summary>
	/// The string of that name; a missing one shows as its name.
	/// </summary>
	public static string GetPropertyFromLanguage(string name)
	{
		InGameSystemMessageData data = GetProperty(name);
		return data != null ? data.Text : name;
	}
}

public class InGameSystemMessageData : InGameMessageTableData
{
}
