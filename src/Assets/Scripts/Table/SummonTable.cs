/*
 * Loads summon rows whose speed, sight distance and lifetime attributes are stored in hundredths
 * and scaled down when set.
 */
using System.Xml.Serialization;

[XmlRoot("SummonTable")]
public class SummonTable    : Table<SummonTableData>
{
   [XmlArray("Summons"), XmlArrayItem("Summon")]
   public SummonTableData[] SummonList
   {
       set { DataList = value; }
       get { return DataList; }
   }
}

public class SummonTableData : BaseProperty
{
    /// <summary>
    /// Bool attributes use the xs:boolean form, so true, false, 1 and 0 are accepted and any other
    /// text fails deserialization.
    /// </summary>
    [XmlAttribute("AttachType")]
    public bool AttachType;

	[XmlAttribute("DataCode")]
	public string DataCode = string.Empty;

	[XmlAttribute("SummonBoneName")]
	public string SummonBoneName = string.Empty;

	[XmlAttribute("AttachBoneName")]
	public string AttachBoneName = string.Empty;

	[XmlAttribute("MoveActive")]
	public bool MoveActive;

	[XmlIgnore]
	private float fMoveSpeed;
	/// <summary>
	/// The setter divides by 100 but the getter returns the scaled value. An XML value of 250
	/// therefore reads back as 2.5, and serializing writes 2.5 rather than 250. SightDistance and
	/// LifeTime behave the same way.
	/// </summary>
	[XmlAttribute("MoveSpeed")]
	public float MoveSpeed { get { return fMoveSpeed; } set { fMoveSpeed = value / 100f; } }

	[XmlIgnore]
	private float fSightDistance;
	[XmlAttribute("SightDistance")]
	public float SightDistance { get { return fSightDistance; } set { fSightDistance = value / 100f; } }

	[XmlIgnore]
	private float fLifeTime;
	[XmlAttribute("LifeTime")]
	public float LifeTime { get { return fLifeTime; } set { fLifeTime = value / 100f; } }

    [XmlAttribute("OwnerFollow")]
    public bool OwnerFollow;

	[XmlAttribute("UseSkill1_Count")]
	public int UseSkill1_Count;

	[XmlAttribute("Skill_1")]
	public int Skill_1;

	[XmlAttribute("UseSkill2_Count")]
	public int UseSkill2_Count;

	[XmlAttribute("Skill_2")]
	public int Skill_2;
}
