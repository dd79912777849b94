/*
 * Shows one small item slot in two modes. UpdateCard fills it from an owned item looked up by uid
 * in the item inventory, UpdateCardTable fills it from an item table entry alone for the inlay
 * view, and ClearCard turns it back into a blank slot. Both fill paths set the button's atlas and
 * icon, light one star per grade step, re-enable a disabled button, choose the enchant-grade
 * sprite and can respawn the equip effect. OnClickCard checks _item first and only falls back to
 * _itemTableInlay when no owned item is held, then hands the click to whichever upgrade, mix or
 * inlay screen is open.
 */
using UnityEngine;

public class HeroItemCardSmall : MonoBehaviour
{
    /// <summary>
    /// Owned item set by UpdateCard and nulled by ClearCard; UpdateCardTable leaves it unchanged,
    /// and OnClickCard and the getters test it first.
    /// </summary>
    private ItemInfo _item = null;
    /// <summary>
    /// Table entry stored by UpdateCardTable, even when the lookup gives null; UpdateCard does not
    /// reset it, and OnClickCard reads it only when _item is null.
    /// </summary>
    private ItemTableData _itemTableInlay = null;

    public UISprite _imageItem;
    public UISprite _imageItemBlank;
    public UITable _tableGrade;
    /// <summary>
    /// One star sprite per grade step; null entries are skipped when stars are toggled.
    /// </summary>
    public UISprite[] _spriteGradeStars;

    public UILabel _labelItemGrade;
    public UILabel _labelEnchant;
    public UIButton _buttonSelf;

    public GameObject _fxItemEquip;
    /// <summary>
    /// Instance spawned from _fxItemEquip, kept so the next spawn can destroy it first, leaving at
    /// most one effect child per card.
    /// </summary>
    private GameObject _fxItemEquipObj;

    public UISprite _spriteEnchantGrade;
    public GameObject _itemGradeBg;

    /// <summary>
    /// Returns 0 when no owned item is shown, which matches UpdateCard treating uid 0 or less as no
    /// item.
    /// </summary>
    public int Uid
    {
        get
        {
            if(_item != null)
                return _item.uid;
            return 0;
        }
    }

    #region method
    void Start()
    {
    }

    /// <summary>
    /// Fills the card from the inventory item with this uid. A uid of 0 or less, no inventory
    /// instance, or an item without table data all fall through to ClearCard. When isEffect is
    /// false an existing effect is left in place, unlike UpdateCardTable, which destroys it.
    /// </summary>
    public void UpdateCard(int uid, bool isEffect)
    { 
		if(0 < uid && ItemInven.Instance != null)
		{
			ItemInfo itemInfo = ItemInven.Instance.InfoLists[uid];

			if(itemInfo != null && itemInfo.tableData != null)
			{
                _item = itemInfo;

                _imageItem.gameObject.SetActive(true);
                _imageItemBlank.gameObject.SetActive(false);

                // AtlasType picks the extended item atlas, otherwise the base one; the icon name
                // is then resolved within that atlas.
                _buttonSelf.GetComponent<UISprite>().atlas = itemInfo.tableData.AtlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                _buttonSelf.normalSprite = itemInfo.tableData.IconID;

				for(int i = 0; i < _spriteGradeStars.Length; i++)
				{
                    if (_spriteGradeStars[i] != null)
                    {
                        // Example: grade 3 with five star sprites shows indices 0 to 2 and hides 3
                        // and 4.
                        if (i < itemInfo.tableData.Grade)
                            _spriteGradeStars[i].gameObject.SetActive(true);
                        else
                            _spriteGradeStars[i].gameObject.SetActive(false);
                    }
				}

                // A card switched off through IsEnable(false) is switched back on whenever it
                // receives data.
                if (_buttonSelf != null && _buttonSelf.enabled == false)
                {
                    IsEnable(true);
                }

                _labelItemGrade.text = itemInfo.GetItemGradeToString();
                _labelEnchant.text = string.Format("+{0}", itemInfo.enchant);

                // Only weapons, armor and accessories can show their own enchant-grade sprite;
                // when the item returns no name, or for any other type, the default sprite is
                // used.
                if( _item.tableData.ItemType == ItemTypeEnum.kWeapon  
                 || _item.tableData.ItemType == ItemTypeEnum.kArmor 
                 || _item.tableData.ItemType == ItemTypeEnum.kAccessory  )
                {
                    if( _spriteEnchantGrade != null )
                    {
                        string spriteName = _item.GetEnchantGradeSpriteName();

                        if( spriteName != null )
                            _spriteEnchantGrade.spriteName = spriteName; 
                        else
                            _spriteEnchantGrade.spriteName = ItemInfo.DefaultEnchantGradeSpriteName();                         
                    }
                }
                else
                {
                    if( _spriteEnchantGrade != null )
                        _spriteEnchantGrade.spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                }

                // Re-lays out the grade table after the star visibility changes above.
                _tableGrade.Reposition();

                // Effect
                if(_fxItemEquip != null && isEffect == true)
                {
                    // DestroyImmediate removes the old effect at once, so the newly added child is
                    // the only effect under the card.
                    if(_fxItemEquipObj != null)
                        GameObject.DestroyImmediate( _fxItemEquipObj ); 

                    _fxItemEquipObj = NGUITools.AddChild(this.gameObject, _fxItemEquip);
                }
		        // Returning here skips the ClearCard call below, which runs only for invalid
		        // input.
		        return;
			}
		}

        ClearCard();
    }

