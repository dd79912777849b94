/*
 * Binds GuardianLevels/GuardianLevel XML elements into the inherited DataList. Each
 * GuardianLevelTableData row maps four int attributes onto fields, which stay 0 when an attribute
 * is absent.
 */
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot("GuardianLevelTable")]
public class GuardianLevelTable : Table<GuardianLevelTableData>
{
    [XmlArray("GuardianLevels")]
    [XmlArrayItem("GuardianLevel")]
    public GuardianLevelTableData[] GuardianLevelList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}

public class GuardianLevelTableData : BaseProperty
{
    [XmlAttribute("GuardianType")]
    public int GuardianType;
    [XmlAttribute("Level")]
    public int Level;
    [XmlAttribute("ItemCount")]
    public int ItemCount;
    [XmlAttribute("JewelCount")]
    public int JewelCount;
}
