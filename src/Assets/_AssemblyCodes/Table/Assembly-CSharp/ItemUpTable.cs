/*
 * Maps an XML table of item upgrade rows onto typed records. ItemUpTable exposes its inherited
 * DataList as the "ItemUps" array, so the XmlSerializer reads and writes each "ItemUp" element as
 * an ItemUpTableData. Each row keeps seven item numbers and seven tooltip values in fixed arrays,
 * and numbered attribute properties copy the flat XML attributes into those slots.
 */
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot("ItemUpTable")]
public class ItemUpTable : Table<ItemUpTableData>
{
    [XmlArray("ItemUps")]
    [XmlArrayItem("ItemUp")]
    public ItemUpTableData[] ItemUpList
    {
        // Returns the same array reference the serializer assigned, so DataList and ItemUpList
        // always name one array.
        get { return DataList; }
        set { DataList = value; }
    }
}

public class ItemUpTableData : BaseProperty
{
    [XmlAttribute("MainStep")]
    public int MainStep;
    [XmlAttribute("UseItemID")]
    public int UseItemID;
    [XmlIgnore]
    public int[] UseItemNO = new int[(int)ItemUpEnum.kMaxUseItemNO] { 0,0,0,0,0,0,0};
    [XmlIgnore]
    public int[] ToolTip = new int[(int)ItemUpEnum.kMaxToolTip] { 0,0,0,0,0,0,0};

    [XmlAttribute("UseItemNO_1")]
    public int UseItemNO_1
    {
        get { return UseItemNO[0]; }
        set { UseItemNO[0] = value; }
    }

    [XmlAttribute("UseItemNO_2")]
    public int UseItemNO_2
    {
        get { return UseItemNO[1]; }
        set { UseItemNO[1] = value; }
    }

    [XmlAttribute("UseItemNO_3")]
    public int UseItemNO_3
    {
        get { return UseItemNO[2]; }
        set { UseItemNO[2] = value; }
    }

    [XmlAttribute("UseItemNO_4")]
    public int UseItemNO_4
    {
        get { return UseItemNO[3]; }
        set { UseItemNO[3] = value; }
    }

    [XmlAttribute("UseItemNO_5")]
    public int UseItemNO_5
    {
        get { return UseItemNO[4]; }
        set { UseItemNO[4] = value; }
    }

    [XmlAttribute("UseItemNO_6")]
    public int UseItemNO_6
    {
        get { return UseItemNO[5]; }
        set { UseItemNO[5] = value; }
    }

    [XmlAttribute("UseItemNO_7")]
    public int UseItemNO_7
    {
        get { return UseItemNO[6]; }
        set { UseItemNO[6] = value; }
    }
    
    [XmlAttribute("ToolTip_1")]
    public int ToolTip_1
    {
        get { return ToolTip[0]; }
        set { ToolTip[0] = value; }
    }
    [XmlAttribute("ToolTip_2")]
    public int ToolTip_2
    {
        get { return ToolTip[1]; }
        set { ToolTip[1] = value; }
    }
    [XmlAttribute("ToolTip_3")]
    public int ToolTip_3
    {
        get { return ToolTip[2]; }
        set { ToolTip[2] = value; }
    }
    [XmlAttribute("ToolTip_4")]
    public int ToolTip_4
    {
        get { return ToolTip[3]; }
        set { ToolTip[3] = value; }
    }
    [XmlAttribute("ToolTip_5")]
    public int ToolTip_5
    {
        get { return ToolTip[4]; }
        set { ToolTip[4] = value; }
    }
    [XmlAttribute("ToolTip_6")]
    public int ToolTip_6
    {
        get { return ToolTip[5]; }
        set { ToolTip[5] = value; }
    }
    [XmlAttribute("ToolTip_7")]
    public int ToolTip_7
    {
        get { return ToolTip[6]; }
        set { ToolTip[6] = value; }
    }
}
