/*
 * Holds one row of elemental attribute data that XmlSerializer reads from flat XML attributes.
 * Each of the five defense groups keeps six values in an int array marked XmlIgnore. Properties
 * suffixed _1 to _6 read and write indexes 0 to 5 of that array, so code can index the arrays
 * while the XML stays flat. Setting the attack attribute type also derives IconID, which is never
 * read from or written to the XML.
 */
using System.Xml.Serialization;
using UnityEngine;

public class AttributeTableData : BaseProperty
{
    [XmlAttribute("DefenseNothing")]
    public int DefenseNothing;

    /// <summary>
    /// This private backing field is marked XmlIgnore, so only the public property below is
    /// serialized.
    /// </summary>
    [XmlIgnore]
    private OptionTypeEnum attackAttributeType;
    [XmlAttribute("AttackAttributeType")]
    public OptionTypeEnum AttackAttributeType
    {
        // Every assignment rebuilds IconID from the enum's name, including the one XmlSerializer
        // makes while reading the AttackAttributeType attribute. For a member named X the result
        // is "attribute_X", and a value with no named member is formatted as its number.
        set
        {
            attackAttributeType = value;
            IconID = string.Format("attribute_{0}", attackAttributeType.ToString());
        }
        get
        {
            return attackAttributeType;
        }
    }

    /// <summary>
    /// Only the AttackAttributeType setter sets this, and the serializer ignores it. It stays null
    /// until that setter runs, for example when a row has no AttackAttributeType attribute.
    /// </summary>
    [XmlIgnore]
    public string IconID;

	/// <summary>
	/// The initializer allocates six slots before any attribute is read. The _1 to _6 properties
	/// below assume at least six, so replacing the array with a shorter one makes them throw
	/// IndexOutOfRangeException.
	/// </summary>
	[XmlIgnore]
	public int[] DefenseFire = new int[6];
    /// <summary>
    /// Attribute suffix n maps to array index n - 1, so DefenseFire_1 fills slot 0 and
    /// DefenseFire_6 fills slot 5. An attribute missing from a row leaves its slot at 0.
    /// </summary>
    [XmlAttribute("DefenseFire_1")]
    public int DefenseFire_1 { get { return DefenseFire[0]; } set { DefenseFire[0] = value; } }
    [XmlAttribute("DefenseFire_2")]
    public int DefenseFire_2 { get { return DefenseFire[1]; } set { DefenseFire[1] = value; } }
    [XmlAttribute("DefenseFire_3")]
    public int DefenseFire_3 { get { return DefenseFire[2]; } set { DefenseFire[2] = value; } }
    [XmlAttribute("DefenseFire_4")]
    public int DefenseFire_4 { get { return DefenseFire[3]; } set { DefenseFire[3] = value; } }
    [XmlAttribute("DefenseFire_5")]
    public int DefenseFire_5 { get { return DefenseFire[4]; } set { DefenseFire[4] = value; } }
    [XmlAttribute("DefenseFire_6")]
    public int DefenseFire_6 { get { return DefenseFire[5]; } set { DefenseFire[5] = value; } }

	/// <summary>
	/// Uses the same six-slot layout and suffix-to-index mapping as DefenseFire.
	/// </summary>
	[XmlIgnore]
	public int[] DefenseWater = new int[6];
    [XmlAttribute("DefenseWater_1")]
    public int DefenseWater_1 { get { return DefenseWater[0]; } set { DefenseWater[0] = value; } }
    [XmlAttribute("DefenseWater_2")]
    public int DefenseWater_2 { get { return DefenseWater[1]; } set { DefenseWater[1] = value; } }
    [XmlAttribute("DefenseWater_3")]
    public int DefenseWater_3 { get { return DefenseWater[2]; } set { DefenseWater[2] = value; } }
    [XmlAttribute("DefenseWater_4")]
    public int DefenseWater_4 { get { return DefenseWater[3]; } set { DefenseWater[3] = value; } }
    [XmlAttribute("DefenseWater_5")]
    public int DefenseWater_5 { get { return DefenseWater[4]; } set { DefenseWater[4] = value; } }
    [XmlAttribute("DefenseWater_6")]
    public int DefenseWater_6 { get { return DefenseWater[5]; } set { DefenseWater[5] = value; } }

	[XmlIgnore]
	public int[] DefenseTree = new int[6];
    [XmlAttribute("DefenseTree_1")]
    public int DefenseTree_1 { get { return DefenseTree[0]; } set { DefenseTree[0] = value; } }
    [XmlAttribute("DefenseTree_2")]
    public int DefenseTree_2 { get { return DefenseTree[1]; } set { DefenseTree[1] = value; } }
    [XmlAttribute("DefenseTree_3")]
    public int DefenseTree_3 { get { return DefenseTree[2]; } set { DefenseTree[2] = value; } }
    [XmlAttribute("DefenseTree_4")]
    public int DefenseTree_4 { get { return DefenseTree[3]; } set { DefenseTree[3] = value; } }
    [XmlAttribute("DefenseTree_5")]
    public int DefenseTree_5 { get { return DefenseTree[4]; } set { DefenseTree[4] = value; } }
    [XmlAttribute("DefenseTree_6")]
    public int DefenseTree_6 { get { return DefenseTree[5]; } set { DefenseTree[5] = value; } }

	[XmlIgnore]
	public int[] DefenseLight = new int[6];
    [XmlAttribute("DefenseLight_1")]
    public int DefenseLight_1 { get { return DefenseLight[0]; } set { DefenseLight[0] = value; } }
    [XmlAttribute("DefenseLight_2")]
    public int DefenseLight_2 { get { return DefenseLight[1]; } set { DefenseLight[1] = value; } }
    [XmlAttribute("DefenseLight_3")]
    public int DefenseLight_3 { get { return DefenseLight[2]; } set { DefenseLight[2] = value; } }
    [XmlAttribute("DefenseLight_4")]
    public int DefenseLight_4 { get { return DefenseLight[3]; } set { DefenseLight[3] = value; } }
    [XmlAttribute("DefenseLight_5")]
    public int DefenseLight_5 { get { return DefenseLight[4]; } set { DefenseLight[4] = value; } }
    [XmlAttribute("DefenseLight_6")]
    public int DefenseLight_6 { get { return DefenseLight[5]; } set { DefenseLight[5] = value; } }

	[XmlIgnore]
	public int[] DefenseDark = new int[6];
    [XmlAttribute("DefenseDark_1")]
    public int DefenseDark_1 { get { return DefenseDark[0]; } set { DefenseDark[0] = value; } }
    [XmlAttribute("DefenseDark_2")]
    public int DefenseDark_2 { get { return DefenseDark[1]; } set { DefenseDark[1] = value; } }
    [XmlAttribute("DefenseDark_3")]
    public int DefenseDark_3 { get { return DefenseDark[2]; } set { DefenseDark[2] = value; } }
    [XmlAttribute("DefenseDark_4")]
    public int DefenseDark_4 { get { return DefenseDark[3]; } set { DefenseDark[3] = value; } }
    [XmlAttribute("DefenseDark_5")]
    public int DefenseDark_5 { get { return DefenseDark[4]; } set { DefenseDark[4] = value; } }
    [XmlAttribute("DefenseDark_6")]
    public int DefenseDark_6 { get { return DefenseDark[5]; } set { DefenseDark[5] = value; } }

	[XmlAttribute("AttackAttributeGrade")]
	public int AttackAttributeGrade;
}
