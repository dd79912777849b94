using System.Xml.Serialization;

/// <summary>
/// A skill: what it does, when the AI uses it (BeginSkillType with its note), its reach, its cool-time
/// (in hundredths of a second) and its options.
/// </summary>
public class SkillTableData : BaseProperty
{
	[XmlAttribute("SkillType")]
	public SkillType SkillType;
	[XmlAttribute("BeginSkillType")]
	public HeroBeginSkillTypeEnum BeginSkillType;
	[XmlAttribute("BeginSkillNo")]
	public int BeginSkillNo;
	[XmlAttribute("BeginSkillNote")]
	public int BeginSkillNote;
	[XmlAttribute("CoolTime")]
	public int CoolTime;
	[XmlAttribute("Distance")]
	public float Distance;
	[XmlAttribute("AnimationNumber")]
	public int AnimationNumber;
	[XmlAttribute("IconNO")]
	public string IconNO = string.Empty;
	[XmlAttribute("UpSkillID_1")]
	public int UpSkillID_1;
	[XmlAttribute("UpSkillID_2")]
	public int UpSkillID_2;

	/// <summary>The skill's level (its grade), the hearts that learning the next level costs, and its description.</summary>
	[XmlAttribute("Grade")]
	public int Grade;
	[XmlAttribute("UseHeart_1")]
	public int UseHeart_1;
	[XmlAttribute("ToolTip")]
	public string ToolTip = string.Empty;

	[XmlIgnore]
	public OptionTypeEnum[] OptionType = new OptionTypeEnum[2];
	[XmlAttribute("OptionType_1")]
	public OptionTypeEnum OptionType_1 { get { return OptionType[0]; } set { OptionType[0] = value; } }
	[XmlAttribute("OptionType_2")]
	public OptionTypeEnum OptionType_2 { get { return OptionType[1]; } set { OptionType[1] = value; } }

	[XmlIgnore]
	public int[] OptionPoint = new int[2];
	[XmlAttribute("OptionPoint_1")]
	public int OptionPoint_1 { get { return OptionPoint[0]; } set { OptionPoint[0] = value; } }
	[XmlAttribute("OptionPoint_2")]
	public int OptionPoint_2 { get { return OptionPoint[1]; } set { OptionPoint[1] = value; } }

	public int GetOptionPointWithType(OptionTypeEnum optionType)
	{
		int point = 0;
		for (int i = 0; i < OptionType.Length; i++)
		{
			if (OptionType[i] == optionType)
				point += OptionPoint[i];
		}
		return point;
	}
}
