/*
 * Holds one hero row read from a TextDataTable and derives display text from it. ReadInfo copies
 * each column into public fields. Speed, dash and sight values go through setters that divide by
 * 100, and the numbered skill and base-attack columns go into fixed-size arrays. Name,
 * HeroTypeToString and GetGradeSpriteName read the loaded Colour, HeroType and AttackType fields,
 * so their results reflect the row only after ReadInfo has run. GetGradeSpriteName maps Colour to
 * an ItemEnchantLine key and returns the sprite name stored under it in the global table.
 */
using UnityEngine;


/// <summary>
/// One instance describes one hero row; every field is filled by ReadInfo from the column of the
/// same or a similar name.
/// </summary>
public class HeroTableData : TableInfo
{
    public int ID;
    public string name = "";
    public int PublicNotice = 0;
    public string DataCode = "";
    public int HeroType = 0;
    public int HeroGroup = 0;
    public int Grade = 0;
    /// <summary>
    /// These three private fields are written only through the RunSpeed, DashDistance and DashSpeed
    /// setters, so they always hold the column value already divided by 100.
    /// </summary>
    float fRunSpeed;
    float fDashDistance;
    float fDashSpeed;
    public int Attack;
    public int Defence;
    public int HP;
    public int EnchantRate = 0;
    public int BaseAttackRate = 0;
    /// <summary>
    /// Two slots back BaseAttackID_1 and BaseAttackID_2 (indexes 0 and 1), so the array length must
    /// stay at two or those properties go out of range.
    /// </summary>
    public int[] BaseAttackID = new int[2];
	/// <summary>
	/// Four slots back SkillID_1 to SkillID_4 (indexes 0 to 3); SkillCount is read separately and
	/// is not checked against this length.
	/// </summary>
	public int[] SkillID = new int[4];
	public string SkillName_1 = "";
	public string SkillName_2 = "";
	public string SkillName_3 = "";
	public string SkillName_4 = "";
    public int Category = 0;
    public int SkillCount = 0;
    public int HeroUpExp = 0;
    public int SkillGCooltime = 0;
    public int RandomDamageRate = 0;
    public int CriticalRate = 0;
    public int CriticalDamage = 0;
    public int HPRecover = 0;
    public int RecoverTime = 0;
    public int ChangeCoolTime = 0;
    public int AttributeType = 0;
    public int MaxUpgrade = 0;
    public int SellItem = 0;
    public int SellItemCount = 0;
    public int FxScale = 0;
    public int IsCollision = 0;
    public int ColliderSize = 0;
    public CommonInfoUI.GetWayEnum GetWay;
    public float fSightDistance; 
    public int ResolvefragmentID1;
    public int ResolvefragmentCount1;
    public int ResolvefragmentID2;
    public int ResolvefragmentCount2;
    public string IconID = "";
	public string Tooltip = "";
	public string DamageSound = "";

    public string Name
    {
        get
        {
            // Whatever the HeroType, the result is the colour prefix HeroGradeColor returns for
            // Colour, then the raw name, then the "[-]" closing tag. Colour must therefore be
            // loaded before this is read.
            string name = this.name;
            if (HeroType != 4 && HeroType != 3)
            {
                name = string.Format("{0}{1}[-]", HeroGradeColor.GetHeroGradeColor(Colour), name);
            }
            else
            {
                name = string.Format("{0}{1}[-]", HeroGradeColor.GetHeroGradeColor(Colour), name);
            }
            return name;
        }

        set
        {
            // The setter stores the raw text, so reading Name back returns the decorated form, not
            // the value assigned.
            name = value;
        }
    }

