/*
 * Loads guild message rows from XML. Each row pairs a MessageType string with its tip text.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("GuildMessageTable")]
public class GuildMessageTable : Table<GuildMessageTableData>
{
    [XmlArray("GuildMessages"), XmlArrayItem("GuildMessage")]
    public GuildMessageTableData[] GuildMessageList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}

public class GuildMessageTableData : BaseProperty
{
    [XmlAttribute("MessageType")]
    public string MessageType;

    [XmlAttribute("Tip")]
    public string Tip;

  
}
