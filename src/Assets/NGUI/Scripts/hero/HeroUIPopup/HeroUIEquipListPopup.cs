/*
 * Item detail popup. It loads an item by inventory uid, by table id, or from another player's
 * ItemInfo, stores it in _item, switches CommonUI to its tooltip state, activates itself and calls
 * UpdatePopup. UpdatePopup fills either the stackable-item panel or the equipment panel. The Show
 * overloads then lay out button groups according to a button-type constant. Button handlers read
 * _item and either forward to the HeroUIEquipInfo, HeroUIEquip or HeroUIEquipInlay singletons or
 * send packets themselves for stone sale, stone compose, gift opening and renaming. The replies
 * registered in Start also read _item and _nicknameInput, so those must still hold the values they
 * had when the request went out.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class HeroUIEquipListPopup : MonoBehaviour
{
    /// <summary>
    /// Index constants into _labelBasicOptions and _labelBasicOptionValues, so both arrays need at
    /// least three entries. For armor, slot 0 carries the defense caption and slot 1 the HP
    /// caption, so the names describe positions rather than stats.
    /// </summary>
    const int BASE_OPTION_ATTACK = 0;
    const int BASE_OPTION_DEFENSE = 1;
    const int BASE_OPTION_TYPE = 2;

    /// <summary>
    /// Button-type values for Show(int, int). ShowItemTable reacts only to BUTTON_EQUIP and
    /// BUTTON_UNEQUIPGEM, and there BUTTON_EQUIP produces a different layout.
    /// </summary>
    public const int	BUTTON_EQUIP = 1;
	public const int	BUTTON_UNEQUIP = 2;
	public const int	BUTTON_MATERIAL = 3;
    public const int BUTTON_UNEQUIPGEM = 4;
	
	/// <summary>
	/// The item being displayed. Every Show variant sets it, and every button handler and packet
	/// reply reads it. ShowItemTable fills it with a fresh ItemInfo whose uid is 0.
	/// </summary>
	ItemInfo			_item = null;

	public UISprite		_imageItem;
    public UISprite     _imageItemEdge;
    public UISprite     _imageElementBack;

	public UITable		_tableGrade;
    public UISprite[]	_gradeStars;
    public UILabel      _labelItemGrade;

	public UILabel		_labelEnchant;
	public UILabel		_labelName;

	public UITable		_tableSkill;
	public UILabel		_labelSkillName;
	public UILabel		_labelSkillExplain;

	public GameObject	_objOptionExtend;
    public GameObject   _objOptionExtendEmpty;

    public UILabel      _objOptionAttribute;

    /// <summary>
    /// Captions and values are paired by the BASE_OPTION_* indices. UpdatePopupDetail turns every
    /// caption on for ordinary equipment and off for attribute items.
    /// </summary>
    public UILabel[]    _labelBasicOptions;
    public UILabel[]    _labelBasicOptionValues;
    /// <summary>
    /// Extension-option lines are filled from index 0 upward by a running counter. Any slots left
    /// after the last written line are hidden again, so stale lines from a previously shown item do
    /// not remain.
    /// </summary>
    public UILabel[]    _labelExtendOptions;
    public UILabel[]    _labelExplainOptions;

    public UIButton     _buttonUnEquip;
    public UIButton     _buttonClose;
    public UIButton     _buttonEnchant;
    public GameObject   _buttonGemObj;
    public UIButton     _buttonUnequipGem;

    //상단 보석 변경처리 UI
    public UILabel      _lblGemInset;
    public UILabel      _lblGemInsetSell;
    public UILabel      _lblGemInsetSellAll;
    public UILabel      _lblGemInsetTitle;
    /// <summary>
    /// Indexed by gem slot number in UpdatePopupDetail(int[]). Each entry needs a child named
    /// "icon" that carries a UISprite, because that child is looked up by name on every refresh.
    /// </summary>
    public UILabel[]    _lblGemInsetExtend; //보석장착시 능력치들

    public UISprite     _buttonsType;		// 버튼 백그라운드 타입 1:장비 2:소모품 3:소모품(효과)

    public UIButton     _backPreventButton;

    /// <summary>
    /// Four mutually exclusive panels. Index 0 is the equipment view and index 1 the stackable
    /// view, both chosen in UpdatePopupDetail. Index 2 is the gem compose view (showGemInsetView)
    /// and index 3 the choice-box view (ShowZorbBox). Each switch activates exactly one of them.
    /// </summary>
    public GameObject[] _objStackable;

    public UISprite _imageItemStack;
    public UISprite _imageItemStack_edge;
    public UISprite _imageItemStack_inner;
    public UILabel _labelNameStack;
    public UILabel _labelExpainStack;

    /// <summary>
    /// Buttons for stackable items. The last element has special handling: consumable types show
    /// only it, and its fourth child is toggled for kNoFight. The other types show the other
    /// buttons and hide the last one.
    /// </summary>
    public GameObject[] _btnStacks;
    /// <summary>
    /// Anchor objects whose localPosition is copied onto buttons. Indices 0, 1, 2 and 4 are read,
    /// so the array needs at least five entries.
    /// </summary>
    public GameObject[] _btnStacksPos;
    public UILabel _labelConsumeUseItem;
    public UILabel _labelConsumeUseAll;
    public UILabel _labelConsumeItemSell;
    public UILabel _labelConsumeItemSellAll;

    public CommonUI _commonUI;
    public GameObject[] _buttonType;
    /// <summary>
    /// Local position captured in Awake. ShowSomeoneHeroItem moves the popup, and Hide puts it back
    /// here.
    /// </summary>
    Vector3 _origPosition;

    //이벤트에 의한 강화
    public UISprite _spriteEventEnchantUp;
    public GameObject _btnSetItem;
    public GameObject _positionSetItem;

    public UISprite _spriteEnchantGrade;

    public UILabel _txtBtnSell;
    public UILabel _txtBtnEnchant;
    public UILabel _txtBtnEquip;
    public UILabel _txtBtnUnEquip;
    public UILabel _txtBtnInlay;
    public UILabel _txtBtnInsetGem;

    public UILabel _txtExtend;			// 툴팁: "[cadd7c]확장 능력치[-]"
	public UILabel _txtExtendEmpty;		// 툴팁: "[cadd7c]확장 능력치가 없습니다.[-]"
    public UILabel _txtExtendEmpty2;	// 툴팁: "없음"
    public UILabel _txtExtend2;			// 툴팁: "확장 능력치:"
    public UILabel _txtExtend3;			// 툴팁: "[cadd7c]확장 능력치:[-]"

    public UILabel _txtBtnSell2;		// 툴팁: "가격"
	public UILabel _txtBtnSellAll2;
    public UILabel _txtUniqueNotForSale2;	// 툴팁: "이 아이템은 전설로 등극하여 판매하지 않습니다"

    public UILabel _txtBtnUseMaterial3;		// 툴팁: "재료로 사용"
    public UILabel _txtBtnCancle3;			// 툴팁: "취소"

    public UILabel _txtOptionExplainSkill;	// 툴팁: "스킬 정보 : " 장비의 스킬 정보

    public GameObject EquipEnchantMark;
    /// <summary>
    /// Mixed array. Entries 0 to 2 are real buttons whose visibility is toggled. Entries 3 to 5 and
    /// 8 to 11 are read only for their localPosition, as layout anchors in CheckEventEnchantUp, so
    /// at least twelve entries are required.
    /// </summary>
    public GameObject[] EquipEnchantBtn;

    // -------------------------------- 보물상자 팝업 ------------------------------
    public GameObject BagObjects;
    public GameObject BagItemPrefab;
    public GameObject BagOkButton;
    public GameObject BagOkAllButton;
    public UITable BagItemParent;
    /// <summary>
    /// Pool of reward cells reused between openings. AddItemInBag appends cells when the pool is
    /// too short, and deactivates surplus cells instead of destroying them.
    /// </summary>
    public List<ActivityUIItem> BagItemList = new List<ActivityUIItem>();
    public UILabel BagItemUseLabel;
    public UILabel BagItemUseAllLabel;
    public UILabel ItemDetailLabel;

    public UIButton _buttonGemCompose;
    public UIButton _buttonGemComposeAll;
    public UIButton _buttonInlay;
    public UISprite GemInsetBefore;
    public UISprite GemInsetAfter;
    public UILabel GemInsetBeforeName;
    public UILabel GemInsetAfterName;
    public UILabel EquipUnequipLbl;
    public UILabel EquipInlayDescLbl;
    // 젬 조각 합성하기
    public UILabel _compondFragmentLbl;
    public UIButton _buttonCompondFragment;

    // 닉네임 입력 텍스트
    public UILabel _nicknameInput;
    public UILabel HeroEquipList_Popup_Use;
    
    public GameObject HeroGaiMing_Popup_BackButtons;
    public GameObject HeroEquipList_Popup_BackButtons;

    public MessageBox Message;

    public UILabel lbl_Hero_Hecheng;
    public UILabel lbl_Hero_YiJianHecheng;

    public UILabel lbl_DiamondTitle;
    public UILabel lbl_DiamondUseMaterial;
    public UILabel lbl_DiamondNext;

    public UILabel lbl_GiftBag_Select_Cancel;
    public UILabel lbl_GiftBag_Select_Confirm;
    /// <summary>
    /// Each entry must carry a UIToggle. Entry i maps to gift selectIndex i + 1 in
    /// OnClickZorbBoxConfirmBtn.
    /// </summary>
    public ActivityUIItem[] ZorbBagItemList;
    public UILabel ZorbLableName;

    /// <summary>
    /// Two anchors for the bag OK button. Index 0 is used when the use-all button is also visible,
    /// and index 1 when the single button stands alone (the choice box).
    /// </summary>
    public GameObject[] _GiftBtnPos;
    // -------------------------------- 보물상자 팝업 ------------------------------

    void Awake()
    {
        // Captured before anything can move the popup, so Hide has a fixed position to return to.
        _origPosition = gameObject.transform.localPosition;

        // 변수정리
        Localization();
    }

    void Start()
    {
        // Responses to the rename and gift requests sent from this popup. The handlers use _item
        // and _nicknameInput as they are when the reply arrives.
        PacketManager.Instance.AddPacket(PacketType.User_Nickname, S2C_MakeNickname_Recv);
        PacketManager.Instance.AddPacket(PacketType.Guild_Rename, S2C_MakeGuild_Rename_Recv);
        PacketManager.Instance.AddPacket(PacketType.Item_GetGift, S2C_Item_GetGift_Recv);
    }

    /// <summary>
    /// Fills button captions from the message table. In the first block, a label is written only
    /// when the field is assigned and the lookup returned text; otherwise the prefab text stays.
    /// The block starting at _compondFragmentLbl writes without checks, so those fields must be
    /// assigned in the inspector.
    /// </summary>
    void Localization()
    {
        string label = string.Empty;

        label = InGameMessageTable.GetPropertyFromLanguage("HeroEquip_Take");
        if (_txtBtnSell != null && !string.IsNullOrEmpty(label))
            _txtBtnSell.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("_txtHeroEvolutionUse");
        if (HeroEquipList_Popup_Use != null && !string.IsNullOrEmpty(label))
            HeroEquipList_Popup_Use.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Sell");
        if (_txtBtnSell2 != null && !string.IsNullOrEmpty(label))
            _txtBtnSell2.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("EquipUpName");
        if ( _txtBtnEnchant != null && !string.IsNullOrEmpty(label) )
            _txtBtnEnchant.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Sell");
        if (  _txtBtnEquip != null && !string.IsNullOrEmpty(label) )
            _txtBtnEquip.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Release");
        if ( _txtBtnUnEquip != null && !string.IsNullOrEmpty(label))
            _txtBtnUnEquip.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Compose");
        if ( _txtBtnInsetGem != null && !string.IsNullOrEmpty(label) )
            _txtBtnInsetGem.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Inlay");
        if (  _txtBtnInlay != null && !string.IsNullOrEmpty(label))
            _txtBtnInlay.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("_txtHeroEquipPopupExtendEmpty");
        if (_txtExtendEmpty != null && !string.IsNullOrEmpty(label))
            _txtExtendEmpty.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("_txtHeroEquipPopupExtendOption");
        // The chained assignment gives both labels the same text, and it happens only when both
        // fields are set. ResetLabel later rewrites _txtExtend2 with the same key, and the bag
        // branch of UpdatePopupDetail replaces it with a package title.
        if (_txtExtend != null && _txtExtend2 != null && !string.IsNullOrEmpty(label))
            _txtExtend.text = _txtExtend2.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("_txtHeroEquipPopupBtnSellAll");
        if ( _txtBtnSellAll2 != null && !string.IsNullOrEmpty(label) )
            _txtBtnSellAll2.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("HeroEquipList_Unique_NotForSale");
        if (_txtUniqueNotForSale2 != null && !string.IsNullOrEmpty(label))
            _txtUniqueNotForSale2.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("_txtHeroEquipPopupUseMaterial");
        if (  _txtBtnUseMaterial3 != null && !string.IsNullOrEmpty(label) )
            _txtBtnUseMaterial3.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Cancel");
        if ( _txtBtnCancle3 != null && !string.IsNullOrEmpty(label))
            _txtBtnCancle3.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Compose");
        if ( _lblGemInset != null && !string.IsNullOrEmpty(label) )
            _lblGemInset.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Sell");
        if (_lblGemInsetSell != null && !string.IsNullOrEmpty(label))
            _lblGemInsetSell.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("_txtHeroEquipPopupBtnSellAll");
        if ( _lblGemInsetSellAll != null && !string.IsNullOrEmpty(label))
            _lblGemInsetSellAll.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("Release");
        if ( EquipUnequipLbl != null && !string.IsNullOrEmpty(label))
            EquipUnequipLbl.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("DiamondAttribute");
        if ( _lblGemInsetTitle != null && !string.IsNullOrEmpty(label) )
            _lblGemInsetTitle.text = label;

        label = InGameMessageTable.GetPropertyFromLanguage("ComposeTip");
        if ( EquipInlayDescLbl != null && !string.IsNullOrEmpty(label) )
            EquipInlayDescLbl.text = label;

        _compondFragmentLbl.text					= InGameMessageTable.GetPropertyFromLanguage("Mix");
        _labelConsumeUseItem.text = InGameMessageTable.GetPropertyFromLanguage("HeroEquip_Use");
        _labelConsumeUseAll.text = InGameMessageTable.GetPropertyFromLanguage("HeroEquip_Use_All");
        // Copies the text already placed in _labelConsumeUseItem, so it must run after that label
        // is filled.
        BagItemUseLabel.text						= _labelConsumeUseItem.text;
        BagItemUseAllLabel.text						= InGameMessageTable.GetPropertyFromLanguage("HeroEquip_Use_All");
        _labelConsumeItemSell.text = InGameMessageTable.GetPropertyFromLanguage("Sell");
        _labelConsumeItemSellAll.text = InGameMessageTable.GetPropertyFromLanguage("_txtHeroEquipPopupBtnSellAll");

        label = InGameMessageTable.GetPropertyFromLanguage("HeroUIEquipPopup._txtOptionExplainSkill");
        if ( _txtOptionExplainSkill != null && !string.IsNullOrEmpty(label) )
            _txtOptionExplainSkill.text = label;


        lbl_Hero_Hecheng.text					= InGameMessageTable.GetPropertyFromLanguage("Compose");
        lbl_Hero_YiJianHecheng.text				= InGameMessageTable.GetPropertyFromLanguage("AllCompose");
        lbl_DiamondTitle.text					= InGameMessageTable.GetPropertyFromLanguage("DiamondCompose");
        lbl_DiamondUseMaterial.text				= InGameMessageTable.GetPropertyFromLanguage("UseMaterial");
        lbl_DiamondNext.text					= InGameMessageTable.GetPropertyFromLanguage("ComposeNextDiamond");
        lbl_GiftBag_Select_Cancel.text			= InGameMessageTable.GetPropertyFromLanguage("Cancel");
        lbl_GiftBag_Select_Confirm.text			= InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok");
        ZorbLableName.text						= InGameMessageTable.GetPropertyFromLanguage("SelectAttribute");
    }
    
    /// <summary>
    /// Read-only view of an owned item. The background button is enabled and the button bar hidden.
    /// The uid must be positive and present in ItemInven; otherwise nothing is shown, although
    /// CommonUI has already been switched to the tooltip state.
    /// </summary>
    public void Show( int itemUID )
    {
        // cell info popup
        if( _commonUI != null )
            _commonUI.SwitchState( CommonUI.LocalState.kToolTipItem );

        if ( 0 < itemUID && ItemInven.Instance != null )
        {
            _item = ItemInven.Instance.GetItemInfo( itemUID );
            if (_item != null)
            {
                gameObject.SetActive(true);
                _backPreventButton.enabled = true;
                _buttonsType.gameObject.SetActive(false);

                // Passing null makes UpdatePopup use _item's own table row and also refresh the
                // gem slot labels from _item.Slot.
                UpdatePopup(null);
            }
        }
    }
	
	/// <summary>
	/// Owned-item view with buttons. The background button is disabled so only the buttons close
	/// it. CheckEventEnchantUp positions the buttons first, and then the branch on buttonType
	/// decides which groups are visible.
	/// </summary>
	public void Show( int itemUID, int buttonType )
    {
        // cell info popup
        if( _commonUI != null )
            _commonUI.SwitchState( CommonUI.LocalState.kToolTipItem );

        if ( 0 < itemUID && ItemInven.Instance != null )
        {
            _item = ItemInven.Instance.GetItemInfo( itemUID );
            if (_item != null)
            {
                gameObject.SetActive(true);
                _backPreventButton.enabled = false;
                _buttonsType.gameObject.SetActive(true);

                UpdatePopup(null);
            }
            /// 퀘스트
            QuestInfo Check = UserInfo.Instance.UserInfoData.GetQuestInfo( Table<GlobalTableData>.GetProperty("EquipUpButton_Disable").Note );
            bool showCanEnchantUp = ( Check == null ) ? false : true;
            CheckEventEnchantUp(showCanEnchantUp);
            // Hidden by default here; only the BUTTON_UNEQUIPGEM branch shows it again.
            _buttonUnequipGem.gameObject.SetActive(false);

				
            /// 버튼의 위치와 개수를 다르게 해서 타입을 구분
            if ( buttonType == BUTTON_EQUIP ) // 장비 구매 버튼
            {
                // Unowned-by-hero equipment: first button group, no unequip, enhance button
                // visible. Attribute items lose inlay and have enchant disabled. For other items,
                // when showCanEnchantUp is false, _buttonEnchant keeps whatever enabled state an
                // earlier showing left.
                _buttonType[0].gameObject.SetActive( true );
                _buttonType[1].gameObject.SetActive( false );

                _buttonUnEquip.gameObject.SetActive( false );
                //HeroEquip_Popup_Enhance 버튼
                EquipEnchantBtn[0].gameObject.SetActive(true);
                if ( _item.tableData.ItemType == ItemTypeEnum.kAttribute )
                {
                    _buttonInlay.gameObject.SetActive( false );
                    _buttonEnchant.isEnabled = false;
                }
                else
                {
                    if ( showCanEnchantUp )
                        _buttonEnchant.isEnabled = true;
                    _buttonInlay.gameObject.SetActive( true );

                }
                //HeroEquip_Popup_Enhance 버튼 HeroEquip_Popup_Enhance Sprite 마크 on off
                equipEnchantMarkable();
            }
            else if ( buttonType == BUTTON_UNEQUIP ) // 장착된 장비 버튼
            {
                // Equipment worn by a hero: first group plus unequip, with enhance button 0
                // hidden. Enchant is disabled for attribute items and enabled only when
                // showCanEnchantUp is true.
                _buttonType[0].gameObject.SetActive( true );
                _buttonType[1].gameObject.SetActive( false );

                _buttonUnEquip.gameObject.SetActive( true );

                EquipEnchantBtn[0].gameObject.SetActive(false);
                if ( _item.tableData.ItemType == ItemTypeEnum.kAttribute )
                {
                    _buttonEnchant.isEnabled = false;
                }
                else if ( showCanEnchantUp )
                {
                    _buttonEnchant.isEnabled = true;
                }
            }
            else if ( buttonType == BUTTON_MATERIAL ) // 문구 넣기 및 영웅 승급용 재료 버튼
            {
                // Material selection: only the second button group. Other buttons keep the state
                // they already had.
                _buttonType[0].gameObject.SetActive( false );
                _buttonType[1].gameObject.SetActive( true );
            }
            else if ( buttonType == BUTTON_UNEQUIPGEM )	// 보석해제 버튼
            {
                // Gem removal: hides both groups, unequip, the gem buttons and every active stack
                // button, so only the gem-unequip button remains.
                _buttonType[0].gameObject.SetActive( false );
                _buttonType[1].gameObject.SetActive( false );

                _buttonUnEquip.gameObject.SetActive( false );
                _buttonGemObj.gameObject.SetActive(false);
                for ( int i = 0; i < _btnStacks.Length; i++ )
                {
                    if ( _btnStacks[i] != null && _btnStacks[i].gameObject.activeSelf == true )
                        _btnStacks[i].gameObject.SetActive( false );
                }
                _buttonUnequipGem.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows an item from its table id alone, e.g. a reward preview. _item becomes a placeholder
    /// ItemInfo with uid 0, and the row is passed to UpdatePopup explicitly, so the gem slot labels
    /// are not refreshed.
    /// </summary>
    public void ShowItemTable(int itemTableID, int buttonType)
    {
        // cell info popup
        if (_commonUI != null)
            _commonUI.SwitchState(CommonUI.LocalState.kToolTipItem);

        if (0 < itemTableID && ItemInven.Instance != null)
        {
            ItemTableData temItem = ItemTable.GetProperty(itemTableID);
            _item = new ItemInfo();
            _item.uid = 0;
            _item.item_table_id = itemTableID;
            if (temItem != null)
            {
                gameObject.SetActive(true);
                _backPreventButton.enabled = false;
                _buttonsType.gameObject.SetActive(true);

                UpdatePopup(ItemTable.GetProperty(itemTableID));
            }
            /// 퀘스트
            QuestInfo Check = UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("EquipUpButton_Disable").Note);
            bool showCanEnchantUp = (Check == null) ? false : true;
            CheckEventEnchantUp(showCanEnchantUp);
            _buttonUnequipGem.gameObject.SetActive(false);


            /// 버튼의 위치와 개수를 다르게 해서 타입을 구분
            if (buttonType == BUTTON_EQUIP) // 장비 구매 버튼
            {
                _buttonType[0].gameObject.SetActive(false);
                _buttonType[1].gameObject.SetActive(false);

                _buttonUnEquip.gameObject.SetActive(false);
                //HeroEquip_Popup_Enhance 버튼
                EquipEnchantBtn[0].gameObject.SetActive(false);
                for (int i = 0; i < _btnStacks.Length; i++)
                {
                    if (_btnStacks[i] != null && _btnStacks[i].gameObject.activeSelf == true)
                        _btnStacks[i].gameObject.SetActive(false);
                }
                _buttonGemObj.gameObject.SetActive(true);
            }
            else if (buttonType == BUTTON_UNEQUIPGEM)	// 보석해제 버튼
            {
                _buttonType[0].gameObject.SetActive(false);
                _buttonType[1].gameObject.SetActive(false);

                _buttonUnEquip.gameObject.SetActive(false);
                _buttonGemObj.gameObject.SetActive(false);
                for (int i = 0; i < _btnStacks.Length; i++)
                {
                    if (_btnStacks[i] != null && _btnStacks[i].gameObject.activeSelf == true)
                        _btnStacks[i].gameObject.SetActive(false);
                }
                _buttonUnequipGem.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Turns the hint mark on when the inventory holds at least two weapons, armors or accessories
    /// and the shown item's Grade is at least 1. It returns at the first moment both hold. Example:
    /// weapon then armor with Grade 2 gives count 1 (mark off), then count 2 (mark on, return).
    /// With Grade 0 every equipment item sets it off. An inventory with no equipment leaves the
    /// mark unchanged.
    /// </summary>
    void equipEnchantMarkable()
    {
        int markable = 0;

        //遍历背包里的装备，看是不是有两件装备可以强化
        foreach ( ItemInfo ipf in ItemInven.Instance.InfoLists.Values )
        {
            if (ipf.tableData.ItemType == ItemTypeEnum.kWeapon
            || ipf.tableData.ItemType == ItemTypeEnum.kArmor
            || ipf.tableData.ItemType == ItemTypeEnum.kAccessory)
            {
                markable++;
                //弹出界面物品品阶大于>=1，背包的装备件数>=2，显示强化红点提示
                if (markable > 1 && _item.tableData.Grade >= 1)
                {
                    EquipEnchantMark.SetActive(true);
                    return;
                }
                else
                {
                    EquipEnchantMark.SetActive(false);
                }
            }
        }
    }

    // To someone info
    public void ShowSomeoneHeroItem(ItemInfo itemInfo)
    {
        // cell info popup
        if( _commonUI != null )
            _commonUI.SwitchState( CommonUI.LocalState.kToolTipItem );

        if (itemInfo != null)
        {
            _item = itemInfo;
            if (_item != null)
            {
                gameObject.SetActive(true);
                _backPreventButton.enabled = true;
                _buttonsType.gameObject.SetActive(false);

                UpdatePopup(null);
            }
        }

        if (SomeoneUI.Instance != null)
            gameObject.transform.localPosition = SomeoneUI.Instance.gameObject.transform.localPosition;
    }

	// hide popup
    public void Hide()
    {
        // cell info popup
        if( _commonUI != null )
            _commonUI.SwitchState( CommonUI.LocalState.kCloseAll );

        if( TutorialUI.Instance != null )
        {
        }
		
		if( CommonInfoUI.Instance != null && CommonInfoUI.Instance.gameObject.activeSelf == true )
            CommonInfoUI.Instance.Hide();

        gameObject.transform.localPosition = _origPosition;
    }
	

    /// <summary>
    /// With no row, the owned item's table data is drawn and then its gem slots are listed. With a
    /// row, as from ShowItemTable, only the row is drawn, and the gem labels keep whatever an
    /// earlier item put there.
    /// </summary>
    void UpdatePopup(ItemTableData itemTable = null)
    {
        if (itemTable == null && _item != null)
        {
            UpdatePopupDetail(_item.tableData);

            UpdatePopupDetail(_item.Slot);
        }
        else if (itemTable != null)
        {
            UpdatePopupDetail(itemTable);
        }
	}


	// update popup detail
    void UpdatePopupDetail(ItemTableData itemData)
    {
        // Bag widgets from a previously shown gift bag would otherwise stay visible on the next
        // item.
        ResetLabel();

        // There is no default case, so other item types keep the captions written by a previous
        // showing or by the prefab.
        switch (itemData.ItemType)
        {
            case ItemTypeEnum.kArmor:
                _labelBasicOptions[BASE_OPTION_ATTACK].text = InGameMessageTable.GetPropertyFromLanguage("HeroUIAdvItemDefense");
                _labelBasicOptions[BASE_OPTION_DEFENSE].text = InGameMessageTable.GetPropertyFromLanguage("HeroUIPvpTeamItemHP");
                break;

            case ItemTypeEnum.kWeapon:
                _labelBasicOptions[BASE_OPTION_ATTACK].text = InGameMessageTable.GetPropertyFromLanguage("HeroUIAdvItemAttack");
                _labelBasicOptions[BASE_OPTION_DEFENSE].text = InGameMessageTable.GetPropertyFromLanguage("HeroUIAdvItemDefense");
                break;

            case ItemTypeEnum.kAccessory:
                _labelBasicOptions[BASE_OPTION_ATTACK].text = InGameMessageTable.GetPropertyFromLanguage("HeroUIAdvItemAttack");
                _labelBasicOptions[BASE_OPTION_DEFENSE].text = InGameMessageTable.GetPropertyFromLanguage("HeroUIPvpTeamItemHP");
                break;

        }

        if (_labelBasicOptions[BASE_OPTION_TYPE] != null)
            _labelBasicOptions[BASE_OPTION_TYPE].text = InGameMessageTable.GetPropertyFromLanguage("Type");

        // 攻击距离类型
        if (itemData.EquipType == 0)
        {
            _labelBasicOptionValues[BASE_OPTION_TYPE].text = InGameMessageTable.GetPropertyFromLanguage("AttackDistance_0");
        }
        else if (itemData.EquipType == 1)
        {
            _labelBasicOptionValues[BASE_OPTION_TYPE].text = InGameMessageTable.GetPropertyFromLanguage("AttackDistance_1");
        }
        else
        {
            _labelBasicOptionValues[BASE_OPTION_TYPE].text = InGameMessageTable.GetPropertyFromLanguage("AttackDistance_2");
        }

        // Any positive Stack value selects the stackable panel (index 1).
        if (itemData.Stack > 0)
        {
            _objStackable[0].gameObject.SetActive(false);
            _objStackable[1].gameObject.SetActive(true);
            _objStackable[2].gameObject.SetActive(false);
            _objStackable[3].gameObject.SetActive(false);


            // Rename items use a separate back-button set, whose use button leads to
            // On_UseDaoJuName.
            if (itemData.ItemType == ItemTypeEnum.kAlterName ||
                itemData.ItemType == ItemTypeEnum.kAlterGuildName)
            {
                HeroEquipList_Popup_BackButtons.SetActive(false);
                HeroGaiMing_Popup_BackButtons.SetActive(true);
            }
            else
            {
                HeroEquipList_Popup_BackButtons.SetActive(true);
                HeroGaiMing_Popup_BackButtons.SetActive(false);
            }

            if (_imageItemStack != null)
            {
                _imageItemStack.atlas   = (itemData.AtlasType == true) ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                _imageItemStack.spriteName = itemData.IconID;
            }

            if (_labelNameStack != null)
                _labelNameStack.text = itemData.Name;

            if (_labelExpainStack != null)
                _labelExpainStack.text = itemData.ToolTip;

            // 버튼 배치 하되. 위치를 분리 한다
            for (int i = 0; i < 2; i++)
            {
                _btnStacks[i].transform.localPosition = _btnStacksPos[i].transform.localPosition;
            }
			
            _buttonGemObj.gameObject.SetActive(false);	// hide for gem
            _buttonCompondFragment.gameObject.SetActive( false );
            if (_btnSetItem != null)
            {
                // Reads _item.tableData rather than itemData, so the set button follows the stored
                // item.
                if (0 < _item.tableData.SetID)
                {
                    _btnSetItem.SetActive(true);
                }
                else
                {
                    _btnSetItem.SetActive(false);
                }
            }

            // Gems stop here, so the inner and edge sprite block at the end of the method is
            // skipped for them.
            if ( itemData.ItemType == ItemTypeEnum.kDiamond )
            {
                _imageItemStack_inner.spriteName = "A_background";
                return;
            }
            else
            {
                // 기간만료 처리
                if (_item != null && _item.expire_time > 0 || (_item.tableData.ItemType == ItemTypeEnum.kInventory || _item.tableData.ItemType == ItemTypeEnum.kPlunderSpeed))
                {
                    if (_btnStacks != null && _btnStacks.Length > 0)
                    {
                        for (int i = 0; i < _btnStacks.Length; i++)
                        {
                            if (_btnStacks[i] != null && _btnStacks[i].gameObject.activeSelf == true)
                                _btnStacks[i].gameObject.SetActive(false);
                        }
                    }
                    // 판매 불가능이라는 문구 따로 추가
                    if (_txtUniqueNotForSale2 != null && _txtUniqueNotForSale2.gameObject.activeSelf == false)
                        _txtUniqueNotForSale2.gameObject.SetActive(true);
                }
                else if (_item != null)
                {
                    // 버튼 노출 판별
                    if (_item.tableData.ItemType == ItemTypeEnum.kExp || _item.tableData.ItemType == ItemTypeEnum.kPhysicalPower||
                        _item.tableData.ItemType == ItemTypeEnum.kNoFight || _item.tableData.ItemType == ItemTypeEnum.kDrawHero ||
                        _item.tableData.ItemType == ItemTypeEnum.kDrawEquip || _item.tableData.ItemType == ItemTypeEnum.kDrawItem)
                    {
                        // Consumables show only the last button. Trace with three active buttons:
                        // i = 0 hides the first, i = 1 hides the second, and i = 2 reaches the
                        // else and activates the last. An already inactive button also reaches the
                        // else, with the same result.
                        if (_btnStacks != null && _btnStacks.Length > 0)
                        {
                            for (int i = 0; i < _btnStacks.Length; i++)
                            {
                                if (_btnStacks[i] != null && _btnStacks[i].gameObject.activeSelf == true && i != _btnStacks.Length-1)
                                    _btnStacks[i].gameObject.SetActive(false);
                                else
                                    _btnStacks[_btnStacks.Length - 1].gameObject.SetActive(true);
                            }
                        }
                        // The last button's fourth child is shown for every listed type except
                        // kNoFight.
                        _btnStacks[_btnStacks.Length - 1].transform.GetChild(3).gameObject.SetActive(_item.tableData.ItemType != ItemTypeEnum.kNoFight);    // 봉인 해제
                    }
                    else if (_item.tableData.ItemType == ItemTypeEnum.kSpecialBag ||
                             _item.tableData.ItemType == ItemTypeEnum.kGiftBag ||
                             _item.tableData.ItemType == ItemTypeEnum.kFriendBag ||
                             _item.tableData.ItemType == ItemTypeEnum.kZorbBox)
                    {
                        // Bags list their contents. Gift bags and choice boxes read
                        // GiftBagRewardTableData; special and friend bags read OptionPointDic_1. A
                        // choice box hides use-all and centres the OK button on anchor 1. All
                        // stack buttons and the plain description are hidden, and the tooltip
                        // moves to ItemDetailLabel.
                        NativeDebug.LogError("Open the special bag");
                        // 背包道具只需要显示bag的按钮
                        AddItemInBag(_item, (_item.tableData.ItemType == ItemTypeEnum.kGiftBag) ||
                            (_item.tableData.ItemType == ItemTypeEnum.kZorbBox));
                        BagObjects.SetActive(true);
                        BagItemUseLabel.gameObject.SetActive(true);
                        if (_item.tableData.ItemType == ItemTypeEnum.kZorbBox)
                        {
                            BagOkAllButton.gameObject.SetActive(false);
                            BagOkButton.gameObject.transform.localPosition = _GiftBtnPos[1].transform.localPosition;
                        }
                        else
                        {
                            BagOkAllButton.gameObject.SetActive(true);
                            BagOkButton.gameObject.transform.localPosition = _GiftBtnPos[0].transform.localPosition;
                        }
                        _labelExpainStack.gameObject.SetActive(false);
                        if (_btnStacks != null && _btnStacks.Length > 0)
                        {
                            for (int i = 0; i < _btnStacks.Length; i++)
                            {
                                _btnStacks[i].SetActive(false);
                            }
                        }
                        if (ItemDetailLabel != null)
                        {
                            ItemDetailLabel.gameObject.SetActive(true);
                            ItemDetailLabel.text = _item.tableData.ToolTip;
                        }
                        _txtExtend2.text = InGameMessageTable.GetPropertyFromLanguage("Inventory_PresentPackageTextTitle");
                    }
                    else if (_item.tableData.ItemType == ItemTypeEnum.kDiamond)
                    {
                        // Gems hide every stack button except the first, then show the gem buttons
                        // and move the first button onto anchor 1.
                        if (_btnStacks != null && _btnStacks.Length > 0)
                        {
                            for (int i = 1; i < _btnStacks.Length; i++)
                            {
                                if (_btnStacks[i] != null && _btnStacks[i].gameObject.activeSelf == true)
                                    _btnStacks[i].gameObject.SetActive(false);
                            }
                            _buttonGemObj.gameObject.SetActive(true);	// show for gem
                            _btnStacks[0].gameObject.SetActive(true);
                            _btnStacks[0].transform.localPosition = _btnStacksPos[1].transform.localPosition;   
                        }
                    }
                    else if ( _item.tableData.ItemType == ItemTypeEnum.kHeroFragment )	// 영웅 조각
                    {
                        if ( _btnStacks != null && _btnStacks.Length > 0 )
                        {
                            // Hero fragments show every button except the last, placing buttons 0
                            // and 1 on anchors 2 and 4 (rewritten on each pass with the same
                            // values). The last button is hidden.
                            for ( int i = 0; i < _btnStacks.Length; ++i )
                            {
                                if ( _btnStacks[i] != null && i != _btnStacks.Length - 1 )
                                {
                                    _btnStacks[i].gameObject.SetActive( true );
                                    _btnStacks[0].transform.localPosition = _btnStacksPos[2].transform.localPosition;
                                    _btnStacks[1].transform.localPosition = _btnStacksPos[4].transform.localPosition;
                                }
                                else
                                    _btnStacks[_btnStacks.Length - 1].gameObject.SetActive(false);
                            }
                        }

                        if (_txtUniqueNotForSale2 != null && _txtUniqueNotForSale2.gameObject.activeSelf == true)
                            _txtUniqueNotForSale2.gameObject.SetActive(false);

                        // The compose button appears only when OptionPoint[0] names an existing
                        // hero whose type is neither Material nor Material_Combine.
                        if ( 0 < _item.tableData.OptionPoint[0] )
                        {
                            HeroTableData hero = HeroTable.GetProperty( _item.tableData.OptionPoint[0] );
                            if ( hero != null && hero.HeroType != (int)HeroType.Material && hero.HeroType != (int)HeroType.Material_Combine )
                                _buttonCompondFragment.gameObject.SetActive( true );
                        }
                    }
                    else
                    {
                        // 버튼 타입 1, 2 2개 배치..
                        if (_btnStacks != null && _btnStacks.Length > 0)
                        {
                            // Shows the non-last buttons and hides the last. Trace: first button
                            // active, second inactive. At i = 0 the else hides the last; at i = 1
                            // the second is activated; at i = 2 the last is hidden again.
                            for (int i = 0; i < _btnStacks.Length; i++)
                            {
                                if (_btnStacks[i] != null && _btnStacks[i].gameObject.activeSelf == false && i != _btnStacks.Length-1)
                                    _btnStacks[i].gameObject.SetActive(true);
                                else
                                    _btnStacks[_btnStacks.Length - 1].gameObject.SetActive(false);
                            }
                        }

                        if (_txtUniqueNotForSale2 != null && _txtUniqueNotForSale2.gameObject.activeSelf == true)
                            _txtUniqueNotForSale2.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Equipment panel (index 0) with the grade, enchant and option widgets.
            _objStackable[0].gameObject.SetActive(true);
            _objStackable[1].gameObject.SetActive(false);
            _objStackable[2].gameObject.SetActive(false);
            _objStackable[3].gameObject.SetActive(false);

            if (_imageItem != null && _imageElementBack != null)
            {
                _imageItem.atlas            = (itemData.AtlasType == true) ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                _imageItem.spriteName       = itemData.IconID;
                // Attribute items show the element background and a fixed 80 by 80 icon. Other
                // items hide the background and take its size for the icon.
                if (itemData.ItemType == ItemTypeEnum.kAttribute)
                {
                    // kAttribute 타입의 아이템은 4원소 배경을 추가로 표시한다.
                    _imageElementBack.gameObject.SetActive(true);
                    _imageElementBack.spriteName = itemData.IconBackID;
                    _imageItem.width = 80;
                    _imageItem.height = 80;
                }
                else
                {
                    _imageElementBack.gameObject.SetActive(false);
                    _imageItem.width = _imageElementBack.width;
                    _imageItem.height = _imageElementBack.height;
                }
                // 강화 단계 표시
                _imageItemEdge.spriteName   = _item.GetEnchantGradeSpriteName();
            }

            if (_tableGrade != null)
            {
                // Star i is shown while i < Grade. Example: Grade 3 with five stars shows stars 0,
                // 1 and 2 and hides 3 and 4.
                for (int i = 0; i < _gradeStars.Length; i++)
                {
                    // 별 갯수보다 현재 아이템 등급이 큰 경우 활성화한다.
                    if (_gradeStars[i] != null)
                    {
                        if (i < itemData.Grade)
                            _gradeStars[i].gameObject.SetActive(true);
                        else
                            _gradeStars[i].gameObject.SetActive(false);
                    }
                }
            }
            if (_labelItemGrade != null)
            {
                _labelItemGrade.text = _item.GetItemGradeToString();
            }
            if (_labelEnchant != null)
            {
                // A positive enchant shows as a plus prefix, e.g. 3 becomes "+3". Zero or less
                // clears the label.
                if (_item.enchant > 0)
                    _labelEnchant.text = string.Format("+{0}", _item.enchant );
                else
                    _labelEnchant.text = string.Empty;
            }
            if (_item.tableData.ItemType == ItemTypeEnum.kWeapon ||
                _item.tableData.ItemType == ItemTypeEnum.kArmor ||
                _item.tableData.ItemType == ItemTypeEnum.kAccessory)
            {
                // EquipEnchantBtn[2] is hidden for equipment whose MixPoint is 30 or more.
                if (_item.tableData.MixPoint >= 30)
                    EquipEnchantBtn[2].SetActive(false);
                else
                    EquipEnchantBtn[2].SetActive(true);

                // 아이템의 강화등급별 marker 출력
                if (_spriteEnchantGrade != null)
                {
                    // A null sprite name from the item falls back to the default enchant-grade
                    // sprite.
                    string grade_sprite_name = _item.GetEnchantGradeSpriteName();
                    if (grade_sprite_name != null)
                        _spriteEnchantGrade.spriteName = grade_sprite_name;
                    else
                        _spriteEnchantGrade.spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                }
            }
            else// 해당하는 아이템이 강화가 가능한 아이템이 아니라면, 강화아이템 불가능한 타입으로 세팅.
            {
                if (_spriteEnchantGrade != null)
                {
                    _spriteEnchantGrade.spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                }
            }

            if (_labelName != null)
            {
                // The colour prefix comes from the global entry keyed by 6 minus quality, e.g.
                // quality 2 reads ItemGradeColor_4. The trailing [-] is NGUI's end-of-colour
                // markup.
                _labelName.text = string.Format("{0}{1}[-]", Table<GlobalTableData>.GetProperty(string.Format("ItemGradeColor_{0}", (6 - _item.quality))).StringNote, itemData.Name);
            }
            if (_labelSkillName != null && _labelSkillExplain != null)
            {
                // The skill block appears only for accessories with a positive SkillID whose skill
                // row exists; in every other case both skill labels are hidden.
                if (itemData.ItemType == ItemTypeEnum.kAccessory &&
                    0 < itemData.SkillID)
                {
                    SkillTableData data = SkillTable.GetProperty(itemData.SkillID);
                    if (data != null)
                    {
                        _labelSkillName.gameObject.SetActive(true);
                        _labelSkillExplain.gameObject.SetActive(true);
                        _labelSkillName.text = itemData.SkillName;
                        _labelSkillExplain.text = data.ToolTip;
                    }
                    else
                    {
                        _labelSkillName.gameObject.SetActive(false);
                        _labelSkillExplain.gameObject.SetActive(false);
                    }
                }
                else
                {
                    _labelSkillName.gameObject.SetActive(false);
                    _labelSkillExplain.gameObject.SetActive(false);
                }
            }

            // Attribute items hide every basic caption and both extension panels, and show only
            // their tooltip text.
            if (_item.tableData.ItemType == ItemTypeEnum.kAttribute)
            {
                // 다른 아이템 계열과 다르게 프리팹의 Toggle 그룹을 모두 비활성화 시켜 놓는다.
                for (int i = 0; i < _labelBasicOptions.Length; i++)
                {
                    _labelBasicOptions[i].gameObject.SetActive(false);
                }

                _objOptionExtendEmpty.SetActive(false);
                _objOptionExtend.SetActive(false);

                _objOptionAttribute.gameObject.SetActive(true);
                _objOptionAttribute.text = _item.tableData.ToolTip;
            }
            else
            {
                // option_attack and option_hp collect raw option values (first number shown). The
                // two option_enchant_ sums collect the enchant surplus plus gem bonuses (second
                // number shown).
                int labelExtendID = 0;
                int option_attack = 0, option_hp = 0, option_type = 0;
                int option_enchant_attack = 0, option_enchant_hp = 0;
                OptionTypeEnum option_type_gem = OptionTypeEnum.kNONE_OPTION;

                _objOptionExtend.SetActive(true);
                _objOptionAttribute.gameObject.SetActive(false);

                for (int i = 0; i < _labelBasicOptions.Length; i++)
                {
                    _labelBasicOptions[i].gameObject.SetActive(true);
                }

                // With no option types both loops are skipped, and the values show as "0 + 0".
                if (_item.optiontype == null)
                {
                    NativeDebug.LogError("this  option type is error");
                }
                else
                {
                    // 데이터 내부에 보너스로 추가됐는지 먼저 검사
                    for (int i = 0; i < itemData.OptionNO; i++)
                    {
                        option_type_gem = (OptionTypeEnum)_item.optiontype[i];
                        if (option_type_gem == OptionTypeEnum.kNONE_OPTION)
                            continue;

                        if (option_type_gem == OptionTypeEnum.kATTACK_PLUS && _labelBasicOptionValues[BASE_OPTION_ATTACK] != null)
                        {
                            // The enchanted value minus the raw value becomes the bonus. Example:
                            // raw 100 enchanted to 120 adds 100 to the base and 20 to the bonus.
                            // With enchant 0 only the base grows.
                            option_type = itemData.GetOptionPointWithType(option_type_gem, _item.optionvalue[i], _item.enchant);
                            option_attack += _item.optionvalue[i];

                            if (_item.enchant > 0)
                            {
                                option_enchant_attack += option_type - _item.optionvalue[i];
                            }
                        }
                        else if (option_type_gem == OptionTypeEnum.kDEFENCE_PLUS && _labelBasicOptionValues[BASE_OPTION_DEFENSE] != null)
                        {
                            //装备为武器时
                            if (itemData.ItemType == ItemTypeEnum.kWeapon)
                            {
                                option_type = itemData.GetOptionPointWithType(option_type_gem, _item.optionvalue[i], _item.enchant);
                                option_hp += _item.optionvalue[i];

                                if (_item.enchant > 0)
                                {
                                    option_enchant_hp += option_type - _item.optionvalue[i];
                                }
                            }
                            else if (itemData.ItemType == ItemTypeEnum.kArmor)
                            {
                                option_type = itemData.GetOptionPointWithType(option_type_gem, _item.optionvalue[i], _item.enchant);
                                option_attack += _item.optionvalue[i];

                                if (_item.enchant > 0)
                                {
                                    option_enchant_attack += option_type - _item.optionvalue[i];
                                }
                            }
                        }
                        else if (option_type_gem == OptionTypeEnum.kMAX_HP_PLUS && _labelBasicOptionValues[BASE_OPTION_DEFENSE] != null)
                        {
                            option_type = itemData.GetOptionPointWithType(option_type_gem, _item.optionvalue[i], _item.enchant);
                            option_hp += _item.optionvalue[i];


                            if (_item.enchant > 0)
                            {
                                option_enchant_hp += option_type - _item.optionvalue[i];
                            }
                        }
                        else
                        {
                            // Any other option becomes an extension line. It needs a positive
                            // point, an OptionData row at this index, a free label and an
                            // OptionTable row. The point is divided by Divide_1 and rounded up
                            // before formatting, e.g. 25 over 10 shows 3.
                            float optionPoint = itemData.GetOptionPointWithType(option_type_gem, _item.optionvalue[i], _item.enchant);

                            if (optionPoint > 0.0f && i < itemData.OptionData.Length)
                            {
                                if (itemData.OptionData[i] != null)
                                {
                                    if (labelExtendID < _labelExtendOptions.Length && _labelExtendOptions[labelExtendID] != null)
                                    {
                                        OptionTableData optionData = OptionTable.GetPropertyFromOptionType(option_type_gem);
                                        if (optionData != null)
                                        {
                                            optionPoint /= optionData.Divide_1;

                                            _labelExtendOptions[labelExtendID].gameObject.SetActive(true);
                                            _labelExtendOptions[labelExtendID++].text = string.Format(optionData.OptionName, System.Math.Ceiling(optionPoint));
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // 장착한 보석 능력치 표시
                    for (int i = 0; i < _item.Slot.Length; i++)
                    {
                        if (_item.Slot[i] > 0)
                        {
                            ItemTableData data = ItemTable.GetProperty(_item.Slot[i]);

                            // 보석의 능력을 출력
                            for (int n = 0; n < data.OptionType.Length; n++)
                            {
                                option_type_gem = data.OptionType[n];
                                if (option_type_gem == OptionTypeEnum.kNONE_OPTION)
                                    continue;

                                int optionPoint = data.GetOptionPointWithType(option_type_gem, data.OptionPoint[n], (int)ItemEnchantLevel.Level_ZERO);

                                if (option_type_gem == OptionTypeEnum.kATTACK_PLUS && _labelBasicOptionValues[BASE_OPTION_ATTACK] != null)
                                {
                                    switch (itemData.ItemType)
                                    {
                                        case ItemTypeEnum.kWeapon:
                                            option_enchant_attack += optionPoint;
                                            break;

                                        case ItemTypeEnum.kArmor:
                                            break;

                                        case ItemTypeEnum.kAccessory:
                                            option_enchant_attack += optionPoint;
                                            break;
                                    }
                                }
                                else if (option_type_gem == OptionTypeEnum.kDEFENCE_PLUS && _labelBasicOptionValues[BASE_OPTION_DEFENSE] != null)
                                {
                                    switch (itemData.ItemType)
                                    {
                                        case ItemTypeEnum.kWeapon:
                                            option_enchant_hp += optionPoint;
                                            break;

                                        case ItemTypeEnum.kArmor:
                                            option_enchant_attack += optionPoint;
                                            break;

                                        case ItemTypeEnum.kAccessory:
                                            break;
                                    }
                                }
                                else if (option_type_gem == OptionTypeEnum.kMAX_HP_PLUS && _labelBasicOptionValues[BASE_OPTION_DEFENSE] != null)
                                {
                                    switch (itemData.ItemType)
                                    {
                                        case ItemTypeEnum.kWeapon:
                                            break;

                                        case ItemTypeEnum.kArmor:
                                            option_enchant_hp += optionPoint;
                                            break;

                                        case ItemTypeEnum.kAccessory:
                                            option_enchant_hp += optionPoint;
                                            break;
                                    }
                                }
                                else
                                {
                                }
                            }
                        }
                    }
                }

                // Shows base and bonus as "base + bonus", e.g. "100 + 20".
                _labelBasicOptionValues[BASE_OPTION_ATTACK].text = option_attack.ToString() + " + " + option_enchant_attack.ToString();
                _labelBasicOptionValues[BASE_OPTION_DEFENSE].text = option_hp.ToString() + " + " + option_enchant_hp.ToString();

                bool isAccessory = false;
                // For non-accessories, at least one extension line shows the list and hides the
                // unused labels; none shows the empty panel. Accessories do the same and also hide
                // _txtExtendEmpty2 when lines exist.
                if (itemData.ItemType != ItemTypeEnum.kAccessory)
                {
                    // 1 이상일때만 확장 능력치 보여줌
                    if (0 < labelExtendID)
                    {
                        _objOptionExtend.SetActive(true);
                        _objOptionExtendEmpty.SetActive(false);

                        for (; labelExtendID < _labelExtendOptions.Length; labelExtendID++)
                        {
                            if (_labelExtendOptions[labelExtendID] != null)
                                _labelExtendOptions[labelExtendID].gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        _objOptionExtend.SetActive(false);
                        _objOptionExtendEmpty.SetActive(true);
                    }
                }
                else
                {
                    if (0 < labelExtendID)
                    {
                        _objOptionExtend.SetActive(true);
                        _objOptionExtendEmpty.SetActive(false);
                        if (0<labelExtendID)
                        {
                            if (_txtExtendEmpty2 != null)
                                _txtExtendEmpty2.gameObject.SetActive(false);
                        }
                        else
                        {
                            if (_txtExtendEmpty2 != null)
                                _txtExtendEmpty2.gameObject.SetActive(true);
                        }
                        for (; labelExtendID < _labelExtendOptions.Length; labelExtendID++)
                        {
                            if (_labelExtendOptions[labelExtendID] != null)
                                _labelExtendOptions[labelExtendID].gameObject.SetActive(false);
                        }
                        _objOptionExtend.SetActive(true);
                        _objOptionExtendEmpty.SetActive(false);
                    } 
                    else
                    {
                        _objOptionExtend.SetActive(false);
                        _objOptionExtendEmpty.SetActive(true);
                    }
                }
            }

            // 위치 조절 및 초기화
            _tableSkill.repositionNow = true;
            _tableGrade.repositionNow = true;
        }

        // Fragments take their inner and edge sprites from the hero in OptionPoint[0], which must
        // exist. All other items that reach here use the plain background and their enchant-grade
        // edge.
        if (itemData.ItemType == ItemTypeEnum.kFragment ||			// 성장재료
            itemData.ItemType == ItemTypeEnum.kHeroFragment)        // 영웅조각
        {
            HeroTableData heroData = HeroTable.GetProperty(itemData.OptionPoint[0]);
            _imageItemStack_inner.spriteName    = heroData.IconID;
            _imageItemStack_edge.spriteName     = heroData.GetGradeSpriteName();
        }
        else
        {
            _imageItemStack_inner.spriteName    = "A_background";
            _imageItemStack_edge.spriteName     = _item.GetEnchantGradeSpriteName();
        }
    }

	// update popup detail gemSlot
    void UpdatePopupDetail(int[] gemSlot)
    {
        if (gemSlot == null)
        {
            for (int i = 0; i < _lblGemInsetExtend.Length; i++)
            {
                _lblGemInsetExtend[i].text = string.Empty;
                _lblGemInsetExtend[i].transform.Find("icon").GetComponent<UISprite>().spriteName = string.Empty;
            }
        }
        else
        {
            for (int i = 0; i < gemSlot.Length; i++)
            {
                ItemTableData gemData = ItemTable.GetProperty(gemSlot[i]);
                if (gemData == null)
                {
                    _lblGemInsetExtend[i].text = string.Empty;
                    _lblGemInsetExtend[i].transform.Find("icon").GetComponent<UISprite>().spriteName = string.Empty;
                }
                else
                {
                    _lblGemInsetExtend[i].text = gemData.ToolTip;
                    _lblGemInsetExtend[i].transform.Find("icon").GetComponent<UISprite>().spriteName = gemData.IconID;
                }
            }
        }
    }

    // background button delegate
    public void OnClickBackground()
    {
        Hide();
    }

    // sell button 1 delegate
    public void OnClickPopupSell()
    {
        // OnEquipSell takes a count. This handler passes 0, the next passes 1 and the sell-all
        // handler passes the whole stack. The popup closes only when HeroUIEquipInfo exists.
        if( HeroUIEquipInfo.Instance != null )
        {
            HeroUIEquipInfo.Instance.OnEquipSell( _item.uid, 0 );
            Hide();
        }
    }

    // sell button 1 delegate
    public void OnClickPopupSellOne()
    {
        if( HeroUIEquipInfo.Instance != null )
        {
            HeroUIEquipInfo.Instance.OnEquipSell( _item.uid, 1 );
            Hide();
        }
    }

    // sell button 1 delegate
    public void OnClickPopupSellAll()
    {
        if( HeroUIEquipInfo.Instance != null )
        {
            HeroUIEquipInfo.Instance.OnEquipSell( _item.uid, _item.stack_count );
            Hide();
        }
    }

    // use button 1 delegate
    public void OnClickUseConsume()
    {
        // The choice box opens its selection view and returns with the popup still open. Gift,
        // draw and friend bags need a free inventory slot before a single-open request is sent.
        // Exp items go through HeroUIEquipInfo, and kNoFight sends the protect packet. Every other
        // path then hides the popup.
        if( HeroUIEquipInfo.Instance != null )
        {
            if (_item.tableData.ItemType == ItemTypeEnum.kZorbBox)
            {
                ShowZorbBox();
                return;
            }

            if (_item.tableData.ItemType == ItemTypeEnum.kGiftBag 
                || _item.tableData.ItemType == ItemTypeEnum.kDrawEquip
                || _item.tableData.ItemType == ItemTypeEnum.kDrawHero
                || _item.tableData.ItemType == ItemTypeEnum.kDrawItem
                || _item.tableData.ItemType == ItemTypeEnum.kFriendBag)
            {
                if (!QuestManager.Instance.EnoughItemCntInBag(1, 1))
                {
                    // 인벤토리에 공간이 모자란 경우.
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ActivityReward_InventoryMaxTip"));
                }
                else
                {
                    Send_C2S_Item_GetGift(false);
                }
            }
            // 경험치 보물 상자를 사용하는 경우
            else if (_item.tableData.ItemType == ItemTypeEnum.kExp)
                 HeroUIEquipInfo.Instance.Send_C2S_Item_Consume_Use(false);
            else if( _item.tableData.ItemType == ItemTypeEnum.kNoFight )
                Send_C2S_Protect();
			
            Debug.Log( "use item " + _item.tableData.Name );
			
            Hide();
        }
    }

    /// <summary>
    /// For bag types with free space it asks for confirmation; the message box calls
    /// EnsureUseGiftBagAll by name. It returns without hiding, because the multi request hides the
    /// popup itself. Exp and kNoFight act immediately and then hide.
    /// </summary>
    public void OnClickUseGiftAll()
    {
        if (HeroUIEquipInfo.Instance != null)
        {
            if (_item.tableData.ItemType == ItemTypeEnum.kGiftBag 
                || _item.tableData.ItemType == ItemTypeEnum.kDrawEquip
                || _item.tableData.ItemType == ItemTypeEnum.kDrawHero
                || _item.tableData.ItemType == ItemTypeEnum.kDrawItem
                || _item.tableData.ItemType == ItemTypeEnum.kFriendBag)
            {
                if (!QuestManager.Instance.EnoughItemCntInBag(1, 1))
                {
                    // 인밴에 슬롯이 없다
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ActivityReward_InventoryMaxTip"));
                }
                else
                {
                    // 인밴에 슬롯은 있다
                    MessageBoxUI.Instance.PushMessageBox(
                        InGameMessageTable.GetPropertyFromLanguage("UseAllItem"),
                        gameObject, "EnsureUseGiftBagAll", InGameMessageTable.GetPropertyFromLanguage("SkillResetOk"));
                    return;
                }
            }
            // 경험치 보물 상자를 사용하는 경우
            else if (_item.tableData.ItemType == ItemTypeEnum.kExp)
                HeroUIEquipInfo.Instance.Send_C2S_Item_Consume_Use(false);
            else if (_item.tableData.ItemType == ItemTypeEnum.kNoFight)
                Send_C2S_Protect();

            Debug.Log("use item " + _item.tableData.Name);

            Hide();
        }
    }

    /// <summary>
    /// Called by name from the message box, so renaming it breaks the confirmation.
    /// </summary>
    private void EnsureUseGiftBagAll()
    {
        Send_C2S_Item_GetGift(true);
    }

    // use all button 1 delegate
    public void OnClickUseConsumeAll()
    {
    // Exp items confirm into EnsureUseConsumeAll. Every other type needs a free slot and confirms
    // into EnsureUseGiftBagAll. The popup is left open here in both cases.
    if (_item.tableData.ItemType == ItemTypeEnum.kExp)
        MessageBoxUI.Instance.PushMessageBox(
            InGameMessageTable.GetPropertyFromLanguage("UseAllItem"),
            gameObject, "EnsureUseConsumeAll", InGameMessageTable.GetPropertyFromLanguage("SkillResetOk"));
    else
    {
        if (!QuestManager.Instance.EnoughItemCntInBag(1, 1))
        {
            // 인밴이 꽉찼다
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ActivityReward_InventoryMaxTip"));
            return;
        }
        else
        {
            // 인밴이 적어도 1칸은 비었다.
            MessageBoxUI.Instance.PushMessageBox(
            InGameMessageTable.GetPropertyFromLanguage("UseAllItem"),
            gameObject, "EnsureUseGiftBagAll", InGameMessageTable.GetPropertyFromLanguage("SkillResetOk"));
        }
    }
    }

    /// <summary>
    /// Sends the use-all request when HeroUIEquipInfo exists, then hides the popup in either case.
    /// </summary>
    private void EnsureUseConsumeAll()
    {
        if (HeroUIEquipInfo.Instance != null)
        {
            HeroUIEquipInfo.Instance.Send_C2S_Item_Consume_Use(true);
        }

        Hide();
    }

    // enchant button 1 delegate
    public void OnClickPopupEnchant()
    {
        // Blocks enchanting once the row's MaxUpgrade is no greater than the current enchant; e.g.
        // MaxUpgrade 10 and enchant 10 shows the max notice. Attribute and buff items are refused
        // too, and the popup stays open in both refusals.
        if( HeroUIEquipInfo.Instance != null )
        {
            //만일 최고 포수값이라면 강화하지 않고 팝업
            if (ItemTable.GetProperty(_item.item_table_id).MaxUpgrade <= _item.enchant)
            {
                string noticeMessage = InGameMessageTable.GetPropertyFromLanguage( "HeroUIEquip_EquipSlot_MaxEnchant" );
                MessageBoxUI.Instance.PushMessageBox( noticeMessage );
                return;
            }

            // 원소 속성은 강화불가 아이템입니다 라고 팝업 처리
            if (_item.tableData.ItemType == ItemTypeEnum.kAttribute || _item.tableData.ItemType == ItemTypeEnum.kBuff)
            {
                string noticeMessage = InGameMessageTable.GetPropertyFromLanguage("_valueItemEnchant_NotSupport");
                MessageBoxUI.Instance.PushMessageBox(noticeMessage);
            }
            else
            {
                HeroUIEquipInfo.Instance.OnClickEnchant(_item.uid);
                Hide();
            }
        }
    }

    // equip button 2 delegate
    public void OnClickPopupEquip()
    {
        if( HeroUIEquipInfo.Instance != null )
        {
            HeroUIEquipInfo.Instance.OnEquip( _item.uid );
            Hide();
        }
    }

    // unequip button 2 delegate
    public void OnClickPopupUnEquip()
    {
        // Checks three things in order: gold against DivestCount (a missing UserInfo also counts
        // as short), free inventory space, then the unequip call. When TopInfoUI exists, the gold
        // notice's button calls OnGoldButtonClick on it. "N0" formats the cost with group
        // separators. The popup closes in every branch.
        if ( UserInfo.Instance == null || UserInfo.Instance.UserInfoData.gold < _item.tableData.DivestCount )
        {
            string noticeMessage = string.Empty;
            string buttonMessage = string.Empty;

            if ( TopInfoUI.Instance != null )
            {
                noticeMessage		= InGameMessageTable.GetPropertyFromLanguage("HeroUIEquipRequireItem_BuyGold");
                buttonMessage	= InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy");
                if ( !string.IsNullOrEmpty( noticeMessage ) && !string.IsNullOrEmpty( buttonMessage ) )
                    MessageBoxUI.Instance.PushMessageBox( 
                        string.Format( noticeMessage, _item.tableData.DivestCount.ToString("N0") ),
                        TopInfoUI.Instance.gameObject, "OnGoldButtonClick", buttonMessage );
            }
            else
            {
                noticeMessage = InGameMessageTable.GetPropertyFromLanguage("HeroUIEquipRequireItem");
                if ( !string.IsNullOrEmpty( noticeMessage ) )
                    MessageBoxUI.Instance.PushMessageBox( 
                        string.Format( noticeMessage, _item.tableData.DivestCount.ToString("N0") ) );
            }
        }
        else if( HeroUIEquipList.Instance != null && HeroUIEquipList.Instance.IsEnoughSpace == false )	// 인벤토리 공간이 부족하면
        {
            string noticeMessage = InGameMessageTable.GetPropertyFromLanguage( "HeroUIEquipInfo_UnEquip_NotEnoughInven" );
            if ( string.IsNullOrEmpty( noticeMessage ) == false )
                MessageBoxUI.Instance.PushMessageBox( noticeMessage );
        }
        else if( HeroUIEquipInfo.Instance != null )
        {
            HeroUIEquipInfo.Instance.OnUnEquip( _item.uid );
        }
			
        Hide();
    }


	// inlay button 2 delegate
    public void OnClickPopupInlay()
    {
        // The account level must reach the Note of the JewelLevelLimit entry; the refusal message
        // is formatted with that level.
        if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("JewelLevelLimit").Note)
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GateOpenMessage"), Table<GlobalTableData>.GetProperty("JewelLevelLimit").Note));
            return;
        }
        if (HeroUIEquipInfo.Instance != null)
        {
            // 원소 속성, 버프 아이템은 장착 불가능 아이템입니다 라고 팝업 처리
            if (_item.tableData.ItemType == ItemTypeEnum.kAttribute || _item.tableData.ItemType == ItemTypeEnum.kBuff)
            {
                string noticeMessage = InGameMessageTable.GetPropertyFromLanguage("_valueItemEnchant_NotSupport");
                MessageBoxUI.Instance.PushMessageBox(noticeMessage);
            }
            else
            {
                HeroUIEquipInfo.Instance.OnClickInlay(_item.uid);
                Hide();
            }
        }
    }

    // material button 3 delegate
    public void OnClickPopupMaterial()
    {
        // Sends the item to whichever material screen is active. The inlay screen receives the
        // table id, the others the uid. The popup closes whenever HeroUIEquip exists, even if no
        // state matched.
        if( HeroUIEquip.Instance != null )
        {
            if( HeroUIEquip.Instance.ActiveStateType == HeroUIConst.EquipStateType.kStateUp && HeroUIEquipUp.Instance != null )
                HeroUIEquipUp.Instance.OnSelectMaterial( _item.uid );
            else if( HeroUIEquip.Instance.ActiveStateType == HeroUIConst.EquipStateType.kStateMix && HeroUIEquipMix.Instance != null )
                HeroUIEquipMix.Instance.OnSelectMaterial( _item.uid );
            else if( HeroUIEquip.Instance.ActiveStateType == HeroUIConst.EquipStateType.kStateInlay && HeroUIEquipInlay.Instance != null )
                HeroUIEquipInlay.Instance.OnSelectMaterial( _item.item_table_id );

            Hide();
        }
    }

    // inlay gem button 2 delegate
    public void OnClickPopupInsetGem()
    {
        // UpStepID 0 means the gem has no next tier, so the compose view is not opened.
        if (_item.tableData.UpStepID == 0)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("DiamondInlayTip4"));
            return;
        }

        showGemInsetView();
    }


    // 보석 판매 팝업 출력
    public void OnClickPopupGemSell()
    {
        // Price for one stone: SellItemNO times 1. The message shows it with the name of the
        // SellItem currency. Confirmation calls confirmSellGem by name.
        int totalPrice = 0;
        totalPrice = _item.tableData.SellItemNO * 1;

        MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("HeroUIEquipAskSell"), totalPrice.ToString("N0"), ItemTable.GetProperty(_item.tableData.SellItem).Name),
                                                    gameObject, "confirmSellGem", InGameMessageTable.GetPropertyFromLanguage("AdvQuestFail_Static_Ok_Button_Label"));
    }

    //보석 판매 팝업 출력 2
    void confirmSellGem()
    {
        // Sells one stone of this table id. SendPacketWaitRequest sends it and waits for the
        // server's answer.
        C2S_Item_Stone_Sell data = new C2S_Item_Stone_Sell();
        CPacket send = new CPacket();

        data.stone_id = _item.item_table_id;
        data.be_all = false;

        send.AddBsonPacket(data, PacketType.Item_Stone_Sell);
        ClientSocket.Instance.SendPacketWaitRequest(send);
    }

    // 가지고 있는 보석 전부 판매
    public void OnClickPopupGemSellAll()
    {
        int totalPrice = 0;
        // Each StoneList entry whose stone_id matches overwrites totalPrice, so the last match
        // sets it. Example: SellItemNO 50 and count 7 gives 350. No message is shown when the
        // SellItem row is missing.
        for (int i = 0; i < ItemInven.Instance.StoneList.Count; i++)
        {
            if (ItemInven.Instance.StoneList[i] != null && ItemInven.Instance.StoneList[i].stone_id == _item.item_table_id)
            {
                totalPrice = _item.tableData.SellItemNO * ItemInven.Instance.StoneList[i].count;
            }
        }

        ItemTableData item = ItemTable.GetProperty(_item.tableData.SellItem);
        if (item != null)
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("HeroUIEquipAskSell"), totalPrice.ToString("N0"), item.name),
                                                        gameObject, "confirmSellAll", InGameMessageTable.GetPropertyFromLanguage("AdvQuestFail_Static_Ok_Button_Label"));
        }
    }

    void confirmSellAll()
    {
        // Same request as confirmSellGem with be_all set, selling every stone of this id.
        C2S_Item_Stone_Sell data = new C2S_Item_Stone_Sell();
        CPacket send = new CPacket();

        data.stone_id = _item.item_table_id;
        data.be_all = true;

        send.AddBsonPacket(data, PacketType.Item_Stone_Sell);
        ClientSocket.Instance.SendPacketWaitRequest(send);
    }

    // 보석 합성 - 3개 묶음을 1개로
    public void OnClickPopupGemCompose()
    {
        // Grade 10 is treated as the top tier and cannot be composed.
        if (_item.tableData.Grade == 10)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("DiamondInlayTip4"));
            return;
        }

        // The user's gem balance must cover MixPoint for one compose; the confirmation shows that
        // cost.
        if (UserInfo.Instance.UserInfoData.gem < _item.tableData.MixPoint)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring02"));
            return;
        }

        MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ComposeUseJewel"), _item.tableData.MixPoint),
                                                    gameObject, "confirmCompose", InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok"));
    }

    void confirmCompose()
    {
        sendGemCompose(_item.item_table_id, false);
    }

    void sendGemCompose(int tableid, bool isAll)
    {
        // The request carries _item's table id and the be_all flag.
        C2S_Item_Stone_Compose data = new C2S_Item_Stone_Compose();
        CPacket send = new CPacket();
        data.stone_id = _item.item_table_id;
        data.be_all = isAll;
        send.AddBsonPacket(data, PacketType.Item_Stone_Compose);
        ClientSocket.Instance.SendPacketWaitRequest(send);
    }

    // 보석 합성 - 최대치까지 합성
    public void OnClickPopupGemComposeAll()
    {
        if (_item.tableData.Grade == 10)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("DiamondInlayTip4"));
            return;
        }

        // The compose count is a third of the first matching stone stack, rounded down; e.g. 10
        // stones give 3. With MixPoint 20 that costs 60. No matching entry gives count 0, so the
        // cost check passes at 0.
        int count = 0;
        for (int i = 0; i < ItemInven.Instance.StoneList.Count; i++)
        {
            if (ItemInven.Instance.StoneList[i] != null && ItemInven.Instance.StoneList[i].stone_id == _item.item_table_id)
            {
                count = ItemInven.Instance.StoneList[i].count / 3;
                break;
            }
        }

        if (UserInfo.Instance.UserInfoData.gem < _item.tableData.MixPoint * count)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring02"));
            return;
        }

        MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ComposeUseJewel"), _item.tableData.MixPoint * count),
                                                    gameObject, "confirmComposeAll", InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok"));
    }

    void confirmComposeAll()
    {
        sendGemCompose(_item.item_table_id, true);
    }

    // 영웅 장비 팝업에서 보석 합성 관련 정보
    void showGemInsetView()
    {
        // Switches to the compose panel (index 2). The panel shows the current gem and the gem
        // named by UpStepID, and counts the matching diamonds held (the last matching entry wins).
        _objStackable[0].gameObject.SetActive(false);
        _objStackable[1].gameObject.SetActive(false);
        _objStackable[2].gameObject.SetActive(true);
        _objStackable[3].gameObject.SetActive(false);

        int stack = 0;
        // 인벤토리에 동일한 보석 몇개 가지고 있나 본다
        if (_item != null)
        {
            StoneInfo gemInfo = null;
            for (int i = 0; i < ItemInven.Instance.StoneList.Count; i++)
            {
                gemInfo = ItemInven.Instance.StoneList[i];
                if (gemInfo != null && gemInfo.tableData.ItemType == ItemTypeEnum.kDiamond && gemInfo.stone_id == _item.item_table_id)
                {
                    stack = gemInfo.count;
                }
            }

            ItemTableData data = ItemTable.GetProperty(_item.tableData.UpStepID);  // upstepID

            GemInsetBefore.spriteName = _item.tableData.IconID;
            GemInsetBeforeName.text = _item.tableData.Name;
            if (data != null)
            {
                GemInsetAfter.spriteName = data.IconID;
                GemInsetAfterName.text = data.Name;
            }
        }

        // 보석 갯수 3개 이하 제외 처리
        _buttonGemCompose.isEnabled = (stack >= 3 && _item.tableData.Grade < 10);
        _buttonGemComposeAll.isEnabled = (stack >= 3 && _item.tableData.Grade < 10);
    }
	
	/// <summary>
    /// Checks the event enchant up.
    /// 이벤트에 의한 강화 진행 판별
    /// </summary>
    void CheckEventEnchantUp(bool isShowEnchant)
    {
        if (_spriteEventEnchantUp != null)
        {
            if (UserInfo.Instance != null && UserInfo.Instance.IsActiveEvent(EventID.kItemEnchantUp))
            {
                _spriteEventEnchantUp.gameObject.SetActive(true);
            }
            else
            {
                _spriteEventEnchantUp.gameObject.SetActive(false);
            }
        }

        if (isShowEnchant)
        {
            EquipEnchantBtn[1].gameObject.SetActive(true);
            for (int i = 0; i < 2; i++)
            {
                EquipEnchantBtn[i].transform.localPosition = EquipEnchantBtn[i + 8].transform.localPosition;
            }
            EquipEnchantBtn[2].transform.localPosition = EquipEnchantBtn[11].transform.localPosition;
        }
        else
        {
            EquipEnchantBtn[1].gameObject.SetActive(false);
            EquipEnchantBtn[0].transform.localPosition = EquipEnchantBtn[3].transform.localPosition;
            _buttonInlay.transform.localPosition = EquipEnchantBtn[4].transform.localPosition;
            EquipEnchantBtn[2].transform.localPosition = EquipEnchantBtn[5].transform.localPosition;
        }

        // activeSelf reflects the SetActive just above, so this branch follows isShowEnchant.
        if (EquipEnchantBtn[1].gameObject.activeSelf)
        {
            _buttonUnEquip.transform.localPosition = EquipEnchantBtn[8].transform.localPosition;
            _buttonInlay.transform.localPosition = EquipEnchantBtn[10].transform.localPosition;
        }
        else
        {
            _buttonUnEquip.transform.localPosition = EquipEnchantBtn[3].transform.localPosition;
            _buttonInlay.transform.localPosition = EquipEnchantBtn[4].transform.localPosition;
        }

    }



    /// <summary>
    /// Press and release pair: pressing shows the set description at _positionSetItem's world
    /// position, releasing hides it.
    /// </summary>
    public void OnPressSetItem()
    {
        if (CommonInfoUI.Instance != null && _item != null)
        {
            if (0 < _item.tableData.SetID)
            {
                CommonInfoUI.Instance.Show(CommonInfoUI.StageTypeEnum.kSetItemInfo, _item.tableData.SetID, _positionSetItem.transform.position);
            }
        }
    }

    public void OnReleaseSetItem()
    {
        if ( CommonInfoUI.Instance != null )
        {
            CommonInfoUI.Instance.Hide();
        }
    }
	
	/// <summary>
	/// Uses the uid selected in HeroUIEquipList rather than _item.uid, and sends without waiting
	/// for a reply.
	/// </summary>
	public void Send_C2S_Protect()
	{
		CPacket send = new CPacket();

		C2S_Item_Consume_Use data = new C2S_Item_Consume_Use();
		data.uid = HeroUIEquipList.Instance.getSelectItemUid;
        send.AddBsonPacket(data , PacketType.Item_ConsumeUse);
        ClientSocket.Instance.SendPacket(send);
	}

    /// <summary>
    /// 선물상자 속성 획득 루틴
    /// </summary>
    /// <param name="isMulti">true: 선물상자 모두.</param>
    public void Send_C2S_Item_GetGift(bool isMulti = false, int iGiftIndex = 0)
    {
        if (_item.tableData.UseLevel > UserInfo.Instance.UserInfoData.accountInfo.level)
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GiftBagUseLevel"), _item.tableData.UseLevel));
            return;
        }

        // 패킷 전송
        if (ClientSocket.Instance != null && PacketManager.Instance != null)
        {
            C2S_Item_GetGift send = new C2S_Item_GetGift();
            CPacket data = new CPacket();

            //현재 아이템 uid
            send.uid = _item.uid;
            // 하나만 열때와 전부 열떄를 구분해서.
            send.multi = isMulti;
            //일반 선물 상자는 0번, 선택 상자는 1~3 번.
            send.selectIndex = iGiftIndex;

            data.AddBsonPacket(send, PacketType.Item_GetGift);
            ClientSocket.Instance.SendPacketWaitRequest(data);
        }
        if (isMulti)
            Hide();
    }

    //包内容物品加入背包
    void AddItemInBag(ItemInfo items, bool isgiftbag = false)
    {
        if (items.tableData.ItemType != ItemTypeEnum.kSpecialBag &&
            items.tableData.ItemType != ItemTypeEnum.kGiftBag &&
            _item.tableData.ItemType != ItemTypeEnum.kFriendBag &&
            _item.tableData.ItemType != ItemTypeEnum.kZorbBox)
        {
            NativeDebug.LogError("不是背包");
            return;
        }

        if (isgiftbag)
        {
            GiftBagRewardTableData data = Table<GiftBagRewardTableData>.GetProperty(items.tableData.OptionPoint[0]);
            if (data == null)
            {
                NativeDebug.LogError("the bag is wrong :" + items.item_table_id);
                return;
            }
            int i = 0;
            int index = 0;
            // Walks Heros by index and emits the item cell then the hero cell for each nonzero id,
            // so Items and ItemCounts need at least as many entries as Heros. Hero cells get the
            // index as their count text. A cell is created only when the pool is exhausted.
            for (; i < data.Heros.Length; i++)
            {
                // 如果数量不足就实例化界面
                if (index >= BagItemList.Count)
                {
                    if (data.Items[i] != 0)
                    {
                        ActivityUIItem itemUI = NGUITools.AddChild(BagItemParent.gameObject, BagItemPrefab).GetComponent<ActivityUIItem>();
                        itemUI.SetItem(data.Items[i], data.ItemCounts[i].ToString(), false);
                        itemUI.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
                        BagItemList.Add(itemUI);
                        index++;
                    }

                    if (data.Heros[i] != 0)
                    {
                        ActivityUIItem heroUI = NGUITools.AddChild(BagItemParent.gameObject, BagItemPrefab).GetComponent<ActivityUIItem>();
                        heroUI.SetItem(data.Heros[i], i.ToString(), true);
                        heroUI.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
                        BagItemList.Add(heroUI);
                        index++;
                    }

                }
                else
                {
                    if (data.Items[i] != 0)
                    {
                        BagItemList[index].gameObject.SetActive(true);
                        BagItemList[index].SetItem(data.Items[i], data.ItemCounts[i].ToString(), false);
                        index++;
                    }

                    if (data.Heros[i] != 0)
                    {
                        if (index == BagItemList.Count)
                        {
                            BagItemList.Add(NGUITools.AddChild(BagItemParent.gameObject, BagItemPrefab).GetComponent<ActivityUIItem>());
                            BagItemList[index].transform.localScale = new Vector3(0.75f, 0.75f, 1f);
                        }
                        BagItemList[index].gameObject.SetActive(true);
                        BagItemList[index].SetItem(data.Heros[i], i.ToString(), true);
                        index++;
                    }
                }
                //清空其他栏位
                if (i == data.Heros.Length - 1 && index < BagItemList.Count)
                {
                    for (; index < BagItemList.Count; index++)
                    {
                        BagItemList[index].gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Keys of OptionPointDic_1 are reward ids and values their counts. The same
            // reuse-then-hide logic applies, and with no keys the earlier cells keep their state.
            var tem = items.tableData.OptionPointDic_1.Keys;
            int j = 0;
            foreach (var dd in tem)
            {
                if (j >= BagItemList.Count)
                {
                    ActivityUIItem temItem = NGUITools.AddChild(BagItemParent.gameObject, BagItemPrefab).GetComponent<ActivityUIItem>();
                    temItem.SetItem(dd, items.tableData.OptionPointDic_1[dd].ToString(), false);
                    temItem.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
                    BagItemList.Add(temItem);
                }
                else
                {
                    BagItemList[j].gameObject.SetActive(true);
                    BagItemList[j].SetItem(dd, items.tableData.OptionPointDic_1[dd].ToString(), false);
                }
                j++;

                if (j == tem.Count && tem.Count < BagItemList.Count)
                {
                    for (; j < BagItemList.Count; j++)
                    {
                        BagItemList[j].gameObject.SetActive(false);
                    }
                }
            }
        }


        StopCoroutine(ReposBagItem());
        StartCoroutine(ReposBagItem());
    }

    /// <summary>
    /// Waits until the end of the frame so newly added cells exist before the UITable lays them
    /// out.
    /// </summary>
    IEnumerator ReposBagItem()
    {
        yield return new WaitForEndOfFrame();

        BagItemParent.Reposition();
    }

    /// <summary>
    /// Restores the non-bag layout at the start of every UpdatePopupDetail: bag controls hidden,
    /// plain description shown, and the extension title reset.
    /// </summary>
    void ResetLabel()
    {
        BagObjects.SetActive(false);
        BagItemUseLabel.gameObject.SetActive(false);
        BagOkAllButton.gameObject.SetActive(false);
        _labelExpainStack.gameObject.SetActive(true);
        _txtExtend2.text = InGameMessageTable.GetPropertyFromLanguage("_txtHeroEquipPopupExtendOption");			// 확장 능력치:

        ItemDetailLabel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Button delegate
    /// 보석 해제.
    /// </summary>
    public void OnClickUnequipGem()
    {
        // The inlay screen is given the gem's table id, not a uid.
        HeroUIEquipInlay.Instance.UnequipGemId(_item.item_table_id);
    }

    /// <summary>
    /// Button delegate
    /// 영웅 조각으로 합성
    /// </summary>
    public void OnClickFragmentCompond()
    {
        // Closes the hero screens first. OptionPoint[0] is the hero id and OptionPoint[1] the
        // collection id, and both rows plus PictureBookUI are needed to open the fragment view.
        // ForceChangeHeroLevel runs in either case.
        CommonUI.Instance.Hide();
        HeroUIManager.Instance.Hide();

        HeroTableData hero = null;
        if ( 0 < _item.tableData.OptionPoint[0] )
            hero = HeroTable.GetProperty( _item.tableData.OptionPoint[0] ); 

        HeroCollectionTableData coll = null;
        if ( 0 < _item.tableData.OptionPoint[1] )
            coll = Table<HeroCollectionTableData>.GetProperty( _item.tableData.OptionPoint[1] );
		
        if ( hero != null && coll != null && PictureBookUI.Instance != null )
        {
            PictureBookUI.Instance.IsFragmentSwitchPicture = true;
            PictureBookUI.Instance.ShowFragmentHero( hero, coll );
        }
        else
            MessageBoxUI.Instance.PushMessageBox( InGameMessageTable.GetPropertyFromLanguage("HeroFragment_NoWay") );

        ForceChangeHeroLevel();
    }

    /// <summary>
    /// Finds the first active Character_Image under Upgrade_Step_2 through Upgrade_Step_5. It sends
    /// OnClickInfoEvolution to that object's first child's GameObject, using DontRequireReceiver so
    /// a missing method is ignored. If none is found, only an error is logged.
    /// </summary>
    void ForceChangeHeroLevel()
    {
        GameObject	tempHero = null;
        for ( int nLoopCount = 2; nLoopCount <= 5; ++nLoopCount )
        {
            string	strTargetHero = "Upgrade_Step_" + nLoopCount + "/Character_Image";
            tempHero	= GameObject.Find(strTargetHero);
            if ( tempHero != null && tempHero.activeSelf == true )
                break;
        }
        if ( tempHero != null )
        {
            UIButtonMessage	message = tempHero.transform.GetChild(0).GetComponent<UIButtonMessage>();
            message.SendMessage("OnClickInfoEvolution", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            NativeDebug.LogError("tempHero is null");
        }
    }

    //修改昵称
    public void On_UseDaoJuName()
    {
        // Only rename items react. This popup is deactivated and the shared MessageBox asks for
        // the new name, calling back On_ReGuildName or On_ReName.
        if (_item != null)
        {
            if (_item.tableData.ItemType == ItemTypeEnum.kAlterGuildName)
        {
            base.gameObject.SetActive(false);
            Message.MessageShow(InGameMessageTable.GetPropertyFromLanguage("On_ReGuildNameText"), InGameMessageTable.GetPropertyFromLanguage("On_ReGuildName"), On_ReGuildName);
        }
            else if (_item.tableData.ItemType == ItemTypeEnum.kAlterName)
        {
            base.gameObject.SetActive(false);
                Message.MessageShow(InGameMessageTable.GetPropertyFromLanguage("On_ReNameText"), InGameMessageTable.GetPropertyFromLanguage("On_ReName"), On_ReName);
            }
        }
    }
    public void On_ReGuildName()
    {
        // Runs its checks in order: non-empty input, not the placeholder text, user in a guild,
        // own member Job equal to 1 (member info is refreshed first when its Message is null),
        // then CheckName. ConnectUI stays up until the reply handler hides it on success.
        if (_nicknameInput.text.Length > 0)
        {
            if (_nicknameInput.text == InGameMessageTable.GetPropertyFromLanguage("InputName"))
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SameNameError"));
            }
            else
            {
                if (!SocietyInfo.Instance.IsInGuild)
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NotGuild"));
                    return;
                }
                if (GuildUIWithJoin.Instance.OwnMember.Message == null)
                {
                    GuildUIWithJoin.Instance.GuildOwnMemberUI();
                }
                if (GuildUIWithJoin.Instance.OwnMember.Job != 1)
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NotGuildBoos"));
                    return;
                }
                if (!CheckName(true))
                    return;
                CPacket temp = new CPacket();
                C2S_Guild_Rename packet = new C2S_Guild_Rename();
                packet.guildName = _nicknameInput.text;
                packet.guildID = ClientSocket.Instance._loginResult.guildID;
                temp.AddBsonPacket(packet, PacketType.Guild_Rename);
                ClientSocket.Instance.SendPacketWaitRequest(temp);
                ConnectUI.Instance.Show();
            }
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kPleaseEnterNickname"));
        }
    }

    /// <summary>
    /// Three filter passes, then character and length checks. The lowercased input must not contain
    /// any lowercased ChatFilter entry or any SlangFilter1 entry as written, and must not equal a
    /// SlangFilter2 entry. The original text must pass CheckValidNick and fit within NameMaxNumber
    /// UTF-16 characters.
    /// </summary>
    public bool CheckName(bool isGuild = false)
    {
        //黑名单关键字
        string testText = _nicknameInput.text.ToLower();
        string templateStr = string.Empty;
        for (int i = 0; i < ChatFilterTable.Instance.Table.Length; i++)
        {
            templateStr = ChatFilterTable.Instance.Table[i].FilterStr.ToLower();
            if (testText.Contains(templateStr))
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                return false;
            }
        }
        //屏蔽字
        for (int i = 0; i < SlangFilter1Table.Instance.Table.Length; i++)
        {
            templateStr = SlangFilter1Table.Instance.Table[i].FilterStr;
            if (testText.Contains(templateStr))
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                return false;
            }
        }
        //屏蔽字
        for (int i = 0; i < SlangFilter2Table.Instance.Table.Length; i++)
        {
            templateStr = SlangFilter2Table.Instance.Table[i].FilterStr;
            if (testText.Equals(templateStr))
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SlangNickname"));
                return false;
            }
        }



        if (!CheckValidNick(_nicknameInput.text))
        {
            // The character-set failure shows a different message for guild names than for
            // nicknames.
            if (!isGuild)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kInvalidNickname"));
            }
            else
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SameNameError"));
            }
            return false;
        }
        if (_nicknameInput.text.Length > GlobalTable.GetNote("NameMaxNumber"))
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NameThenLength"));
            return false;
        }
        return true;
    }

    public void On_ReName()
    {
        // Same sequence as On_ReGuildName without the guild checks. The nickname is sent from
        // _nicknameInput, and S2C_MakeNickname_Recv reads that field again on success.
        if (_nicknameInput.text.Length > 0)
        {
            if (_nicknameInput.text == InGameMessageTable.GetPropertyFromLanguage("InputName"))
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kInvalidNickname"));
            }
            else
            {
                if (!CheckName(false))
                    return;
                CPacket temp = new CPacket();
                C2S_MakeNickname send = new C2S_MakeNickname();
                send.nickname = _nicknameInput.text;

                temp.AddBsonPacket(send, PacketType.User_Nickname);
                ClientSocket.Instance.SendPacketWaitRequest(temp);
                ConnectUI.Instance.Show();
            }
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kPleaseEnterNickname"));
        }
    }

    /// <summary>
    /// 宝物箱 里面三选一的东西
    /// </summary>
    public void ShowZorbBox()
    {
        // Switches to the choice panel (index 3) and lists the first entries of the gift table,
        // which must have at least as many Items and ItemCounts as there are cells.
        _objStackable[0].gameObject.SetActive(false);
        _objStackable[1].gameObject.SetActive(false);
        _objStackable[2].gameObject.SetActive(false);
        _objStackable[3].gameObject.SetActive(true);

        GiftBagRewardTableData tempData = Table<GiftBagRewardTableData>.GetProperty(_item.tableData.OptionPoint[0]);
        for (int i = 0; i < ZorbBagItemList.Length; i++)
        {
            // optionCanBeNone is raised so the toggle may be cleared to false, then lowered again
            // so the player cannot deselect every option afterwards.
            ZorbBagItemList[i].GetComponent<UIToggle>().optionCanBeNone = true;
            ZorbBagItemList[i].GetComponent<UIToggle>().value = false;
            ZorbBagItemList[i].GetComponent<UIToggle>().optionCanBeNone = false;
            ZorbBagItemList[i].SetItem(tempData.Items[i], tempData.ItemCounts[i].ToString(), false);
            ZorbBagItemList[i].ItemName.color = new Color32(255, 214, 115, 255);
        }
    }

    public void OnClickZorbBoxConfirmBtn()
    {
        // The first checked toggle wins. Toggle i is sent as selectIndex i + 1, so the first
        // option is 1. With nothing checked an error message is shown and the popup stays.
        int index = -1;
        for (int i = 0; i < ZorbBagItemList.Length; i++)
        {
            if (ZorbBagItemList[i].GetComponent<UIToggle>().value == true)
            {
                index = i;
                break;
            }
        }

        if (index == -1)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("SelectAttribute_Error"));
            return;
        }
        else
        {
            Send_C2S_Item_GetGift(false, index + 1);
            Hide();
        }
    }

    /// <summary>
    /// Every character must pass IsValidChar; an empty string returns true. Example: "Ab3" is
    /// valid, while "a_b" fails on the underscore.
    /// </summary>
    bool CheckValidNick(string nick)
    {
        for (int i = 0; i < nick.Length; ++i)
        {
            if (IsValidChar(nick[i]) == false)
                return false;
        }
        return true;
    }

    bool IsValidChar(char chr)
    {
        // Accepts CJK ideographs in the range tested by IsChineseCh, ASCII letters and ASCII
        // digits; spaces and punctuation are rejected.
        if (IsChineseCh(chr.ToString()))
            return true;
        //大小写字母
        if (chr >= 'a' && chr <= 'z')
            return true;
        if (chr >= 'A' && chr <= 'Z')
            return true;
        //数字
        if (chr >= '0' && chr <= '9')
            return true;

        return false;
    }

    //判断是否汉字
    public static bool IsChineseCh(string str)
    {
        // Matches one or more characters from U+4E00 to U+9FA5. It is called with a one-character
        // string, and the Regex is built on every call.
        System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"^[\u4e00-\u9fa5]+$");
        return rx.IsMatch(str);
    }

    /// <summary>
    /// 修改昵称返回信息反映
    /// </summary>
    /// <param name="packet"></param>
    void S2C_MakeNickname_Recv(CPacket packet)
    {
        // On success it consumes one rename item: the inventory entry for _item's table id is
        // decremented and removed by _item.uid once it reaches zero, e.g. 1 becomes 0. It then
        // refreshes the list, stores the new nickname from _nicknameInput and closes the dialogs.
        // Every outcome resets the input to the placeholder, which On_ReName refuses.
        var nickname = packet.GetBsonPacket<S2C_MakeNickname>();

        if (nickname != null)
        {
            switch ((MakeNicknameResult)nickname.result)
            {
                case MakeNicknameResult.kNicknameMakeSuccess:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GaiMingChengGong"));

                    var temItem = ItemInven.Instance.GetItem(_item.item_table_id);
                    if ((--temItem.stack_count) <= 0)
                        ItemInven.Instance.RemoveItem(_item.uid);

                    HeroUIEquipList.Instance.Show();

                    if (AccountUI.Instance != null && UserInfo.Instance != null)
                        AccountUI.Instance._userNickName.text = UserInfo.Instance.UserInfoData.nickname = _nicknameInput.text;

                    Message.On_Close();
                    ConnectUI.Instance.Hide();
                    break;
                case MakeNicknameResult.kInvalidNickname:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kInvalidNickname"));
                    break;
                case MakeNicknameResult.kAlreadyMakeNickname:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kAlreadyMakeNickname"));
                    break;
                case MakeNicknameResult.kSameNickname:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kSameNickname"));
                    break;
                default:
                    MessageBoxUI.Instance.PushMessageBox(string.Format("Error Code : [{0}]", nickname.result));
                    break;
            }
        }
        _nicknameInput.text = InGameMessageTable.GetPropertyFromLanguage("InputName");
    }

    /// <summary>
    /// A gift opened: the items that came (as the bag now holds them) go into the bag, the gift used
    /// goes down, and what came shows as an activity's reward does.
    /// </summary>
    void S2C_Item_GetGift_Recv(CPacket packet)
    {
        // Counts must be taken before Recv_S2C_Item_Change updates the inventory. Each count is
        // the new stack minus the stack held before under the same uid; e.g. 5 held and 8 received
        // shows 3, and a new uid shows its full count.
        var gift = packet.GetBsonPacket<S2C_Item_Changed>();
        List<string> names = new List<string>();
        List<int> counts = new List<int>();
        foreach (ItemInfo item in gift.addItems)
        {
            ItemInfo had = ItemInven.Instance.GetItemInfo(item.uid);
            names.Add(item.tableData.Name);
            counts.Add(item.stack_count - (had != null ? had.stack_count : 0));
        }
        ItemInven.Instance.Recv_S2C_Item_Change(packet);
        HeroUIEquipList.Instance.RefreshCard();
        FightRatioItems.Instance.StartPlayItemsDes(names, counts);
    }

    void S2C_MakeGuild_Rename_Recv(CPacket packet)
    {
        // Mirrors the nickname reply: success consumes one rename item, refreshes the list, writes
        // the new guild name into both the guild info and its label, and closes the dialogs. Each
        // failure code has its own message, and the input is reset to the placeholder in every
        // case.
        var guildname = packet.GetBsonPacket<S2C_Guild_Rename>();

        if (guildname != null)
        {
            switch ((MakeGuildNameResult)guildname.result)
            {
                case MakeGuildNameResult.kGuildNameMakeSuccess:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildGaiMingChengGong"));

                    var temItem = ItemInven.Instance.GetItem(_item.item_table_id);
                    if ((--temItem.stack_count) <= 0)
                        ItemInven.Instance.RemoveItem(_item.uid);

                    HeroUIEquipList.Instance.Show();

                    if (SocietyInfo.Instance != null && GuildUIWithJoin.Instance != null)
                        GuildUIWithJoin.Instance.GuildName.text = SocietyInfo.Instance.GuildInfo.Guild.Name = _nicknameInput.text;

                    Message.On_Close();
                    ConnectUI.Instance.Hide();
                    break;
                case MakeGuildNameResult.DataError:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("DataError"));
                    break;
                case MakeGuildNameResult.ItemNotEnoughTip:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ItemNotEnoughTip"));
                    break;
                case MakeGuildNameResult.NotGuildBoos:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NotGuildBoos"));
                    break;
                case MakeGuildNameResult.NotGuild:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NotGuild"));
                    break;
                case MakeGuildNameResult.kSameNickname:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kSameNickname"));
                    break;
                default:
                    MessageBoxUI.Instance.PushMessageBox(string.Format("Error Code : [{0}]", guildname.result));
                    break;
            }
        }
        _nicknameInput.text = InGameMessageTable.GetPropertyFromLanguage("InputName");
    }
}
