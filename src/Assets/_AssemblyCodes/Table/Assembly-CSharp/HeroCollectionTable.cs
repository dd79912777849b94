/*
 * Holds one hero row read from XML by XmlSerializer. Plain attributes map straight onto int and
 * string fields. The five list attributes, CharacterID to CharacterID5, arrive as comma-separated
 * text. Each list property keeps the raw text in a private string, which its getter returns so
 * writing the row back reproduces the input. Its setter parses the same text into a matching int
 * array that XmlSerializer ignores. The serializer calls a setter only when its attribute is
 * present, so the array for a missing attribute stays null.
 */
using UnityEngine;
using System.Xml.Serialization;

public class HeroCollectionTableData : BaseProperty
{
    [XmlAttribute("HeroID")]
    public int HeroID;
    [XmlAttribute("MaxCount")]
    public int MaxCount;
    [XmlAttribute("GroupType")]
    public int GroupType;
    [XmlAttribute("OptionType")]
    public string OptionType;
    [XmlAttribute("OptionPoint")]
    public int OptionPoint;
    [XmlAttribute("AttributeType")]
    public int AttributeType;
    [XmlAttribute("Soulid1")]
    public int Soulid1;

    /// <summary>
    /// Parsed IDs from the CharacterID attribute, excluded from XML and filled only by that
    /// property's setter.
    /// </summary>
    [XmlIgnore]
    public int[] _CharacterID;
    /// <summary>
    /// Raw attribute text returned by the CharacterID getter.
    /// </summary>
    private string _temp1;
    [XmlIgnore]
    public int[] _CharacterID2;
    private string _temp2;
    [XmlIgnore]
    public int[] _CharacterID3;
    private string _temp3;
    [XmlIgnore]
    public int[] _CharacterID4;
    private string _temp4;
    [XmlIgnore]
    public int[] _CharacterID5;
    private string _temp5;

    [XmlAttribute("CharacterID")]
    public string CharacterID
    {
        get { return _temp1; }
        set
        {
            _temp1 = value;

            // Every comma-separated piece must be an integer. int.Parse allows surrounding spaces,
            // so "101, 102,103" yields {101, 102, 103}, while an empty piece, as from a trailing
            // comma, throws FormatException.
            string[] temp = value.Split(',');
            int length = temp.Length;
            _CharacterID = new int[length];

            for (int i = 0; i < length; i++)
            {
                _CharacterID[i] = int.Parse(temp[i]);
            }
        }
    }

    [XmlAttribute("CharacterID2")]
    public string CharacterID2
    {
        get { return _temp2; }
        set
        {
            _temp2 = value;

            // Same split-and-parse as CharacterID, filling _CharacterID2; CharacterID3 to
            // CharacterID5 repeat it for their own arrays.
            string[] temp = value.Split(',');
            int length = temp.Length;
            _CharacterID2 = new int[length];

            for (int i = 0; i < length; i++)
            {
                _CharacterID2[i] = int.Parse(temp[i]);
            }
        }
    }

    [XmlAttribute("CharacterID3")]
    public string CharacterID3
    {
        get { return _temp3; }
        set
        {
            _temp3 = value;

            string[] temp = value.Split(',');
            int length = temp.Length;
            _CharacterID3 = new int[length];

            for (int i = 0; i < length; i++)
            {
                _CharacterID3[i] = int.Parse(temp[i]);
            }
        }
    }

    [XmlAttribute("CharacterID4")]
    public string CharacterID4
    {
        get { return _temp4; }
        set
        {
            _temp4 = value;

            string[] temp = value.Split(',');
            int length = temp.Length;
            _CharacterID4 = new int[length];

            for (int i = 0; i < length; i++)
            {
                _CharacterID4[i] = int.Parse(temp[i]);
            }
        }
    }

    [XmlAttribute("CharacterID5")]
    public string CharacterID5
    {
        get { return _temp5; }
        set
        {
            _temp5 = value;

            string[] temp = value.Split(',');
            int length = temp.Length;
            _CharacterID5 = new int[length];

            for (int i = 0; i < length; i++)
            {
                _CharacterID5[i] = int.Parse(temp[i]);
            }
        }
    }
}
