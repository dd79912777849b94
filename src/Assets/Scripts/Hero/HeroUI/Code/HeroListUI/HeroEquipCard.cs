/*
 * Fills one hero card in the equipment list with the hero's portrait, grade, experience bar, its
 * weapon, armor and accessory slots, its elemental slot and the set-item badge, all built from a
 * HeroInfo and the item inventory. UpdateCard is the entry point: it stores the hero, redraws
 * every slot, syncs the selected/unselected look with HeroUIEquipInfo, and only then records the
 * current equipment ids in _equipIds. On the next UpdateCard, such as one made through
 * RefreshCard, those stored ids are compared with the new ones, and a slot whose id changed gets
 * an equip effect. The click handlers skip their work while TopInfoUI is in the sell-all-ready
 * state, and otherwise pass the selection to HeroUIEquipInfo and HeroUIEquipList.
 */
using System;
using UnityEngine;

/// <summary>
/// Each card reads and writes the shared singletons HeroUIEquipInfo, HeroUIEquipList, HeroUIEquip,
/// ItemInven and TopInfoUI, so those must exist before the card is updated or clicked.
/// </summary>
public class HeroEquipCard : MonoBehaviour
{
	/// <summary>
	/// Indexes into _equipIds, so a slot's previous id can be compared with the new one.
	/// </summary>
	private const int										WEAPON = 0;
	private const int										ARMOR = 1;
	private const int										ACCESSORY = 2;
	private const int										ELEMENTAL = 3;
	
	/// <summary>
	/// Sprite names put on the slot buttons when a slot is empty or its item cannot be found.
	/// </summary>
	private const string									BLANK_WEAPON = "window_slot_weapon";
	private const string									BLANK_ARMOR = "window_slot_armor";
	private const string									BLANK_ACCESSORY = "window_slot_acce";
	/// <summary>
	/// Empty until the first UpdateCard with both elemental sprites set, which gives it the fixed
	/// fallback; after that it is non-empty, so later updates fetch it from the global table.
	/// </summary>
	private string											_strBackElemental = "";
	
	private HeroInfo										_heroInfo;
	public UISprite											_imagePortrait;
	public UILabel											_labelLevel;
	
	public UITable											_gradeTable;
	public UISprite[]										_spriteStars;
	public UILabel											_labelStarCount;
	public UILabel											_lblHeroLevelPercent;
	public UISprite											_expImage;
	public UILabel											_lblHeroLevel;
	
	public UISprite											_imageWeapon;
	public UISprite											_SpriteWeaponGrade;
	public UILabel											_labelWeaponGrade;
	
	public UISprite											_imageArmor;
	public UISprite											_SpriteArmorGrade;
	public UILabel											_labelArmorGrade;
	
	public UISprite											_imageAccessory;
	public UISprite											_SpriteAccessoryGrade;
	public UILabel											_labelAccessoryGrade;
	
	public UISprite											_imageElemental;
	public UISprite											_imageBackElemental;
	
	public UIDragCamera[]									_dragCameras;
	
	public UISprite											_backgroundImg;
	public UISprite											_backSelectImg;
	
	public UIButton[]										_buttonEquips;
	public GameObject 										_prefabEquipEffect;
	public GameObject										_prefabEquipEffectAttribute;
	
	/// <summary>
	/// Holds the ids from the previous UpdateCard; it stays null until the first update ends, so
	/// the first draw never spawns equip effects.
	/// </summary>
	private int[]											_equipIds = null;
	
	/// <summary>
	/// One check mark per equipment tab, indexed by tab number minus one.
	/// </summary>
	public UISprite[] _spriteEquipCheckMarks;
	public UISprite _spriteSetItem;
	
	/// <summary>
	/// Per slot (0 weapon, 1 armor, 2 accessory) enchant-grade sprite and "+N" label.
	/// </summary>
	public UISprite[] _spriteEnchantGrades;
	public UILabel[] _txtEnchantLable;
	