    public string HeroTypeToString
    {
        get
        {
            string heroTypeString = string.Empty;

            // AttackType 1 selects the AttackDistance_1 text and any other value, including 0,
            // selects AttackDistance_2; the hero-type text is then appended to it.
            if (AttackType == 1)
            {
                heroTypeString = InGameMessageTable.GetPropertyFromLanguage("AttackDistance_1");
            }
            else
            {
                heroTypeString = InGameMessageTable.GetPropertyFromLanguage("AttackDistance_2");
            }

            // HeroType 0 to 4 each append one message key. For example, AttackType 1 with HeroType
            // 2 gives the AttackDistance_1 text followed by the SupportType text.
            switch (HeroType)
            {
                case 0:
                    heroTypeString += InGameMessageTable.GetPropertyFromLanguage("AttackType");
                    break;
                case 1:
                    heroTypeString += InGameMessageTable.GetPropertyFromLanguage("DefenseType");
                    break;
                case 2:
                    heroTypeString += InGameMessageTable.GetPropertyFromLanguage("SupportType");
                    break;
                case 3:
                    heroTypeString += InGameMessageTable.GetPropertyFromLanguage("MaterialType");
                    break;
                case 4:
                    heroTypeString += InGameMessageTable.GetPropertyFromLanguage("IntensityType");
                    break;
                default:
                    // An unknown HeroType discards the distance text already built, so the
                    // property returns an empty string and only the log records the value.
                    heroTypeString = string.Empty;
                    Debug.Log(string.Format("There is No Herotype of [{0}]", HeroType));
                    break;
            }

            return heroTypeString;
        }
    }

    public float RunSpeed
    {
        get
        {
            return fRunSpeed;
        }
        set
        {
            // The table stores these values multiplied by 100; for example a RunSpeed column of
            // 350 is stored as 3.5. The getter returns the scaled value, so assigning a value read
            // from this property back to it divides by 100 again.
            fRunSpeed = ((float)value / 100);
        }
    }
    public float DashDistance
    {
        get
        {
            return fDashDistance;
        }
        set
        {
            fDashDistance = ((float)value / 100);
        }
    }

    public float DashSpeed
    {
        get
        {
            return fDashSpeed;
        }
        set
        {
            fDashSpeed = ((float)value / 100);
        }
    }

    public int BaseAttackID_1
    {
        get
        {
            // BaseAttackID_1 and the other numbered properties below are named views onto array
            // slots, which lets ReadInfo fill the arrays by assigning each column name.
            return BaseAttackID[0];
        }
        set
        {
            BaseAttackID[0] = value;
        }
    }

    public int BaseAttackID_2
    {
        get
        {
            return BaseAttackID[1];
        }
        set
        {
            BaseAttackID[1] = value;
        }
    }

    public int SkillID_1
    {
        get
        {
            return SkillID[0];
        }
        set
        {
            SkillID[0] = value;
        }
    }

    public int SkillID_2
    {
        get
        {
            return SkillID[1];
        }
        set
        {
            SkillID[1] = value;
        }
    }

    public int SkillID_3
    {
        get
        {
            return SkillID[2];
        }
        set
        {
            SkillID[2] = value;
        }
    }

    public int SkillID_4
    {
        get
        {
            return SkillID[3];
        }
        set
        {
            SkillID[3] = value;
        }
    }

    public float SightDistance
    {
        get
        {
            return fSightDistance;
        }
        set
        {
            // Same divide-by-100 rule as RunSpeed; a column value of 1200 gives a sight distance
            // of 12.
            fSightDistance = ((float)value / 100);
        }
    }

    /// <summary>
    /// Both lists stay null when the row's column is "0"; otherwise they hold the '|'-separated
    /// entries.
    /// </summary>
    public string[] EffectList;
    public string[] SoundList;


    public int soulid1;
    public int soulid2;
    public int soulnum1;
    public int soulnum2;
    public string Motto;
    public int[] DropOutId = new int[5];
    public string[] DropOutName = new string[5];
    public int MinMaxEvolution;
    public int BookGroup;
    public int HeroColour = 0;
    public int[] Fetters = new int[5];
    public int Quality = 0;
    /// <summary>
    /// Colour drives both the decorated Name and the sprite lookup in GetGradeSpriteName.
    /// </summary>
    public int Colour = 0;
    public string Race;
    public int AttackType = 0;

