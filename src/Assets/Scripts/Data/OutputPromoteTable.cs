/*
 * Loads output-promote rows from XML. Each row holds an interval id, a power lower limit, a power
 * upper limit and two addition coefficients.
 */
using System.Xml.Serialization;
using UnityEngine;

[XmlRoot("OutputPromoteTable")]
public class OutputPromoteTable : Table<OutputPromoteTableData>
{
    [XmlArray("OutputPromotes"), XmlArrayItem("OutputPromote")]
    public OutputPromoteTableData[] MagicTrialList
    {
        get { return DataList; }
        set { DataList = value; }
    }
}

public class OutputPromoteTableData:BaseProperty
{
    [XmlAttribute("IntervalID")]
    public int IntervalID;
    [XmlAttribute("PowerLowerLimit")]
    public int PowerLowerLimit;
    [XmlAttribute("PowerTopLimit")]
    public int PowerTopLimit;
    [XmlAttribute("AdditionCoefficient1")]
    public int AdditionCoefficient1;
    [XmlAttribute("AdditionCoefficient2")]
    public int AdditionCoefficient2;
    /// <summary>
    /// These three arrays are marked XmlIgnore and no attribute property fills them here, so each
    /// starts as five zeros.
    /// </summary>
    [XmlIgnore]
    public int[] Heros = new int[5];
    [XmlIgnore]
    public int[] Items = new int[5];
    [XmlIgnore]
    public int[] ItemCounts = new int[5];
}