	/// <summary>
	/// Connects the drag cameras once, when the card starts running.
	/// </summary>
	private void Start()
	{
		UpdateDragCamera();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);
	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Gives every drag camera that has no camera yet the shared scroll camera, so dragging on the
	/// card scrolls the list; cameras that already have one keep it.
	/// </summary>
	private void UpdateDragCamera()
	{
		if (HeroUIEquipInfo.Instance != null && HeroUIEquipInfo.Instance._scrollCamera != null)
		{
			UIDraggableCamera scrollCamera = HeroUIEquipInfo.Instance._scrollCamera;
			for (int i = 0; i < _dragCameras.Length; ++i)
			{
				if (_dragCameras[i].draggableCamera == null)
				{
					_dragCameras[i].draggableCamera = scrollCamera;
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the experience bar and percent label for the stored hero; the argument is replaced by
	/// _heroInfo straight away.
	/// </summary>
	private void ExpChange (HeroInfo hero)
	{
		hero = _heroInfo;
		int allExp = 0;
		int grade = hero.tableData.Grade;
		
		// 최대 레벨 입니다.
		int maxLevel = GlobalTable.GetProperty("MaxHeroLevel").Note;
		// At or above the max level from the global table the bar is full and shows "(Max)"
		// without a level-table lookup.
		if (maxLevel <= hero.level)
		{
			_expImage.fillAmount = 1.0f;
			_lblHeroLevelPercent.text = "(Max)";
			return;
		}
		
		// Experience needed is read from the row of the next level, indexed by hero grade.
		LevelTableData tableData = System.Array.Find(LevelTable.DataList, delegate(LevelTableData levelData)
		{
			return levelData.Level == hero.level + 1;
		});
		
		if (tableData != null)
		{
			int maxGrade = GlobalTable.GetProperty("MaxGrade").Note;
			if (grade > 0 && grade <= maxGrade)
			{
				// A grade of 0, a grade above MaxGrade, or a grade longer than the LevelUpExp
				// array falls through to the empty "-" display.
				if (grade <= tableData.LevelUpExp.Length)
				{
					// Example: grade 3 reads LevelUpExp[2]; with exp 450 and 1000 needed, fill is
					// 0.45 and the label shows "45%", since the cast to int cuts the fraction.
					allExp = tableData.LevelUpExp[grade - 1];
					float fillAmount = (float)hero.exp / (float)allExp;
					_expImage.fillAmount = fillAmount;
					_lblHeroLevelPercent.text = string.Format("{0}%", (int)(fillAmount * 100));
					return;
				}
			}
		}
		
		// Shown when no row exists for the next level or the grade is out of range.
		_expImage.fillAmount = 0;
		_lblHeroLevelPercent.text = "-";
	}
	
	/// <summary>
	/// Redraws the whole card; a null info changes nothing. isEffect allows equip effects on slots
	/// whose id differs from the previous update.
	/// </summary>
	public void UpdateCard(HeroInfo info, bool isEffect)
	{
		if (info != null)
		{
			_heroInfo = info;
			
			if (_imagePortrait != null)
			{
				_imagePortrait.spriteName = info.tableData.IconID;
			}
			
			if (_labelLevel != null)
			{
				_labelLevel.text = string.Format("LV.{0}", info.level);
			}
			
			int grade = info.tableData.Grade;
			
			// Only the first star sprite is turned on; the grade number is shown in the label
			// beside it.
			_spriteStars[0].gameObject.SetActive(true);
			_labelStarCount.text = grade.ToString();
			
			
			// Called after _heroInfo is set, because ExpChange reads the field and not its
			// argument.
			ExpChange(_heroInfo);
			
			ItemInfo itemInfo;
			
	        // The weapon, armor and accessory blocks follow the same pattern with slot indexes 0,
	        // 1 and 2.
	        int weaponID = info.weapon_id;
			itemInfo = ItemInven.Instance.GetItemInfo(weaponID);
			// The slot is drawn as equipped only if the id is positive, the inventory knows the
			// item and all three weapon widgets exist; otherwise it is drawn empty.
			if (0 < weaponID
				&& itemInfo != null
				&& _imageWeapon != null
				&& _SpriteWeaponGrade != null
				&& _labelWeaponGrade != null)
			{
				if (itemInfo != null)
				{
					// Items whose AtlasType flag is set live in the Plus atlas; the sprite must
					// come from the same atlas the icon name belongs to.
					_imageWeapon.atlas = itemInfo.tableData.AtlasType ?
						LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
					_buttonEquips[0].normalSprite = itemInfo.tableData.IconID;
					_labelWeaponGrade.text = itemInfo.tableData.Grade.ToString();
					
					// Comparing with _equipIds before they are overwritten at the end of
					// UpdateCard is what marks a newly changed weapon; the effect is added as a
					// child of the slot image.
					if (_equipIds != null && isEffect && _equipIds[WEAPON] != info.weapon_id &&_prefabEquipEffect != null)
					{
						NGUITools.AddChild(_imageWeapon.gameObject, _prefabEquipEffect);
					}
					
					_SpriteWeaponGrade.gameObject.SetActive(true);
					
					// The enchant-grade sprite is hidden when the item gives no sprite name; the
					// array bound check lets a card have fewer grade sprites than slots.
					if(_spriteEnchantGrades.Length > 0 && _spriteEnchantGrades[0] != null)
					{
						string gradeSprite = itemInfo.GetEnchantGradeSpriteName();
						if(gradeSprite != null)
						{
							if(!_spriteEnchantGrades[0].gameObject.activeSelf)
							{
								_spriteEnchantGrades[0].gameObject.SetActive(true);
							}
							_spriteEnchantGrades[0].spriteName = gradeSprite;
						}
						else
						{
							_spriteEnchantGrades[0].gameObject.SetActive(false);
						}
					}
					// Only a positive enchant shows a "+N" label, for example enchant 5 shows
					// "+5".
					if(itemInfo.enchant > 0)
					{
						_txtEnchantLable[0].gameObject.SetActive(true);
						_txtEnchantLable[0].text = string.Format("+{0}", itemInfo.enchant);
					}
					else
					{
						_txtEnchantLable[0].gameObject.SetActive(false);
					}
					
				}
			}
			else
			{
				// Empty slot: the blank sprite lives in the normal item atlas, so the atlas is
				// reset before the blank sprite name is set.
				_imageWeapon.atlas = LinkObjects.Instance.ItemAtlas;
				_buttonEquips[0].normalSprite = BLANK_WEAPON;
				_SpriteWeaponGrade.gameObject.SetActive(false);
				// A positive id with no inventory item is logged and cleared on the HeroInfo
				// itself, so the zero is what _equipIds stores and what the click handlers read
				// later.
				if (0 < info.weapon_id)
				{
					NativeDebug.LogError(string.Format("[Error/HeroEquipCard] there is no weapon_id : {0}", info.weapon_id ));
					info.weapon_id = 0;
				}
				
				// An empty slot still shows the default enchant-grade frame, unless no default
				// name is returned.
				if(_spriteEnchantGrades.Length > 0 && _spriteEnchantGrades[0] != null)
				{
				
					string gradeSprite = ItemInfo.DefaultEnchantGradeSpriteName();
					if(gradeSprite != null)
					{
						if(!_spriteEnchantGrades[0].gameObject.activeSelf)
						{
							_spriteEnchantGrades[0].gameObject.SetActive(true);
						}
						_spriteEnchantGrades[0].spriteName = gradeSprite;
					}
					else
					{
						_spriteEnchantGrades[0].gameObject.SetActive(false);
					}
				}
				_txtEnchantLable[0].gameObject.SetActive(false);
			}
			
			// Armor follows the weapon pattern with slot index 1 and the BLANK_ARMOR sprite.
			int armorID = info.armor_id;
			itemInfo = ItemInven.Instance.GetItemInfo(armorID);
			if (0 < armorID
				&& itemInfo != null
				&& _imageArmor != null
				&& _SpriteArmorGrade != null
				&& _labelArmorGrade != null)
			{
				_imageArmor.atlas = itemInfo.tableData.AtlasType ?
					LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
				_buttonEquips[1].normalSprite = itemInfo.tableData.IconID;
				_labelArmorGrade.text = itemInfo.tableData.Grade.ToString();
				
				if (_equipIds != null && isEffect && _equipIds[ARMOR] != info.armor_id && _prefabEquipEffect != null)
				{
					NGUITools.AddChild(_imageArmor.gameObject, _prefabEquipEffect);
				}
				
				_SpriteArmorGrade.gameObject.SetActive(true);
				
				if(_spriteEnchantGrades.Length > 1 && _spriteEnchantGrades[1] != null)
				{
					string gradeSprite = itemInfo.GetEnchantGradeSpriteName();
					if(gradeSprite != null)
					{
						if(!_spriteEnchantGrades[1].gameObject.activeSelf)
						{
							_spriteEnchantGrades[1].gameObject.SetActive(true);
						}
						_spriteEnchantGrades[1].spriteName = gradeSprite;
					}
					else
					{
						_spriteEnchantGrades[1].gameObject.SetActive(false);
					}
				}
				if(itemInfo.enchant > 0)
				{
					_txtEnchantLable[1].gameObject.SetActive(true);
					_txtEnchantLable[1].text = string.Format("+{0}", itemInfo.enchant);
				}
				else
				{
					_txtEnchantLable[1].gameObject.SetActive(false);
				}
			}
			else
			{
				_imageArmor.atlas = LinkObjects.Instance.ItemAtlas;
				_buttonEquips[1].normalSprite = BLANK_ARMOR;
				_SpriteArmorGrade.gameObject.SetActive(false);
				if (0 < info.armor_id)
				{
					NativeDebug.LogError(string.Format("[Error/HeroEquipCard] there is no armor_id : {0}", info.armor_id ));
					info.armor_id = 0;
				}
				if(_spriteEnchantGrades.Length > 1 && _spriteEnchantGrades[1] != null)
				{

					string gradeSprite = ItemInfo.DefaultEnchantGradeSpriteName();
					if(gradeSprite != null)
					{
						if(!_spriteEnchantGrades[1].gameObject.activeSelf)
						{
							_spriteEnchantGrades[1].gameObject.SetActive(true);
						}
						_spriteEnchantGrades[1].spriteName = gradeSprite;
					}
					else
					{
						_spriteEnchantGrades[1].gameObject.SetActive(false);
					}
				
				}
				_txtEnchantLable[1].gameObject.SetActive(false);
				
			}
			
			// Accessory follows the weapon pattern with slot index 2 and the BLANK_ACCESSORY
			// sprite.
			int accessoryID = info.accessory_id;
			itemInfo = ItemInven.Instance.GetItemInfo(accessoryID);
			if (0 < accessoryID
				&& itemInfo != null
				&& _imageAccessory != null
				&& _SpriteAccessoryGrade != null
				&& _labelAccessoryGrade != null)
			{
				_imageAccessory.atlas = itemInfo.tableData.AtlasType ?
					LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
				_buttonEquips[2].normalSprite = itemInfo.tableData.IconID;
				_labelAccessoryGrade.text = itemInfo.tableData.Grade.ToString();
				
				if (_equipIds != null && isEffect && _equipIds[ACCESSORY] != info.accessory_id && _prefabEquipEffect != null)
				{
					NGUITools.AddChild(_imageAccessory.gameObject, _prefabEquipEffect);
				}
				
				_SpriteAccessoryGrade.gameObject.SetActive(true);
				if(_spriteEnchantGrades.Length > 2 && _spriteEnchantGrades[2] != null)
				{
					string gradeSprite = itemInfo.GetEnchantGradeSpriteName();
					if(gradeSprite != null)
					{
						if(!_spriteEnchantGrades[2].gameObject.activeSelf)
						{
							_spriteEnchantGrades[2].gameObject.SetActive(true);
						}
						_spriteEnchantGrades[2].spriteName = gradeSprite;
					}
					else
					{
						_spriteEnchantGrades[2].gameObject.SetActive(false);
					}
				}
				if(itemInfo.enchant > 0)
				{
					_txtEnchantLable[2].gameObject.SetActive(true);
					_txtEnchantLable[2].text = string.Format("+{0}", itemInfo.enchant);
				}
				else
				{
					_txtEnchantLable[2].gameObject.SetActive(false);
				}
			}
			else
			{
				_imageAccessory.atlas = LinkObjects.Instance.ItemAtlas;
				_buttonEquips[2].normalSprite = BLANK_ACCESSORY;
				_SpriteAccessoryGrade.gameObject.SetActive(false);
				if (0 < info.accessory_id)
				{
					NativeDebug.LogError(string.Format("[Error/HeroEquipCard] there is no accessory_id : {0}", info.accessory_id ));
					info.accessory_id = 0;
				}
				if(_spriteEnchantGrades.Length > 2 && _spriteEnchantGrades[2] != null)
				{
					string gradeSprite = ItemInfo.DefaultEnchantGradeSpriteName();
					if(gradeSprite != null)
					{
						if(!_spriteEnchantGrades[2].gameObject.activeSelf)
						{
							_spriteEnchantGrades[2].gameObject.SetActive(true);
						}
						_spriteEnchantGrades[2].spriteName = gradeSprite;
					}
					else
					{
						_spriteEnchantGrades[2].gameObject.SetActive(false);
					}
				}
				
				_txtEnchantLable[2].gameObject.SetActive(false);
			}
			
			// 속성
			if (_imageElemental != null && _imageBackElemental != null)
			{
				int attributeId = info.attribute_id;
				
				// Once _strBackElemental is set, the default back image is read from the
				// "AttributeDefaultBackImg" global entry; the attribute equip effect can only be
				// spawned inside this branch when that entry exists.
				if (!string.IsNullOrEmpty(_strBackElemental) && null != GlobalTable.TableList)
				{
					// 기본 카드 이미지를 넣어줍니다.
					GlobalTableData globalTableData = GlobalTable.TableList.Find(delegate(GlobalTableData data)
					{
						return data.Name == "AttributeDefaultBackImg";
					});
					
					if(globalTableData != null)
					{
						_strBackElemental = globalTableData.StringNote;
						
						if (_equipIds != null && isEffect && _equipIds[ELEMENTAL] != info.attribute_id && _prefabEquipEffectAttribute != null)
						{
							NGUITools.AddChild(_imageBackElemental.gameObject, _prefabEquipEffectAttribute);
						}
					}
				}
				else
				{
					// First pass: a fixed fallback name, which also makes the string non-empty for
					// the next update.
					_strBackElemental ="attribute_grade01";
				}
				
				// A positive attribute id is looked up in ItemTable; zero hides the element icon
				// and shows only the default back image.
				if (0 < attributeId)
				{
					// EquipCard에서 사용될 속성은 ItemTable 공간을 사용합니다.
					ItemTableData itemTableData = ItemTable.GetProperty(attributeId);
					if (itemTableData != null)
					{
						_imageElemental.gameObject.SetActive(true);
						_imageBackElemental.spriteName = itemTableData.IconBackID;
						_imageElemental.atlas = itemTableData.AtlasType ?
							LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
						_imageElemental.spriteName = itemTableData.IconID;
						
					}
					else
					{
						// With no table row the element icon stays on and only the back image is
						// reset; the id is logged and cleared like the equipment slots.
						_imageElemental.gameObject.SetActive(true);
						_imageBackElemental.spriteName = _strBackElemental;
						
						if (0 < info.attribute_id)
						{
							Debug.LogError(string.Format("[Error/HeroEquipCard] there is no attribute_id : {0}", info.attribute_id ));
							info.attribute_id = 0;
						}
					}
				}
				else
				{
					_imageElemental.gameObject.SetActive(false);
					_imageBackElemental.spriteName = _strBackElemental;
				}
			}
			
			// The card looks selected only when its uid matches the hero chosen in
			// HeroUIEquipInfo; with no equip list the state is -1, which shows no check mark.
			if (HeroUIEquipInfo.Instance != null && HeroUIEquipInfo.Instance.SelectHeroCard == info.uid)
			{
				int state = -1;
				if (HeroUIEquipList.Instance != null)
				{
					state = HeroUIEquipList.Instance.GetEquipListState;
				}
				
				OnSelectCard(state);
			}
			else
			{
				OnUnSelectCard();
			}
			
			// Stored last so that every comparison above saw the ids from the previous update.
			if (_equipIds == null)
			{
				_equipIds = new int[4];
			}
			_equipIds[WEAPON] = info.weapon_id;
			_equipIds[ARMOR] = info.armor_id;
			_equipIds[ACCESSORY] = info.accessory_id;
			_equipIds[ELEMENTAL] = info.attribute_id;
			
			// The badge follows SetItemID: shown when positive, hidden otherwise.
			if (_spriteSetItem != null)
			{
				if (0 < info.SetItemID)
				{
					_spriteSetItem.gameObject.SetActive(true);
				}
				else
				{
					_spriteSetItem.gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Redraws with effects enabled, so slots changed since the last update show the equip effect.
	/// </summary>
	public void RefreshCard()
	{
		if (_heroInfo != null)
		{
			UpdateCard(_heroInfo, true);
		}
		else
		{
			Debug.Log("[Error/HeroEquipCard] Null Reference");
		}
	}
	
	/// <summary>
	/// True while the sell-all screen is waiting for confirmation; card clicks and selection
	/// changes are skipped then.
	/// </summary>
	private bool equipSellAllReadyState()
	{
		return TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kEquipSellAllReady;
	}
	
	/// <summary>
	/// A first click selects this hero; a click on the card that is already selected opens the hero
	/// info sub-screen.
	/// </summary>
	public void OnClickCard()
	{
		if(equipSellAllReadyState())
			return;
		
		if (HeroUIEquipInfo.Instance != null && _heroInfo != null)
		{
			if (HeroUIEquipInfo.Instance.SelectHeroCard == _heroInfo.uid)
			{
				// 해당 카드정보창으로 이동되는 버튼입니다.
				HeroUIEquip.Instance.TurnOnSubState(HeroUIConst.EquipStateSubType.kSubInfoHero);
			}
			else
			{
				HeroUIEquipInfo.Instance.SelectHeroCard = _heroInfo.uid;
			}
			
			// Both shared effects are moved onto this card, the experience-use effect to the
			// portrait and the hero effect to the armor slot.
			HeroUIEquipInfo.Instance.ExpUseEffect.transform.position = _imagePortrait.transform.position;
			HeroUIEquipInfo.Instance.ExpHeroEffect.transform.position = _imageArmor.transform.position;
		}
	}
	
	/// <summary>
	/// Selects this card first if needed, opens the release popup for the equipped weapon, and
	/// switches the equip list to tab 1.
	/// </summary>
	public void OnClickWeapon()
	{
		if(equipSellAllReadyState())
			return;
		
		// Reads _heroInfo.uid before the later null check, so the card must have been updated once
		// before a slot is clicked.
		if (HeroUIEquipInfo.Instance.SelectHeroCard != _heroInfo.uid)
		{
			OnClickCard();
		}

		if (HeroUIEquipList.Instance != null)
		{
			if (_heroInfo!= null && 0 < _heroInfo.weapon_id)
			{
				HeroUIEquipList.Instance.OnPopup(_heroInfo.weapon_id, HeroUIConst.ListStateType.kReleaseState);
			}
			if (HeroUIEquipList.Instance._toggles[1] != null)
			{
				HeroUIEquipList.Instance._toggles[1].value = true;
			}
		}
	}
	
	/// <summary>
	/// Same steps as OnClickWeapon for the armor slot and tab 2.
	/// </summary>
	public void OnClickArmor()
	{
		if(equipSellAllReadyState())
			return;
		
		if (HeroUIEquipInfo.Instance.SelectHeroCard != _heroInfo.uid)
		{
			OnClickCard();
		}
		
		if (HeroUIEquipList.Instance != null)
		{
			if (_heroInfo!= null && 0 < _heroInfo.armor_id)
			{
				HeroUIEquipList.Instance.OnPopup(_heroInfo.armor_id, HeroUIConst.ListStateType.kReleaseState);
			}
			
			if (HeroUIEquipList.Instance._toggles[2] != null)
			{
				HeroUIEquipList.Instance._toggles[2].value = true;
			}
		}
	}
	
	/// <summary>
	/// Same steps as OnClickWeapon for the accessory slot and tab 3.
	/// </summary>
	public void OnClickAccessory()
	{
		if(equipSellAllReadyState())
			return;
		
		if (HeroUIEquipInfo.Instance.SelectHeroCard != _heroInfo.uid)
		{
			OnClickCard();
		}
		
		if (HeroUIEquipList.Instance != null)
		{
			if (_heroInfo!= null && 0 < _heroInfo.accessory_id)
			{
				HeroUIEquipList.Instance.OnPopup(_heroInfo.accessory_id, HeroUIConst.ListStateType.kReleaseState);
			}
			
			if (HeroUIEquipList.Instance._toggles[3] != null)
			{
				HeroUIEquipList.Instance._toggles[3].value = true;
			}
		}
	}
	
	/// <summary>
	/// Shows the highlight and the check mark of the given equip-list tab, and moves the shared
	/// effects onto this card.
	/// </summary>
	public void OnSelectCard(int tabState)
	{
		if(equipSellAllReadyState())
			return;
		
		_backSelectImg.gameObject.SetActive(true);
		
		EquipCheckMarkShow(tabState);
		
		HeroUIEquipInfo.Instance.ExpUseEffect.transform.position = _imagePortrait.transform.position;
		HeroUIEquipInfo.Instance.ExpHeroEffect.transform.position = _imageArmor.transform.position;
	}
	
	/// <summary>
	/// Removes the highlight and every check mark; in the sell-all-ready state the card keeps its
	/// current look.
	/// </summary>
	public void OnUnSelectCard()
	{
		if(equipSellAllReadyState())
			return;
		
		_backSelectImg.gameObject.SetActive(false);
		
		EquipCheckMarkClear();
	}
	
	/// <summary>
	/// Returns 0 when the card has never been updated.
	/// </summary>
	public int GetHeroUID()
	{
		if (_heroInfo != null)
		{
			return _heroInfo.uid;
		}
		else
		{
			return 0;
		}
	}
	
	// 체크마크 보여주기 탭의 숫자로 나옵니다.
	public void EquipCheckMarkShow(int slotNum)
	{
		// All marks are cleared first, so at most one is on at a time.
		EquipCheckMarkClear();
		
		// Tabs are numbered from 1, so tab 1 maps to mark 0; tab 0 or the -1 default falls outside
		// the range and shows nothing.
		slotNum--;
		
		if (0 <= slotNum && slotNum < _spriteEquipCheckMarks.Length)
		{
			// Only marks 0 to 2 can be shown, even if the array holds more.
			if (slotNum == 0)
			{
				if (_spriteEquipCheckMarks[slotNum] != null)
				{
					_spriteEquipCheckMarks[slotNum].gameObject.SetActive(true);
				}
			}
			else if (slotNum == 1)
			{
				if (_spriteEquipCheckMarks[slotNum] != null)
				{
					_spriteEquipCheckMarks[slotNum].gameObject.SetActive(true);
				}
			}
			else if (slotNum == 2)
			{
				if (_spriteEquipCheckMarks[slotNum] != null)
				{
					_spriteEquipCheckMarks[slotNum].gameObject.SetActive(true);
				}
			}
		}
	}
	
	// 체크마크 보여주기 초기화
	public void EquipCheckMarkClear()
	{
		// A null array is allowed; only marks that are currently active are turned off.
		if(_spriteEquipCheckMarks != null)
		{
			for(int i = 0; i < _spriteEquipCheckMarks.Length; ++i)
			{
				if (_spriteEquipCheckMarks[i] != null && _spriteEquipCheckMarks[i].gameObject.activeSelf)
				{
					_spriteEquipCheckMarks[i].gameObject.SetActive(false);
				}
			}
		}
	}
}
