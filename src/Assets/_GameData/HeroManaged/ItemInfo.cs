/*
 * Holds one item instance's state: its table id, uid, quality, enchant, experience, four slots and
 * values kept in SecureInt. Setting item_table_id looks up the matching ItemTableData once and
 * caches it for tableData. Quality is turned into a letter grade, which GetEquipGemCount then
 * turns into a gem count. GetEnchantGradeSpriteName caches a sprite name taken from the global
 * table, and the enchant and quality setters clear that cache so the next call builds it again.
 */
using UnityEngine;

public class ItemInfo
{
	int 			_id; /// id table id
	int 			_uid;
	int 			_equipCharacter;
	int 			_enchant;
	int 			_exp;
	int				_quality;

	ItemTableData	_itemTableData;
	string			_enchantGradeSpriteStr;

	int[]			_slot = new int[4];
	SecureInt		_enchantPoint = new SecureInt();
	SecureInt		_stackCount = new SecureInt();

	public long create_time = 0;	// 이 아이템이 생성된 시간
	public long expire_time = 0;	// 아이템 유효기간

	public bool isOldDesign;
	public int[] optiontype;
	public int[] optionvalue;

	public bool isSellState ;	// 팔기가 가능한가?
	public bool isEnchantInTableId;	// an inventory item's enchant is added to its table id, once
	

	#region PROPERTY
	public ItemTableData tableData
	{
		get { return _itemTableData; }
	}

	public string GetItemGradeToString()
	{
		// Quality1 to Quality5 map to S, A, B, C, D in that order; any other value gives "-".
		if (_quality == (int)eITEM_QUALITY.Quality1)
				return "S";
		else if (_quality == (int)eITEM_QUALITY.Quality2)
				return "A";
		else if (_quality == (int)eITEM_QUALITY.Quality3)
				return "B";
		else if (_quality == (int)eITEM_QUALITY.Quality4) 
			return "C";
		else if (_quality == (int)eITEM_QUALITY.Quality5)
				return "D";		
		else 
			return "-";
	}

	/// <summary>
	/// Works from the letter, not the raw quality: D or C gives 1, B gives 2, A gives 3, S gives 4,
	/// and "-" gives 0. For example, Quality3 becomes "B", which gives 2.
	/// </summary>
	public int GetEquipGemCount()
	{
		string grade = GetItemGradeToString();
		if (grade.Equals("D") || grade.Equals("C"))
		{
			return 1;
		}
		else if (grade.Equals("B"))
		{
			return 2;
		}
		else if (grade.Equals("A"))
		{
			return 3;
		}
		else if (grade.Equals("S"))
		{
			return 4;
		}
		
		return 0;
	}


	public int enchant
	{
		get { return _enchant; }
		set
		{
			_enchant = value;
			// Clearing the cached name makes GetEnchantGradeSpriteName look it up again for the
			// new value.
			_enchantGradeSpriteStr = null;
		}
	}

	public int exp
	{
		get { return _exp; }
		set { _exp = value; }
	}
	
	public int quality
	{
		get { return _quality; }
		set
		{
			_quality = value;
			_enchantGradeSpriteStr = null;
		}
	}

	public int equipCharacter
	{
		get { return _equipCharacter; }
		set
		{
			// Negative values are stored as 0; zero and above are kept as given.
			if (-1 < value)
				_equipCharacter = value;
			else
				_equipCharacter = 0;
		}
	}

	public int[] Slot
	{
		// Returns the backing array itself, so writes through it also change Slot1 to Slot4.
		get { return _slot; }
	}

	public int Slot1
	{
		get { return _slot[0]; }
		set { _slot[0] = value; }
	}

	public int Slot2
	{
		get { return _slot[1]; }
		set { _slot[1] = value; }
	}

	public int Slot3
	{
		get { return _slot[2]; }
		set { _slot[2] = value; }
	}
	
	public int Slot4
	{
		get { return _slot[3]; }
		set { _slot[3] = value; }
	}

	public int uid
	{
		get { return _uid; }
		set { _uid = value; }
	}

	public int item_table_id
	{
		get { return _id; }
		set
		{
			// Looks up only when the id changes. On a fresh item _id is 0, so setting 0 does no
			// lookup and tableData stays null. If the lookup fails, the previous table data is
			// kept and the error is logged.
			if (_id != value)
			{
				_id = value;

				ItemTableData data = ItemTable.GetProperty(_id);
				if (data != null)
				{
					_itemTableData = data;
				}
				else
				{
					NativeDebug.LogError(string.Format("Not found item table id [{0}]", _id));
				}
			}
		}
	}

	public int enchantPoint
	{
		get { return (int)_enchantPoint; }
		set { _enchantPoint = (SecureInt)value; }
	}

	public int stack_count
	{
		get { return _stackCount.Get(); }
		set { _stackCount.Set(value); }
	}
	#endregion

	
	public StoneInfo StoneGemInfo;

	public bool IsGodItemMaterial = false;
	


	#region METHOD

	/// <summary>
	/// 장비 아이템의 기본 색갈
	/// </summary>
	public static string DefaultEnchantGradeSpriteName()
	{
		// Uses the fixed name only when there is no ItemInven instance.
		if(ItemInven.Instance != null)
			return ItemInven.Instance.DefaultEnchantGradeSpriteName();
		
		return "Item_card_grade00";
	}

	/// <summary>
	/// 등급에 따른 장비 아이템 색갈을 구한다.
	/// </summary>
	public string GetEnchantGradeSpriteName()
	{
		// The key number does not follow quality order: Quality2 uses "ItemEnchantLine5" and
		// Quality1 uses "ItemEnchantLine3". If the entry is missing or its note is empty, the
		// method returns null, and the lookup runs again on the next call.
		if (string.IsNullOrEmpty(_enchantGradeSpriteStr))
		{
			int iGrade = 0;
			switch(_quality)
			{
			case (int)eITEM_QUALITY.Quality1:
				iGrade = 3; break;
			case (int)eITEM_QUALITY.Quality2:
				iGrade = 5; break;
			case (int)eITEM_QUALITY.Quality3:
				iGrade = 2; break;
			case (int)eITEM_QUALITY.Quality4:
				iGrade = 1; break;
			case (int)eITEM_QUALITY.Quality5:
				iGrade = 0; break;
			default:
				iGrade = 0; break;
			}

			// ItemEnchantLine0
			GlobalTableData data = Table<GlobalTableData>.GetProperty("ItemEnchantLine" + iGrade);

			if (data != null && !string.IsNullOrEmpty(data.StringNote))
				_enchantGradeSpriteStr = data.StringNote;
		}
		return _enchantGradeSpriteStr;
	}
	#endregion
};