    public int EnhanceNeedItem;
    public int EnhanceReturnItem;
    public string Title = "";
    public string ToolTip = "";

    /// <summary>
    /// Reads every column for row index. The assignments to RunSpeed, DashDistance, DashSpeed and
    /// SightDistance go through the scaling setters, and the numbered ID properties go through
    /// their array slots.
    /// </summary>
    public override void ReadInfo(TextDataTable table, int index)
    {
        ID = table.GetInt(index, "ID");
        name = table.GetString(index, "Name");
        PublicNotice = table.GetInt(index, "PublicNotice");
        DataCode = table.GetString(index, "DataCode");
        HeroType = table.GetInt(index, "HeroType");
        HeroGroup = table.GetInt(index, "HeroGroup");
        Grade = table.GetInt(index, "Grade");
        RunSpeed = table.GetInt(index, "RunSpeed");
        DashDistance = table.GetInt(index, "DashDistance");
        DashSpeed = table.GetInt(index, "DashSpeed");
        Attack = table.GetInt(index, "Attack");
        Defence = table.GetInt(index, "Defence");
        HP = table.GetInt(index, "HP");
        EnchantRate = table.GetInt(index, "EnchantRate");
        HeroUpExp = table.GetInt(index, "HeroUpExp");
        BaseAttackRate = table.GetInt(index, "BaseAttackRate");
        BaseAttackID_1 = table.GetInt(index, "BaseAttackID_1");
        BaseAttackID_2 = table.GetInt(index, "BaseAttackID_2");
        SkillCount = table.GetInt(index, "SkillCount");
        SkillID_1 = table.GetInt(index, "SkillID_1");
        SkillID_2 = table.GetInt(index, "SkillID_2");
        SkillID_3 = table.GetInt(index, "SkillID_3");
        SkillID_4 = table.GetInt(index, "SkillID_4");
        SkillName_1 = table.GetString(index, "SkillName_1");
        SkillName_2 = table.GetString(index, "SkillName_2");
        SkillName_3 = table.GetString(index, "SkillName_3");
        SkillName_4 = table.GetString(index, "SkillName_4");
        SkillGCooltime = table.GetInt(index, "SkillGCooltime");
        RandomDamageRate = table.GetInt(index, "RandomDamageRate");
        CriticalRate = table.GetInt(index, "CriticalRate");
        CriticalDamage = table.GetInt(index, "CriticalDamage");
        HPRecover = table.GetInt(index, "HPRecover");
        RecoverTime = table.GetInt(index, "RecoverTime");
        ChangeCoolTime = table.GetInt(index, "ChangeCoolTime");
        AttributeType = table.GetInt(index, "AttributeType");
        MaxUpgrade = table.GetInt(index, "MaxUpgrade");
        SellItem = table.GetInt(index, "SellItem");
        SellItemCount = table.GetInt(index, "SellItemCount");
        FxScale = table.GetInt(index, "FxScale");
        IsCollision = table.GetInt(index, "IsCollision");
        ColliderSize = table.GetInt(index, "ColliderSize");
        IconID = table.GetString(index, "IconID");
		Tooltip = table.GetString(index, "Tooltip");
		DamageSound = table.GetString(index, "DamageSound");
        // Enum.Parse ignores case here but throws ArgumentException for an empty or unknown name,
        // so each hero row needs a valid GetWay text.
        GetWay = (CommonInfoUI.GetWayEnum)System.Enum.Parse(typeof(CommonInfoUI.GetWayEnum), table.GetString(index, "GetWay"), true);
        Title = table.GetString(index, "Title");
        ToolTip = table.GetString(index, "Tooltip");
        soulid1 = table.GetInt(index, "Soulid1");
        soulid2 = table.GetInt(index, "Soulid2");
        soulnum1 = table.GetInt(index, "Soulnum1");
        soulnum2 = table.GetInt(index, "Soulnum2");
        Motto = table.GetString(index, "Motto");
        DropOutId[0] = table.GetInt(index, "DropOutID1");
        DropOutId[1] = table.GetInt(index, "DropOutID2");
        DropOutId[2] = table.GetInt(index, "DropOutID3");
        DropOutId[3] = table.GetInt(index, "DropOutID4");
        DropOutId[4] = table.GetInt(index, "DropOutID5");
        DropOutName[0] = table.GetString(index, "DropOutName1");
        DropOutName[1] = table.GetString(index, "DropOutName2");
        DropOutName[2] = table.GetString(index, "DropOutName3");
        DropOutName[3] = table.GetString(index, "DropOutName4");
        DropOutName[4] = table.GetString(index, "DropOutName5");
        MinMaxEvolution = table.GetInt(index, "MinMaxEvolution");
        SightDistance = table.GetInt(index, "SightDistance");
        ResolvefragmentID1 = table.GetInt(index, "ResolvefragmentID1");
        ResolvefragmentCount1 = table.GetInt(index, "ResolvefragmentCount1");
        ResolvefragmentID2 = table.GetInt(index, "ResolvefragmentID2");
        ResolvefragmentCount2 = table.GetInt(index, "ResolvefragmentCount2");
        BookGroup = table.GetInt(index, "BookGroup");
        HeroColour = table.GetInt(index, "HeroColour");
        string effectString = table.GetString(index, "EffectList");
        string soundString = table.GetString(index, "SoundList");

        // "0" in the column means no effects. Any other text is split on '|'; for example
        // "fxA|fxB" gives two entries, and text without '|' gives a single entry.
        if (!effectString.Equals("0"))
        {
            EffectList = effectString.Split('|');
        }

        if (!soundString.Equals("0"))
        {
            SoundList = soundString.Split('|');
        }
        // The five Fetter columns fill Fetters in order, matching the array length of five.
        Fetters[0] = table.GetInt(index, "Fetter1");
        Fetters[1] = table.GetInt(index, "Fetter2");
        Fetters[2] = table.GetInt(index, "Fetter3");
        Fetters[3] = table.GetInt(index, "Fetter4");
        Fetters[4] = table.GetInt(index, "Fetter5");
        Quality = table.GetInt(index, "Quality");
        // Colour is read near the end of the method, so Name and GetGradeSpriteName reflect this
        // row only once the whole method has run.
        Colour  = table.GetInt(index, "Colour");
        Race = table.GetString(index, "race");
        AttackType = table.GetInt(index, "AttackType");
        Category = table.GetInt(index, "Category");
        EnhanceNeedItem = table.GetInt(index, "EnhanceNeedItem");
        EnhanceReturnItem = table.GetInt(index, "EnhanceReturnItem");
    }

    /// <summary>
    /// 슬롯에 필요한 셀렉터 정보를 가져온다.
    /// </summary>
    /// <returns>셀렉터 이름</returns>
    public string GetGradeSpriteName()
    {
        string spriteName = string.Empty;
        int Colour_Type = 0;

        // Colour 1, 2 and 3 map to keys 0, 1 and 2, Colour 4 maps to 5, and 5 or any other value
        // maps to 3. For example, Colour 4 looks up "ItemEnchantLine5".
        switch (Colour)
        {
            case 1:
                Colour_Type = 0;
                break;
            case 2:
                Colour_Type = 1;
                break;
            case 3:
                Colour_Type = 2;
                break;
            case 4:
                Colour_Type = 5;
                break;
            case 5:
                Colour_Type = 3;
                break;
            default:
                Colour_Type = 3;
                break;
        }

        GlobalTableData spriteData = Table<GlobalTableData>.GetProperty("ItemEnchantLine" + Colour_Type);

        // A missing global row or an empty StringNote leaves the result as an empty string rather
        // than null.
        if (spriteData != null && !string.IsNullOrEmpty(spriteData.StringNote))
        {
            spriteName = spriteData.StringNote;
        }

        return spriteName;
    }
}