    /// <summary>
    /// Fills the card from a table entry alone, with no owned item. isBase fills the grade label
    /// from the item currently active in HeroUIEquip; otherwise the grade label stays blank, and
    /// the enchant label is always blank. Unlike UpdateCard, it destroys the effect when isEffect
    /// is false, and it hides the frame sprite, the grade background and the grade table.
    /// </summary>
    public void UpdateCardTable(int tableid, bool isEffect, bool isBase = false)
    {
        // The inventory instance is required here even though only the item table is read.
        if (0 < tableid && ItemInven.Instance != null)
        {
            // table
            ItemTableData itemTable = ItemTable.GetProperty(tableid);
            _itemTableInlay = itemTable;

            if (itemTable != null)
            {
                _imageItem.gameObject.SetActive(true);
                _imageItemBlank.gameObject.SetActive(false);

                _buttonSelf.GetComponent<UISprite>().atlas = itemTable.AtlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                _buttonSelf.normalSprite = itemTable.IconID;

                for (int i = 0; i < _spriteGradeStars.Length; i++)
                {
                    if (_spriteGradeStars[i] != null)
                    {
                        if (i < itemTable.Grade)
                            _spriteGradeStars[i].gameObject.SetActive(true);
                        else
                            _spriteGradeStars[i].gameObject.SetActive(false);
                    }
                }

                if (_buttonSelf != null && _buttonSelf.enabled == false)
                {
                    IsEnable(true);
                }

                // 강화석 없음
                if (_spriteEnchantGrade != null)
                    _spriteEnchantGrade.spriteName = ItemInfo.DefaultEnchantGradeSpriteName();

                _tableGrade.Reposition();

                // Effect
                if (_fxItemEquip != null && isEffect == true)
                {
                    if (_fxItemEquipObj != null)
                        GameObject.DestroyImmediate(_fxItemEquipObj);

                    _fxItemEquipObj = NGUITools.AddChild(this.gameObject, _fxItemEquip);
                }
                else
                {
                    if (_fxItemEquipObj != null)
                        GameObject.DestroyImmediate(_fxItemEquipObj);
                }

                _labelEnchant.text = string.Empty;

                if (isBase)
                {
                    _labelItemGrade.text = HeroUIEquip.Instance.ActiveItem.GetItemGradeToString();
                }
                else
                {
                    _labelItemGrade.text = string.Empty;
                }

                // Removes the card's own frame sprite; ClearCard sets it again unless it is called
                // for the inlay view.
                this.gameObject.GetComponent<UISprite>().spriteName = string.Empty;  

                // 박스 이미지와 "+N 등급" 레이블을 날림.
                _itemGradeBg.SetActive(false);
                _tableGrade.gameObject.SetActive(false);


                return;
            }
        }

        // A zero id, missing inventory or unknown table id empties the card and restores the
        // normal frame sprite.
        ClearCard();
    }

