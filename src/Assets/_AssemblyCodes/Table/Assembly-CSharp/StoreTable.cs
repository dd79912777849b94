/*
 * Maps Stores/Store XML elements onto the inherited DataList of StoreTableData rows.
 */
using System.Xml.Serialization;

[XmlRoot("StoreTable")]
public class StoreTable : Table<StoreTableData>
{
    [XmlArray("Stores")]
    [XmlArrayItem("Store")]
    public StoreTableData[] StoreList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}
