/*
 * Holds one item row from a TextDataTable and answers option-point and border-sprite queries about
 * it. ReadInfo parses enum columns by name and reads up to six option slots. The type already read
 * for slots 1 and 2 decides how each slot's point column is read; a weekly-acquire first slot
 * fills OptionPointDic_1 from a "type:amount" list instead of OptionPoint[0].
 * GetOptionPointWithType adjusts a base option value with the EquipUpAttributeTable row for an
 * enchant level. GetGradeSpriteName maps ItemColour to an ItemEnchantLine entry in the global
 * table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 아이템 
/// </summary>
public class ItemTableData : TableInfo
{
	public int ID;
	public ItemTypeEnum ItemType;
	public int Grade;
	public int ItemGrade;
	public int UseItem;
	public int Stack;
	public int SellItem;
	public int SellItemNO;
    public int OptionNO;
    
	public int EquipUpExp;
	public int MaxUpgrade;
	public int ItemColour;

	public int SupportType;
	public int MissionCheck;
	public int SupportTime;
	public int SkillID;
    public int SkillGaugeTime;
    public int GetGaugeTime;
    public int GetGaugeDie;
    public int MaxGauge;

	public int MixPoint;
	public int DivestID;
	public int DivestCount;
	public int AttributeID;
	public int UpStepID;
	public int GroupID;
	public int SetID;
	public int SetCount;
	public int Atlas;
	public int UseLevel;
	public TownObjectTypeEnum TownObjectType;


	public string name = "";
    public int EquipType;
	public string IconID = "";
    public string IconBackID = "";
	/// <summary>
	/// OptionType and OptionData are parallel by slot. A slot whose OptionType_n column is empty
	/// keeps the enum default and a null OptionData entry.
	/// </summary>
	public OptionTypeEnum[] OptionType = new OptionTypeEnum[6];
    public OptionTableData[] OptionData = new OptionTableData[6];

    public string Name
    { get { return name; } }

	/// <summary>
	/// Filled only when OptionType[0] is kWeek_Acquire; otherwise it stays empty and OptionPoint[0]
	/// holds the first point instead.
	/// </summary>
	public Dictionary<int, int> OptionPointDic_1 = new Dictionary<int, int>();
	public int[] OptionPoint = new int[6];
	private string OptionPointString_1;
	/// <summary>
	/// ReadInfo fills only the first four of these 21 slots, from GetWay1 to GetWay4; the rest stay
	/// 0.
	/// </summary>
	public int[] GetWay = new int[21];
    public string SkillName = "";
	public string BuffEffectCode = "";
    public string ToolTip = "";
    public string Note;

	// Set option
	public OptionTypeEnum[] SetOptionType = new OptionTypeEnum[3];
	/// <summary>
	/// SetOptionPoint is parallel to SetOptionType by index, each read from columns numbered 1 to
	/// 3.
	/// </summary>
	public int[] SetOptionPoint = new int[3];

    /// <summary>
    /// 인첸트에 의한 옵션 포인트 값 획득
    /// optionValue 은 기본적으로 OptionPoint의 값을 사용. 
    /// OptionPoint 이상 산출필요.
    /// </summary>
    public int GetOptionPointWithType(OptionTypeEnum optionType, int optionValue, int enchant)
    {
        // Starts from optionValue and returns it unchanged, truncated to int, when optionType is
        // kNONE_OPTION.
        float retValue = 0;
        retValue += optionValue;
		
		if (optionType != OptionTypeEnum.kNONE_OPTION)
		{
	        // Looks up the enchant-level row and scans every slot. Each slot whose type matches
	        // applies its rate, when non-zero, and then adds its plus value, in slot order. The
	        // float total is truncated by the final int cast.
	        EquipUpAttributeTableData attTableData = EquipUpAttributeTable.GetProperty(enchant);

	        for (int i = 0; i < attTableData.eOptionType.Length; i++)
	        { // 옵션 종류 체크
	            if (attTableData.eOptionType[i] == optionType)
	            {
	                if (attTableData.nOptionRate[i] != 0)
	                { // % 계산이 필요 하다면 받아오자.
	                    retValue *= (attTableData.nOptionRate[i] / 10000);
	                }

	                if (attTableData.nOptionPlus[i] != 0)
	                {// 고정 포인트가 필요 하다면 받아오자.
	                    retValue += attTableData.nOptionPlus[i];
	                }
	            }
	        }
		}

        return (int)retValue;
    }
	
	public bool AtlasType
	{
		// Convert.ToBoolean on an int gives true for any non-zero AtlasType column value and false
		// for 0.
		get { return System.Convert.ToBoolean(Atlas); }
	}

    public override void ReadInfo(TextDataTable table, int index)
    {
        ID = table.GetInt(index, "ID");
        name = table.GetString(index, "Name");
        // Enum.Parse ignores case but throws ArgumentException for an empty or unknown name, so
        // every row needs valid ItemType and TownObjectType text.
        ItemType = (ItemTypeEnum)System.Enum.Parse(typeof(ItemTypeEnum), table.GetString(index, "ItemType"), true);
		Grade = table.GetInt(index, "Grade");
		ItemGrade = table.GetInt(index, "ItemGrade");
		UseItem = table.GetInt(index, "UseItem");
		Stack = table.GetInt(index, "Stack");
        IconID = table.GetString(index, "IconID");
        IconBackID = table.GetString(index, "IconBackID");
		EquipUpExp = table.GetInt(index, "EquipUpExp");
		MaxUpgrade = table.GetInt(index, "MaxUpgrade");
        SellItem = table.GetInt(index, "SellItem");
        SellItemNO = table.GetInt(index, "SellItemNO");
        OptionNO = table.GetInt(index, "OptionNO");
		Atlas = table.GetInt(index, "AtlasType");
		UseLevel = table.GetInt(index, "UseLevel");
        ItemColour = table.GetInt(index, "ItemColour");
        TownObjectType = (TownObjectTypeEnum)System.Enum.Parse(typeof(TownObjectTypeEnum), table.GetString(index, "TownObjectType"), true);

        string optionTypeString = null;
        EquipType = table.GetInt(index, "EquipType");
        
        Note = table.GetString(index, "Note");
        // Reads columns OptionType_1 to OptionType_6 into slots 0 to 5 and resolves each non-empty
        // one to its OptionTable entry.
        for (int i = 0; i < 6; i++)
        {
            optionTypeString = table.GetString(index, "OptionType_" + (i + 1));
            if (string.IsNullOrEmpty(optionTypeString) == false)
            {
                OptionType[i] = (OptionTypeEnum)System.Enum.Parse(typeof(OptionTypeEnum), optionTypeString, true);
                OptionData[i] = OptionTable.GetPropertyFromOptionType(OptionType[i]);
            }
        }
		// 옵션 타입이 주간 보상 일 경우, 데이터 파싱 방식이 다름
		if(OptionType[0] == OptionTypeEnum.kWeek_Acquire)
		{
			OptionPointString_1 = table.GetString(index, "OptionPoint_1");
			
			// Text of four characters or fewer is skipped, leaving the dictionary empty; for
			// example "1:10" is ignored while "1:100" is parsed.
			if(OptionPointString_1.Length > 4)
			{
				string[] parsingArr_1 = OptionPointString_1.Split('|');
				
				for(int i=0; i<parsingArr_1.Length; i++)
				{
					// Each '|'-separated entry must be "type:amount" with integer parts; an entry
					// without ':' or with non-numeric text throws.
					string[] parsingArr_2 = parsingArr_1[i].Split(':');

					int type = int.Parse(parsingArr_2[0]);
					int amount = int.Parse(parsingArr_2[1]);

					// Repeated types are summed; for example "1:10|2:5|1:3" yields {1: 13, 2: 5}.
					if(OptionPointDic_1.ContainsKey(type))
						OptionPointDic_1[type] += amount;
					else
						OptionPointDic_1.Add(type, amount);
				}
			}
		}
		else
		{
        	OptionPoint[0] = table.GetInt(index, "OptionPoint_1");
		}

        // When the second option is kGIFT_Time, OptionPoint_2 is not read and OptionPoint[1] stays
        // 0.
        if (OptionType[1] != OptionTypeEnum.kGIFT_Time)
        {
            OptionPoint[1] = table.GetInt(index, "OptionPoint_2");
        }
        OptionPoint[2] = table.GetInt(index, "OptionPoint_3");
        OptionPoint[3] = table.GetInt(index, "OptionPoint_4");
        OptionPoint[4] = table.GetInt(index, "OptionPoint_5");
        OptionPoint[5] = table.GetInt(index, "OptionPoint_6");

		SupportType = table.GetInt(index, "SupportType");
		MissionCheck = table.GetInt(index, "MissionCheck");
		SupportTime = table.GetInt(index, "SupportTime");
		SkillID = table.GetInt(index, "SkillID");
        SkillName = table.GetString(index, "SkillName");
        SkillGaugeTime = table.GetInt(index, "SkillGaugeTime");
        GetGaugeTime = table.GetInt(index, "GetGaugeTime");
        GetGaugeDie = table.GetInt(index, "GetGaugeDie");
        MaxGauge = table.GetInt(index, "MaxGauge");
		BuffEffectCode = table.GetString(index, "BuffEffectCode");
		MixPoint = table.GetInt(index, "MixPoint");
		DivestID = table.GetInt(index, "DivestID");
		DivestCount = table.GetInt(index, "DivestCount");
        ToolTip = table.GetString(index, "ToolTip");
		AttributeID = table.GetInt(index, "AttributeID");
		UpStepID = table.GetInt(index, "UpStepID");
		GroupID = table.GetInt(index, "GroupID");
		GetWay[0] = table.GetInt(index, "GetWay1");
		GetWay[1] = table.GetInt(index, "GetWay2");
		GetWay[2] = table.GetInt(index, "GetWay3");
		GetWay[3] = table.GetInt(index, "GetWay4");

		SetID = table.GetInt(index, "SetID");
		SetCount = table.GetInt(index, "SetCount");
		
		// An empty SetOptionType column leaves that slot at the enum default, while its
		// SetOptionPoint is still read below.
		optionTypeString = table.GetString(index, "SetOptionType_1");
		if(string.IsNullOrEmpty(optionTypeString) == false)
			SetOptionType[0] = (OptionTypeEnum)System.Enum.Parse(typeof(OptionTypeEnum), optionTypeString, true);
		optionTypeString = table.GetString(index, "SetOptionType_2");
		if(string.IsNullOrEmpty(optionTypeString) == false)
			SetOptionType[1] = (OptionTypeEnum)System.Enum.Parse(typeof(OptionTypeEnum), optionTypeString, true);
		optionTypeString = table.GetString(index, "SetOptionType_3");
		if(string.IsNullOrEmpty(optionTypeString) == false)
			SetOptionType[2] = (OptionTypeEnum)System.Enum.Parse(typeof(OptionTypeEnum), optionTypeString, true);
		
		SetOptionPoint[0] = table.GetInt(index, "SetOptionPoint_1");
		SetOptionPoint[1] = table.GetInt(index, "SetOptionPoint_2");
		SetOptionPoint[2] = table.GetInt(index, "SetOptionPoint_3");
    }

	/// <summary>
	/// 슬롯에 필요한 셀렉터 정보를 가져온다.
	/// </summary>
	/// <returns>셀렉터 이름</returns>
	public string GetGradeSpriteName(bool hasAnotherEdge = false)
	{
		string spriteName = string.Empty;
		int Colour_Type = 0;

		// Same mapping as the hero sprite lookup: colours 1 to 3 give keys 0 to 2, 4 gives 5, and
		// 5 or any other value gives 3. For example, ItemColour 2 looks up "ItemEnchantLine1".
		switch(ItemColour)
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

		if(spriteData != null && string.IsNullOrEmpty(spriteData.StringNote) == false)
		{
			spriteName = spriteData.StringNote;
		}

		// When the caller has its own edge and ItemColour is 1, no sprite name is returned even if
		// the global row has one.
		if(hasAnotherEdge && ItemColour == 1)
			spriteName = string.Empty;

		return spriteName;
	}
}