    /// <summary>
    /// Empties the card: forgets both data sources, swaps in the blank image and resets the
    /// enchant-grade sprite. isInlayView chooses between no frame and the default frame sprite.
    /// Labels, stars, button state and any spawned effect are left as they were.
    /// </summary>
    public void ClearCard(bool isInlayView = false)
    {
        _item = null;
        _itemTableInlay = null;

        _imageItem.gameObject.SetActive(false);
        _imageItemBlank.gameObject.SetActive(true);

        if (isInlayView == false)
        {
            this.gameObject.GetComponent<UISprite>().spriteName = "window_icon_guard_big";  
        }
        else
        {
            this.gameObject.GetComponent<UISprite>().spriteName = string.Empty;  
        }

        // 강화석 없음
        if (_spriteEnchantGrade != null)
            _spriteEnchantGrade.spriteName = ItemInfo.DefaultEnchantGradeSpriteName(); 
    }

    /// <summary>
    /// Toggles the card button if one is assigned; both fill methods call this to re-enable a
    /// disabled card.
    /// </summary>
    public void IsEnable(bool state)
    {
        if (_buttonSelf != null)
            _buttonSelf.enabled = state;
    }
    #endregion method

    /// <summary>
    /// For an owned item, the click removes it as a material from the upgrade screen if that is
    /// open, otherwise from the mix screen. In the inlay view, a gem already socketed in the active
    /// item opens the unequip popup. Otherwise the gem is deselected in the list and on the inlay
    /// screen, and the list marks the active item's current slots again.
    /// </summary>
    public void OnClickCard()
    {
        if (_item != null)
        {
            if (HeroUIEquipUp.Instance != null && HeroUIEquipUp.Instance.gameObject.activeSelf)
                HeroUIEquipUp.Instance.OnUnSelectMaterial(_item.uid);
            else if (HeroUIEquipMix.Instance != null && HeroUIEquipMix.Instance.gameObject.activeSelf)
                HeroUIEquipMix.Instance.OnUnSelectMaterial(_item.uid);
        }
        else // inlayView
        {
            if (_itemTableInlay != null && HeroUIEquipInlay.Instance != null && HeroUIEquipInlay.Instance.gameObject.activeSelf)
            {
                // Scans the active item's socket slots for this gem's table id; for example, slots
                // {0, 5001, 0} and gem 5001 match at index 1.
                for (int i = 0; i < ItemInven.Instance.GetItemInfo(HeroUIEquip.Instance.ActiveItem.uid).Slot.Length; ++i)
                {
                    if (_itemTableInlay.ID == ItemInven.Instance.GetItemInfo(HeroUIEquip.Instance.ActiveItem.uid).Slot[i])
                    {
                        // The unequip popup is offered only while the equip screen is in the inlay
                        // state; otherwise the scan continues and ends on the deselect path below.
                        if (HeroUIEquip.Instance.ActiveStateType == HeroUIConst.EquipStateType.kStateInlay && HeroUIEquipInlay.Instance != null)
                        {
                            HeroUIEquipList.Instance.OnPopupTable(_itemTableInlay.ID, HeroUIEquipListPopup.BUTTON_UNEQUIPGEM);
                            return;
                        }
                    }
                }

                HeroUIEquipList.Instance.OnSelectItemSingle(_itemTableInlay.ID, false);
                HeroUIEquipInlay.Instance.OnUnSelectMaterial(_itemTableInlay.ID);
                HeroUIEquipList.Instance.OnSelectItemInlayDefault( ItemInven.Instance.GetItemInfo(HeroUIEquip.Instance.ActiveItem.uid).Slot );
            }
        }
    }

    /// <summary>
    /// Grade of the owned item; a blank card or a table-only card returns 0.
    /// </summary>
    public int GetGrade()
    {
        if (_item != null)
        {
            return _item.tableData.Grade;
        }

        return 0;
    }

    public int GetEnchant()
    {
        if (_item != null)
        {
            return _item.enchant;
        }

        return 0;
    }

    /// <summary>
    /// Returns a table id only for an owned item; a table-only card returns 0 here, and
    /// GetItemTable returns its entry instead.
    /// </summary>
    public int GetTableId()
    {
        if (_item != null )
        {
            return _item.item_table_id;
        }

        return 0;
    }

    /// <summary>
    /// Enchant points of the owned item, or 0 when none is held.
    /// </summary>
    public int GetEnchantPoint()
    {
        if (_item != null)
        {
            return _item.enchantPoint;
        }

        return 0;
    }

    public ItemInfo GetItemInfo()
    {
        return _item;
    }

    /// <summary>
    /// Entry from UpdateCardTable, or null; UpdateCard never sets it.
    /// </summary>
    public ItemTableData GetItemTable()
    {
        return _itemTableInlay;
    }
}
