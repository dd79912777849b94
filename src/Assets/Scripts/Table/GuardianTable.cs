/*
 * Defines the XML layout of the guardian data table. GuardianTable maps its inherited DataList to
 * a Guardians element, and each Guardian child deserializes into a GuardianTableData. Most stats
 * come straight from XML attributes into public fields. Run speed, base attack IDs and skill IDs
 * go through wrapper properties that scale the value or split it into backing storage.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
//네비게이션

[XmlRootAttribute("GuardianTable")]
public class GuardianTable : Table<GuardianTableData>
{
	[XmlArrayAttribute("Guardians")]
	[XmlArrayItem("Guardian")]
	public GuardianTableData[] GuardianList
	{
		get { return DataList; }
		set { DataList = value; }
	}
}

public class GuardianTableData : BaseProperty
{
	[XmlAttribute("DataCode")]
    public string DataCode = string.Empty;
	[XmlAttribute("GuardianType")]
    public int GuardianType;
	[XmlAttribute("Rare")]
    public bool Rare;
	[XmlAttribute("Grade")]
    public int Grade;
	[XmlAttribute("LevelCheck")]
    public int LevelCheck;
	[XmlAttribute("BattleLevel")]
    public int BattleLevel;
	[XmlAttribute("AttributeID")]
    public int AttributeID;
	[XmlAttribute("SightDistance")]
    public int SightDistance;
	/// <summary>
	/// Holds run speed already divided by 100. It is set only through the RunSpeed property.
	/// </summary>
	[XmlIgnore]
    private float fRunSpeed;

    // Batlte
	[XmlAttribute("Attack")]
    public int Attack;
	/// <summary>
	/// The field is named Defence but is read from the Defense attribute.
	/// </summary>
	[XmlAttribute("Defense")]
    public int Defence;
	[XmlAttribute("HP")]
    public int HP;
	[XmlAttribute("BaseAttackRate")]
    public int BaseAttackRate;
	/// <summary>
	/// Has two slots, filled during deserialization by BaseAttackID_1 and BaseAttackID_2.
	/// </summary>
	[XmlIgnore]
    public int[] BaseAttackID = new int[2];
	[XmlAttribute("SkillCount")]
    public int SkillCount;
	/// <summary>
	/// Has four slots, but only indices 0 and 1 have XML attributes (SkillID_1 and SkillID_2), so
	/// indices 2 and 3 stay 0 after loading.
	/// </summary>
	[XmlIgnore]
    public int[] SkillID = new int[4];
	[XmlAttribute("RandomDamageRate")]
    public int RandomDamageRate;
	[XmlAttribute("CriticalRate")]
    public int CriticalRate;
	[XmlAttribute("CriticalDamage")]
    public int CriticalDamage;

    // Reinforce
	[XmlAttribute("SummonTime")]
    public int SummonTime;
	[XmlAttribute("UpGradeID")]
    public int UpGradeID;
	[XmlAttribute("UpTime")]
    public int UpTime;
	[XmlAttribute("UpGoldCount")]
    public int UpGoldCount;

    // Scaling
	[XmlAttribute("FxScale")]
    public int FxScale;
	[XmlAttribute("ColliderSize")]
    public int ColliderSize;
	[XmlAttribute("GradeCheck")]
    public int GradeCheck;
	[XmlAttribute("UpNeedJewelCount")]
    public int UpNeedJewelCount;

    //etc
	[XmlAttribute("IconID")]
    public string IconID = string.Empty;
	[XmlAttribute("DamageSound")]
    public string DamageSound = string.Empty;

	#region XML_Serialize_Attributes

	[XmlAttribute("RunSpeed")]
	public float RunSpeed
	{
		get { return fRunSpeed; }
		// Stores the attribute divided by 100, so 250 in XML becomes 2.5. The getter returns this
		// scaled value, not the raw number.
		set { fRunSpeed = value / 100.0f; }
	}
	[XmlAttribute("BaseAttackID_1")]
	public int BaseAttackID_1{ get { return BaseAttackID[0]; } set { BaseAttackID[0] = value; } }

	[XmlAttribute("BaseAttackID_2")]
	public int BaseAttackID_2{ get { return BaseAttackID[1]; } set { BaseAttackID[1] = value; } }

	[XmlAttribute("SkillID_1")]
	public int SkillID_1{ get { return SkillID[0]; } set { SkillID[0] = value; } }

	[XmlAttribute("SkillID_2")]
	public int SkillID_2{ get { return SkillID[1]; } set { SkillID[1] = value; } }

	#endregion

}
