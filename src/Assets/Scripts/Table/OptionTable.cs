/*
 * Loads option rows and finds the row for a given OptionTypeEnum value through Find on m_table.
 */
using System.Xml.Serialization;

[XmlRoot("OptionTable")]
public class OptionTable    : Table<OptionTableData>
{
    [XmlArray("Options"), XmlArrayItem("Option")]
    public OptionTableData[] OptionList
    {
        set { DataList = value; }
        get { return DataList; }
    }

    /// <summary>
    /// Compares enum values directly, so a row with no OptionType attribute matches the enum's zero
    /// value.
    /// </summary>
    public static OptionTableData GetPropertyFromOptionType(OptionTypeEnum optionType)
    {
        OptionTableData data = m_table.Find(rhs => rhs.OptionType == optionType);
        return data;
    }
}

public class OptionTableData : BaseProperty
{
	/// <summary>
	/// Defaults to empty, not null, when a row has no OptionName attribute.
	/// </summary>
	[XmlAttribute("OptionName")]
	public string OptionName = string.Empty;

    [XmlAttribute("OptionType")]
	public OptionTypeEnum OptionType;

	[XmlAttribute("Divide_1")]
	public int Divide_1;
}
