/*
 * Loads gift-bag reward rows from a GiftBagRewardTable XML document through XmlSerializer. The
 * table class passes the base DataList through a property bound to the
 * GiftBagRewards/GiftBagReward element names. Each row holds an account-level condition, five item
 * id/count pairs and five hero ids. The numbered attribute properties read and write fixed
 * five-slot arrays, so callers can loop over Items, ItemCounts and Heros by index.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("GiftBagRewardTable")]
public class GiftBagRewardTable : Table<GiftBagRewardTableData>
{
    [XmlArray("GiftBagRewards"),XmlArrayItem("GiftBagReward")]
    public GiftBagRewardTableData[] MagicTrialList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}

public class GiftBagRewardTableData:BaseProperty
{
    [XmlAttribute("ConditionAccountLv")]
    public int ConditionAccountLv;
    [XmlIgnore]
    public int[] Heros = new int[5];
    [XmlIgnore]
    public int[] Items = new int[5];
    [XmlIgnore]
    public int[] ItemCounts = new int[5];


    /// <summary>
    /// Item1_ID maps to slot 0 and the rest follow that pattern; for example Item3_ID="1001" ends
    /// up in Items[2].
    /// </summary>
    [XmlAttribute("Item1_ID")]
    public int Item1_ID
    {
        set { Items[0] = value; }
        get { return Items[0]; }
    }
    [XmlAttribute("Item1_Count")]
    public int Item1_Count
    {
        set { ItemCounts[0] = value; }
        get { return ItemCounts[0]; }
    }



    [XmlAttribute("Item2_ID")]
    public int Item2_ID
    {
        set { Items[1] = value; }
        get { return Items[1]; }
    }
    [XmlAttribute("Item2_Count")]
    public int Item2_Count
    {
        set { ItemCounts[1] = value; }
        get { return ItemCounts[1]; }
    }

    [XmlAttribute("Item3_ID")]
    public int Item3_ID
    {
        set { Items[2] = value; }
        get { return Items[2]; }
    }
    [XmlAttribute("Item3_Count")]
    public int Item3_Count
    {
        set { ItemCounts[2] = value; }
        get { return ItemCounts[2]; }
    }

    [XmlAttribute("Item4_ID")]
    public int Item4_ID
    {
        set { Items[3] = value; }
        get { return Items[3]; }
    }
    [XmlAttribute("Item4_Count")]
    public int Item4_Count
    {
        set { ItemCounts[3] = value; }
        get { return ItemCounts[3]; }
    }
    
    [XmlAttribute("Item5_ID")]
    public int Item5_ID
    {
        set { Items[4] = value; }
        get { return Items[4]; }
    }
    [XmlAttribute("Item5_Count")]
    public int Item5_Count
    {
        set { ItemCounts[4] = value; }
        get { return ItemCounts[4]; }
    }
    


    /// <summary>
    /// Hero1_ID through Hero5_ID fill Heros[0] through Heros[4]; heroes have no count slot.
    /// </summary>
    [XmlAttribute("Hero1_ID")]
    public int Hero1_ID
    {
        set { Heros[0] = value; }
        get { return Heros[0]; }
    }
    [XmlAttribute("Hero2_ID")]
    public int Hero2_ID
    {
        set { Heros[1] = value; }
        get { return Heros[1]; }
    }
    [XmlAttribute("Hero3_ID")]
    public int Hero3_ID
    {
        set { Heros[2] = value; }
        get { return Heros[2]; }
    }
    [XmlAttribute("Hero4_ID")]
    public int Hero4_ID
    {
        set { Heros[3] = value; }
        get { return Heros[3]; }
    }
    [XmlAttribute("Hero5_ID")]
    public int Hero5_ID
    {
        set { Heros[4] = value; }
        get { return Heros[4]; }
    }
}
