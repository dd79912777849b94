/*
 * Shows one hero's details in a single panel: stats, equipment, skills, team or placement buttons,
 * progress marks and bond (fetter) texts. It also turns the panel's button clicks into state
 * switches on HeroUIManager, calls on other singleton panels, or server requests. Setup copies
 * HeroInven.Instance.ActiveHero into _aHero and runs a fixed chain of refresh helpers, and some of
 * them depend on the order. SetSkillResetButton reads the labels that ShowSkills has just written,
 * and checkEvolutionMark overwrites the evolution mark that CheckMarkPossible set. OnClickInfo
 * dispatches on the clicked GameObject's name. Confirmation dialogs call back into this object by
 * method name through MessageBoxUI, and the skill-reset reply comes in through a packet handler
 * registered in Start.
 */
#region using directives

using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

#endregion using directives

/// <summary>
/// Singleton panel. The first instance to wake becomes Instance and any later copy destroys itself,
/// so other panels always reach the same object through the static field.
/// </summary>
public class HeroUIInfo : MonoBehaviour
{
    #region Member Variables

    /// <summary>
    /// Indices into _markPossibles: enchant, evolution and mix marks in that order.
    /// CheckMarkPossible only works when that array holds exactly three sprites.
    /// </summary>
    const int MARK_ENCHANT = 0;
    const int MARK_EVOLUTION = 1;
    const int MARK_MIX = 2;
    const int MARK_MAX = 3;

    /// <summary>
    /// Equipment category chosen by the OnClickEquip handlers. Show and ChangeType map it to a
    /// toggle in HeroUIEquipList: weapon to index 1, armor to 2, accessory to 3.
    /// </summary>
    public CanUseItemType Type;
    /// <summary>
    /// Set in Awake by the surviving instance. Other classes use it to reach this panel without a
    /// scene lookup.
    /// </summary>
    public static HeroUIInfo Instance;

    /// <summary>
    /// Filled by position from the key array in Localization. Entry i receives the localized text
    /// for key i, so reordering either side mislabels the panel.
    /// </summary>
    public UILabel[] _staticLabels;

    /// <summary>
    /// Cached name of the default attribute backdrop sprite. It is read from the global table only
    /// while still empty, so the lookup runs at most until a value has been found.
    /// </summary>
    string _strDefaultBackAttribute = string.Empty;

    /// <summary>
    /// Only null-checked in this class. Setup, the resolve refund sum and OnClickSkillReset skip
    /// their work past that check when it is null.
    /// </summary>
    public HeroUIStateInfo _state;

    public UILabel _heroName;
    public UILabel _heroTitle;
    public UITable _heroTitleRoot;
    public UILabel _heroType;
    public UILabel _heroLevel;
    public UILabel _heroLevelPercent;
    public UILabel _heroUP;

    public UILabel _heroAttack;
    public UILabel _heroDefence;
    public UILabel _heroHP;

    public UILabel _lblGrade;
    public UILabel _lbAwake;
    /// <summary>
    /// Index 0 is the add-to-team button, 1 remove and 2 change, paired one to one with
    /// _teamButtonTexts. ShowTeamButton refuses to run when the two lengths differ.
    /// </summary>
    public UISprite[] _teamButtons;
    public UILabel[] _teamButtonTexts;
    public UISprite[] _skillSlots;
    /// <summary>
    /// Parallel to _skillSlots. ShowSkills clears it and refills it, and OnClickSkill reads it for
    /// tooltips, so an empty slot holds null.
    /// </summary>
    public SkillTableData[] _skillDatas;
    public GameObject[] _skillPositions;
    /// <summary>
    /// Found lazily by name the first time a skill is clicked, then cached for later tooltips.
    /// </summary>
    Camera _mainCamera;

    /// <summary>
    /// All equipment arrays below use slot 0 for accessory, 1 for weapon and 2 for armor, as
    /// ShowEquipItems and SetGradeStar index them.
    /// </summary>
    public UIButton[] _equipItems;
    public UILabel[] _labelEquipStep;
    public UILabel[] _labelItemGrades;
    public UITable[] _tableEquipGrades;
    public UISprite[] _spriteEquipAccessoryGrade;
    public UISprite[] _spriteEquipAromorGrade;
    public UISprite[] _spriteEquipWeaponGrade;
    public UIButton[] _buttonEquips;
    public UISprite[] _spriteEnchantGrades;
    public UISprite _expImage;
    public UISprite _teamMemberImage;
    public UISprite _EnchantExpSprite;
    public UISprite _imageAttribute;
    public UIButton _btnBackAttribute;

    /// <summary>
    /// Hero currently shown. Setup copies it from HeroInven.Instance.ActiveHero, and most helpers
    /// read it instead of taking a parameter.
    /// </summary>
    public HeroInfo _aHero;

    public GameObject _rootTeamButtons;
    public GameObject _rootPlaceButtons;
    /// <summary>
    /// Index 0 places the hero in the current building type and index 1 withdraws it. Setup shows
    /// at most one of them.
    /// </summary>
    public UIButton[] _placeButtons;

    /// <summary>
    /// Enchant, evolution and mix availability badges, indexed by the MARK_ constants.
    /// </summary>
    public UISprite[] _markPossibles;

    public UISprite _spriteEvolMaterial;

    public UISprite _spriteEventEnchantUp;
    public UISprite _spriteEquipSetItem;

    /// <summary>
    /// Navigation marker. It is 0 after closing or exiting, becomes 1 when Setup runs, and becomes
    /// 2 when the equipment screen is opened. OnClickSellConfirm reads it to decide whether the
    /// hero list restores its previous view.
    /// </summary>
    int _backToInvenNum = 0;

    public UILabel _label_FightRatio;

    public GameObject _heroUpButton;
    public GameObject _heroEvolutionButton;
    public GameObject _heroSkillUpButton;
    public GameObject _heroSpecializeButton;
    public GameObject _heroHeritButton;
    /// <summary>
    /// One label per skill slot, written as "+grade" by ShowSkills. SetSkillResetButton also treats
    /// this text as state.
    /// </summary>
    public UILabel[] SkillLevelLabel;
    public GameObject _heroEnchantMark;
    public GameObject _heroUIInfoSkillResetButton;
    public UIButton BtnHeroAwake;

    #region herofriend

    public UITable FriendTable;
    public UILabel[] LabelFriends;
    public UILabel[] LabelFriendsTitle;
    public GameObject HeroFriendUi;
    public GameObject[] HeroFriendList;
    #endregion

    public UILabel Label_EnterFriendButton;
    public UILabel Label_ExitFriendbutton;
    public UILabel LabelFriendTip;
    public UILabel LabelAptitude;
    public UILabel LabelRace;
    public bool IsShowFetter = false;   //是否已刷新羈绊，没刷新显示头像界面
    public UILabel Lbl_Introduce;
    public UILabel Lbl_Motto;

    public UISprite _AddPlusIcon1;
    public UISprite _AddPlusIcon2;
    public UISprite _AddPlusIcon3;

    public UIViewport viewport;

    /// <summary>
    /// Reused buffer for the town objects scanned by JudgeTownGrade.
    /// </summary>
    TownObjectInfo[] tempTableInfo;

    #endregion Member Variables

    #region Unity-Methods

    /// <summary>
    /// Running Hide here means the panel starts inactive. It appears only once Show is called.
    /// </summary>
    void Awake()
    {
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        Hide();
    }

    /// <summary>
    /// Start runs on the first frame the panel is active. The bond panel starts closed, labels are
    /// localized, and the skill-reset reply handler is registered only then.
    /// </summary>
    void Start()
    {
        HideHeroFriendSystem();
        Localization();
        PacketManager.Instance.AddPacket(PacketType.Hero_Skill_Reset, new EventHandler(Recv_S2C_Hero_Skill_Reset));

        //英雄好友系统
        ButtonText();
        // The viewport renders through the same UI camera the quest lobby stretches against, so
        // QuestLobbyUI.Instance must exist before this panel first opens.
        viewport.sourceCamera =  QuestLobbyUI.Instance.GetComponent<UIStretch>().uiCamera;
    }

    /// <summary>
    /// Writes localized static texts into _staticLabels by position. It holds 30 keys, so
    /// _staticLabels must not be longer than that or the key lookup runs past the array.
    /// </summary>
    public void Localization()
    {
        string[] tablist = {
			"Type",
			"Level",
			"Enchant",
			"Aptitude",
            "Attack",			
            "Defense",			
            "HP",
            "Equip", 
			"Enchant",						
			"Mix",
			"Text_Button_HeroUI_Info_Level","Sell",  
            "Text_Button_HeroUI_Info_TeamAdd", "Text_Button_HeroUI_Info_TeamRemove", "Text_Button_HeroUI_Info_TeamChange",                                                         
			"_txt_HeroInfo_EnchantSkill","_txt_HeroInfo_Evolution","_txtHeroInfoPartyMember","HeroAttribute",
            "HeroUIInfo_Place","HeroUIInfo_PlaceLeave","MaterialType",
            "Specialization_Button","HeroResolve","HeroAwaken_tips1","HeroIntroduce","SkillIntroduce","HeroRace","HeroInherit","Hero_Motto"};

        string resultMsg = string.Empty;
        string errorMsg = string.Empty;

        for (int i = 0; i < _staticLabels.Length; i++)
        {
            // A null label slot is logged by index and skipped, so the remaining labels still get
            // their text.
            if (_staticLabels[i] != null && tablist[i] != null)
            {
                resultMsg = InGameMessageTable.GetPropertyFromLanguage(tablist[i]);

                // A key with no translation keeps the label's existing text. The key is only
                // appended to a local error string.
                if (!string.IsNullOrEmpty(resultMsg))
                {
                    _staticLabels[i].text = resultMsg;
                }
                else
                {
                    errorMsg += string.Format("{0}\n", tablist[i]);
                }
            }
            else
                Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
        }

    }

    /// <summary>
    /// Escape closes one layer at a time. An open message box is hidden first, then an item info
    /// popup. Only when neither is open does the whole panel close.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (MessageBoxUI.Instance != null && MessageBoxUI.Instance.gameObject.activeSelf == true)
            {
                MessageBoxUI.Instance.Hide();
            }
            else if (HelpUI.Instance != null && HelpUI.Instance.gameObject.activeSelf == true)
            {
                // While the help screen is up, Escape is ignored here entirely.
                return;
            }
            else if (CommonUI.Instance != null && CommonUI.Instance._s4ItemInfoPopup != null && CommonUI.Instance._s4ItemInfoPopup.gameObject.activeSelf == true)
            {
                CommonUI.Instance._s4ItemInfoPopup.Hide();
            }
            else
            {
                CloseUI();
            }
        }
    }

    #endregion Unity-Methods

    #region Public-Methods

    /// <summary>
    /// Activates the panel before Setup, so coroutines started in Setup can run. The equipment list
    /// toggle that matches Type is selected first.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);

        // Only the three list types move a toggle. Any other Type leaves HeroUIEquipList as it
        // was.
        if (Type == CanUseItemType.WeaponList)
        {
            HeroUIEquipList.Instance._toggles[1].value = true;
        }
        else if (Type == CanUseItemType.ArmorList)
        {
            HeroUIEquipList.Instance._toggles[2].value = true;
        }
        else if (Type == CanUseItemType.AccessoryList)
        {
            HeroUIEquipList.Instance._toggles[3].value = true;
        }


        // Refills every widget from the current ActiveHero each time the panel is shown.
        Setup();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns to the team view. It hides the shared popup, asks HeroUIUP to re-check its items,
    /// switches HeroUIManager to the team state and refreshes the hero list slots.
    /// </summary>
    public void CloseUI()
    {
        if (CommonUI.Instance != null && CommonUI.Instance.gameObject.activeSelf == true)
        {
            CommonUI.Instance.Hide();
        }

        if(HeroUIUP.Instance != null)
        {
            // checkState is forced false both before and after CheckUpItems, so the check always
            // runs from, and leaves behind, the false state.
            HeroUIUP.Instance.checkState = false;
            HeroUIUP.Instance.CheckUpItems();
            HeroUIUP.Instance.checkState = false;
        }

        if (HeroTeamUI.Instance != null && HeroUIManager.Instance != null)
        {
            HeroTeamUI.Instance.IsRecoveryShow = true;

            // Resetting the marker means a later sell starts from the non-equipment path.
            _backToInvenNum = 0;
            HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kTeam);
            if (HeroListUI.Instance != null)
                HeroListUI.Instance.UpdateSlotList();
        }

        HeroSkillUpgradeUI.Instance.Hide();
    }

    /// <summary>
    /// Copies the active hero into _aHero and redraws everything. Nothing is touched when _state or
    /// the active hero is missing.
    /// </summary>
    public void Setup()
    {
        
        // Both conditions are needed. _state is a required scene reference, and ActiveHero is the
        // hero selected in the list.
        if (_state != null  && HeroInven.Instance.ActiveHero != null)
        {
            _aHero = HeroInven.Instance.ActiveHero;
            // 刷新技能遗传界面
            if (HeroUIUP.Instance == null || HeroUIUP.Instance.isActiveAndEnabled == false)
            {
                // The skill upgrade panel opens alongside the info panel only while HeroUIUP is
                // absent or inactive, so the two do not overlap.
                HeroSkillUpgradeUI.Instance.Show(_aHero);
            }
            // A marker of 2, set by the equipment button, survives a redraw. Only 0 or below is
            // raised to 1.
            if (_backToInvenNum <= 0) { _backToInvenNum = 1; }

            if (_aHero != null)
            {
               
                _heroName.text = _aHero.tableData.Name;
                _heroLevel.text = _aHero.level.ToString();
                _heroUP.text = "+" + _aHero.enchant.ToString();
                _heroTitle.text = _aHero.tableData.Title;

                // Quality is turned into a message key by suffix, for example quality 3 looks up
                // "HeroQuality_3".
                LabelAptitude.text = InGameMessageTable.GetPropertyFromLanguage("HeroQuality_" + _aHero.tableData.Quality.ToString());
                LabelRace.text = _aHero.tableData.Race;
                Lbl_Introduce.text = _aHero.tableData.ToolTip;
                Lbl_Motto.text = _aHero.tableData.Motto;

                // Sub 
                HeroUIConst.HeroStatus heroStatus = HeroUIDataManager.Instance.HeroStatus(_aHero);
                // Stats come from HeroUIDataManager and are shown with thousands separators
                // ("N0"). When it returns null the old numbers stay on screen.
                if (heroStatus != null)
                {
                    _heroAttack.text = heroStatus.attack.ToString("N0");
                    _heroDefence.text = heroStatus.defense.ToString("N0");
                    _heroHP.text = heroStatus.hp.ToString("N0");
                }
                else
                {
                    Debug.Log("The Hero status null");
                }

                _heroType.text = _aHero.tableData.HeroTypeToString;
                // The material badge is toggled only when its state would change, and only for
                // heroes whose table type is Material.
                if (_spriteEvolMaterial != null)
                {
                    if (_aHero.tableData.HeroType == (int)HeroType.Material)
                    {
                        if (!_spriteEvolMaterial.gameObject.activeSelf)
                        {
                            _spriteEvolMaterial.gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        if (_spriteEvolMaterial.gameObject.activeSelf)
                        {
                            _spriteEvolMaterial.gameObject.SetActive(false);
                        }
                    }
                }

                if (_lblGrade != null)
                {
                    // Grades of 0 or below display as "0". The awake level below follows the same
                    // rule.
                    if (0 < _aHero.tableData.Grade)
                    {
                        _lblGrade.text = _aHero.tableData.Grade.ToString();
                    }
                    else
                    {
                        _lblGrade.text = "0";
                    }
                }

                if (_lbAwake != null)
                {
                    if (0 < _aHero.AwakeLevel)
                    {
                        _lbAwake.text = _aHero.AwakeLevel.ToString();
                    }
                    else
                    {
                        _lbAwake.text = "0";
                    }
                }

                if (_imageAttribute != null && _btnBackAttribute != null)
                {
                    // The default backdrop is looked up once in the global table row named
                    // AttributeDefaultBackImg. If that row is missing, the built-in sprite name is
                    // used.
                    if (string.IsNullOrEmpty(_strDefaultBackAttribute) && Table<GlobalTableData>.TableList != null)
                    {
                        GlobalTableData gtb = Table<GlobalTableData>.TableList.Find((data) =>
                        {
                            return data.Name == "AttributeDefaultBackImg";
                        });

                        if (gtb != null)
                        {
                            _strDefaultBackAttribute = gtb.StringNote;
                        }
                    }
                    if (string.IsNullOrEmpty(_strDefaultBackAttribute))
                    {
                        _strDefaultBackAttribute = "attribute_grade01";
                    }

                    bool isSetAttributeImage = false;
                    // An attribute id above 0 with a matching item row shows that item's icon,
                    // picking the plus atlas when AtlasType is set. Otherwise the icon is hidden
                    // and the default backdrop is used.
                    if (0 < _aHero.attribute_id)
                    {
                        ItemTableData itemTable = ItemTable.GetProperty(_aHero.attribute_id);
                        if (itemTable != null)
                        {
                            isSetAttributeImage = true;
                            _imageAttribute.gameObject.SetActive(true);
                            _btnBackAttribute.normalSprite = itemTable.IconBackID;
                            _imageAttribute.atlas = (itemTable.AtlasType == true) ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                            _imageAttribute.spriteName = itemTable.IconID;
                        }
                    }

                    if (false == isSetAttributeImage)
                    {
                        _imageAttribute.gameObject.SetActive(false);
                        _btnBackAttribute.normalSprite = _strDefaultBackAttribute;
                    }
                }

                // Button rows depend on context. Viewing the full list hides both rows, castle
                // placement shows team buttons, and any other placement type shows the place or
                // leave buttons.
                if (HeroListUI.Instance.IsViewListAll)
                {
                    _rootTeamButtons.SetActive(false);
                    _rootPlaceButtons.SetActive(false);
                }
                else if (HeroTeamUI.Instance.PlacementStatus == HeroInven.PlacementEnum.kCastle)
                {
                    _rootTeamButtons.SetActive(true);
                    _rootPlaceButtons.SetActive(false);
                    ShowTeamButton();
                }
                else
                {
                    _rootTeamButtons.SetActive(false);
                    _rootPlaceButtons.SetActive(true);

                    // The leave button appears only when the hero sits in a building of the
                    // placement type being edited. Otherwise the place button appears, but only if
                    // the town grade allows it.
                    if (0 < _aHero.town_object_seq &&
                        HeroInven.Instance.GetTypeFromBuildingUid(_aHero.town_object_seq) == HeroTeamUI.Instance.PlacementStatus)
                    {
                        _placeButtons[0].gameObject.SetActive(false);
                        _placeButtons[1].gameObject.SetActive(true);
                    }
                    else
                    {
                        //CHECK：建造场等级不够->主城区主基地等级

                        if (JudgeTownGrade())
                        {
                            _placeButtons[0].gameObject.SetActive(true);
                        }
                        else
                        {
                            _placeButtons[0].gameObject.SetActive(false);
                        }
                        _placeButtons[1].gameObject.SetActive(false);
                    }
                }

                //英雄好友系统
                SetLabelFriendTip();
                // Order matters here. ShowSkills writes SkillLevelLabel before SetSkillResetButton
                // reads it, and checkEvolutionMark runs after CheckMarkPossible, so its evolution
                // mark is the one that stays.
                ShowEquipItems(_aHero);
                ShowSkills(_aHero);
                SetSkillResetButton();
                // GetSelectTeam returns a 1-based team number, while IsPartyMember takes a 0-based
                // index.
                ShowTeamMember(_aHero.IsPartyMember(HeroTeamUI.Instance.GetSelectTeam() - 1));
                ExpGauge();

                float gauge = 0;
                // The enchant bar fills toward the next step. With enchant 3, enchantExp 150 and
                // DataList[4].NeedExp 300, the bar is 0.5. At MaxUpgrade it stays at 0, and values
                // above 1 are clamped to 1.
                if (_aHero.enchant < _aHero.tableData.MaxUpgrade)
                    gauge = ((float)_aHero.enchantExp / (float)Table<ExpUpGradeTableData>.DataList[_aHero.enchant + 1].NeedExp);
                gauge = gauge > 1 ? 1 : gauge;
                _EnchantExpSprite.fillAmount = gauge;
                CheckMarkPossible();
                // 英雄进化判断
                checkEvolutionMark();
                CheckEventEnchantUp();


                // A positive Note here names a quest id. The button is shown only when the user's
                // data holds info for that quest.
                if (Table<GlobalTableData>.GetProperty("HeroUpButton_Disable").Note > 0)
                {
                    var quest = UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("HeroUpButton_Disable").Note);
                    if (quest == null)
                    {
                        _heroUpButton.SetActive(false);
                    }
                    else
                    {
                        _heroUpButton.SetActive(true);
                    }
                }
                // 英雄进化按钮判断
                if (Table<GlobalTableData>.GetProperty("HeroEvolutionButton_Disable").Note > 0)
                {
                    var quest = UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("HeroEvolutionButton_Disable").Note);
                    if (quest == null)
                    {
                        _heroEvolutionButton.SetActive(false);
                    }
                    else
                    {
                        _heroEvolutionButton.SetActive(true);
                    }
                }
                // This check runs after the quest gating above and sets the upgrade and evolution
                // buttons again. For a non-material hero they end up active; for either material
                // type both button rows are hidden as well.
                if (_aHero.tableData.HeroType == (int)HeroType.Material || _aHero.tableData.HeroType == (int)HeroType.Material_Combine)
                {
                    _heroUpButton.gameObject.SetActive(false);
                    _heroEvolutionButton.gameObject.SetActive(false);
                    _heroSpecializeButton.SetActive(false);
                    _rootTeamButtons.SetActive(false);
                    _rootPlaceButtons.SetActive(false);
                    _heroHeritButton.SetActive(false);
                }
                else
                {
                    _heroUpButton.gameObject.SetActive(true);
                    _heroEvolutionButton.gameObject.SetActive(true);
                    _heroHeritButton.SetActive(false);
                }

                // The coroutine is stopped by name before restarting, so repeated Setup calls
                // within one frame queue a single reposition.
                StopCoroutine("WaitReposition");
                StartCoroutine("WaitReposition");
            }

            
        }
    }

    /// <summary>
    /// True when any town object of the type in HeroTeamUI.objectType has a StationLevel1 at or
    /// below the grade of HeroTeamUI.tempCaslt. For example, castle grade 4 and StationLevel1 3
    /// allows placement. With no matching object, or a null castle, it returns false.
    /// </summary>
    private bool JudgeTownGrade()
    {
        tempTableInfo = TownInfo.Instance.TownInfoData.town_objects;
        bool canPlace = false;


        // Every object is checked with no early exit, so any one match is enough to return true.
        for (int i = 0; i < tempTableInfo.Length; i++)
        {
            if (HeroTeamUI.Instance.objectType == tempTableInfo[i].tableData.TownObjectType &&
                HeroTeamUI.Instance.tempCaslt != null)
            {
                if (HeroTeamUI.Instance.tempCaslt.tableData.Grade >= tempTableInfo[i].tableData.StationLevel1)
                {
                    canPlace = true;
                }
            }
        }
        return canPlace;
    }

    /// <summary>
    /// Resets the bond hint to its fixed localized text each time the hero view is refreshed.
    /// </summary>
    public void SetLabelFriendTip()
    {
        LabelFriendTip.text = InGameMessageTable.GetPropertyFromLanguage("HeroFetterTip1");
    }



    /// <summary>
    /// Waits for the end of the frame so the new title and name texts have been laid out before the
    /// table repositions them.
    /// </summary>
    IEnumerator WaitReposition()
    {
        yield return new WaitForEndOfFrame();
        _heroTitleRoot.Reposition();

    }

    #endregion Public-Methods

    #region Private-Methods


    /// <summary>
    /// Shows add, remove or change for the active hero in the selected team. Each button is hidden
    /// first and then turned on only when its rule holds.
    /// </summary>
    void ShowTeamButton()
    {
        // 편성 버튼, 편성해제 버튼, 교체 버튼 셋팅
        if (gameObject.activeSelf)
        {
            if (_teamButtons != null && _teamButtonTexts != null && HeroInven.Instance.ActiveHero != null)
            {
                if (_teamButtons.Length == _teamButtonTexts.Length)
                {
                    // party[t] lists member uids of team t+1. Slot 0 is the leader and 0 marks an
                    // empty slot.
                    int[][] copyInfo = HeroInven.Instance.HeroInvenData.party;
                    int selectTeam = HeroTeamUI.Instance.GetSelectTeam();
                    // Membership is a plain scan of the selected team for the active hero's uid.
                    bool isParty = Array.Exists(copyInfo[selectTeam - 1],
                            (memberUID) => { return memberUID == HeroInven.Instance.ActiveHero.uid; });

                    // Buttons are hidden only when currently active, which avoids redundant
                    // SetActive calls.
                    for (int i = 0; i < _teamButtons.Length; i++)
                    {
                        if (_teamButtons[i].gameObject.activeSelf)
                        {
                            _teamButtons[i].gameObject.SetActive(false);
                        }

                        if (_teamButtonTexts[i].gameObject.activeSelf)
                        {
                            _teamButtonTexts[i].gameObject.SetActive(false);
                        }

                        switch (i)
                        {
                            case 0: //편성
                                {
                                    if (!isParty)
                                    {
                                        TurnOn(_teamButtons[i], _teamButtonTexts[i]);
                                    }
                                    else
                                    {
                                        TurnOff(_teamButtons[i], _teamButtonTexts[i]);
                                    }
                                    break;
                                }
                            case 1: //해제
                                {
                                    if (isParty)
                                    {
                                        // Any non-leader member can be removed.
                                        if (copyInfo[selectTeam - 1][0] != HeroInven.Instance.ActiveHero.uid)
                                        {
                                            TurnOn(_teamButtons[i], _teamButtonTexts[i]);
                                        }
                                        else
                                        {
                                            // A leader can be removed only from a team other than
                                            // the first, and only when it is the sole member. For
                                            // example, team 2 holding [7,0,0] with active uid 7
                                            // turns remove on; team 1 holding [7,0,0] keeps it
                                            // off.
                                            if (selectTeam != 1 && copyInfo[selectTeam - 1].Count(x => x != 0) == 1)
                                            {
                                                TurnOn(_teamButtons[i], _teamButtonTexts[i]);
                                            }
                                            else
                                            {
                                                TurnOff(_teamButtons[i], _teamButtonTexts[i]);
                                            }
                                        }

                                    }
                                    else
                                    {
                                        TurnOff(_teamButtons[i], _teamButtonTexts[i]);
                                    }
                                    break;
                                }
                            case 2: //교체
                                {
                                    if (isParty)
                                    {
                                        // 편성중인 영웅이 리더이면서 다른 영웅이 한명도 없다면
                                        if (copyInfo[selectTeam - 1][0] == HeroInven.Instance.ActiveHero.uid &&
                                            copyInfo[selectTeam - 1].Count(x => x != 0) <= 1)
                                        {
                                            TurnOff(_teamButtons[i], _teamButtonTexts[i]);
                                        }
                                        else
                                        {
                                            TurnOn(_teamButtons[i], _teamButtonTexts[i]);
                                        }

                                    }
                                    else
                                    {
                                        TurnOff(_teamButtons[i], _teamButtonTexts[i]);
                                    }
                                    break;
                                }
                            default:
                                {
                                    Debug.Log(string.Format("There is No Button Index [{0}]", i));
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    Debug.Log(string.Format("Team Buttons and Veils number is not equal [{0} , {1}]", _teamButtons.Length, _teamButtonTexts.Length));
                }
            }
        }
    }

    /// <summary>
    /// Draws the three equipment slots. An equipped id found in the item inventory shows its icon,
    /// stars, grade and enchant sprite. An empty or unknown id shows a placeholder sprite and the
    /// plus icon.
    /// </summary>
    void ShowEquipItems(HeroInfo _aHero)
    {
        if (_aHero != null && _equipItems != null && ItemInven.Instance != null)
        {
            //name, icon, step(star), grade
            _AddPlusIcon1.gameObject.SetActive(false);
            int itemId = 0;
            itemId = _aHero.accessory_id;       //accessory
            // All star rows and step labels are hidden first. SetGradeStar then shows them again
            // only for slots whose item is found, so empty slots never keep stale stars.
            UnSetGradeStar();
            ItemInfo item = null;
            // An id of 0 or below means nothing is equipped. An id missing from the inventory is
            // drawn the same way as an empty slot.
            if (0 < itemId && ItemInven.Instance.InfoLists.TryGetValue(itemId, out item))
            {
                _equipItems[0].GetComponent<UISprite>().atlas = (item.tableData.AtlasType == true) ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                _equipItems[0].normalSprite = item.tableData.IconID;
                SetGradeStar(ItemTypeEnum.kAccessory, item.tableData.Grade, item.enchant);
                // The slot button is only ever enabled here; the empty branch leaves its enabled
                // state as it was.
                _buttonEquips[0].enabled = true;

                _labelItemGrades[0].text = item.GetItemGradeToString();

                if (_spriteEnchantGrades[0] != null)
                {
                    string spriteGradeName = item.GetEnchantGradeSpriteName();
                    if (spriteGradeName != null)
                    {
                        _spriteEnchantGrades[0].spriteName = spriteGradeName;
                    }
                    else
                    {
                        _spriteEnchantGrades[0].spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                    }
                }
            }
            else
            {
                // The placeholder uses the regular item atlas and clears the grade text, so a
                // previous item's grade does not linger.
                _AddPlusIcon1.gameObject.SetActive(true);
                _equipItems[0].GetComponent<UISprite>().atlas = LinkObjects.Instance.ItemAtlas;
                _equipItems[0].normalSprite = "window_slot_acce";
                _labelItemGrades[0].text = string.Empty;

                if (_spriteEnchantGrades[0] != null)
                {
                    _spriteEnchantGrades[0].spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                }
            }

            itemId = _aHero.weapon_id;      //weapon
            if (0 < itemId && ItemInven.Instance.InfoLists.TryGetValue(itemId, out item))
            {
                _AddPlusIcon2.gameObject.SetActive(false);
                _equipItems[1].GetComponent<UISprite>().atlas = (item.tableData.AtlasType == true) ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                _equipItems[1].normalSprite = item.tableData.IconID;
                SetGradeStar(ItemTypeEnum.kWeapon, item.tableData.Grade, item.enchant);
                _buttonEquips[1].enabled = true;

                _labelItemGrades[1].text = item.GetItemGradeToString();

                if (_spriteEnchantGrades[1] != null)
                {
                    string spriteGradeName = item.GetEnchantGradeSpriteName();
                    if (spriteGradeName != null)
                    {
                        _spriteEnchantGrades[1].spriteName = spriteGradeName;
                    }
                    else
                    {
                        _spriteEnchantGrades[1].spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                    }
                }
            }
            else
            {
                _AddPlusIcon2.gameObject.SetActive(true);
                _equipItems[1].GetComponent<UISprite>().atlas = LinkObjects.Instance.ItemAtlas;
                _equipItems[1].normalSprite = "window_slot_weapon";
                _labelItemGrades[1].text = string.Empty;

                if (_spriteEnchantGrades[1] != null)
                {
                    _spriteEnchantGrades[1].spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                }
            }

            itemId = _aHero.armor_id;
            if (0 < itemId && ItemInven.Instance.InfoLists.TryGetValue(itemId, out item))
            {
                _AddPlusIcon3.gameObject.SetActive(false);
                _equipItems[2].GetComponent<UISprite>().atlas = (item.tableData.AtlasType == true) ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                _equipItems[2].normalSprite = item.tableData.IconID;
                SetGradeStar(ItemTypeEnum.kArmor, item.tableData.Grade, item.enchant);
                _buttonEquips[2].enabled = true;

                _labelItemGrades[2].text = item.GetItemGradeToString();

                if (_spriteEnchantGrades[2] != null)
                {
                    string spriteGradeName = item.GetEnchantGradeSpriteName();
                    if (spriteGradeName != null)
                    {
                        _spriteEnchantGrades[2].spriteName = spriteGradeName;
                    }
                    else
                    {
                        _spriteEnchantGrades[2].spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                    }
                }
            }
            else
            {
                _AddPlusIcon3.gameObject.SetActive(true);

                _equipItems[2].GetComponent<UISprite>().atlas = LinkObjects.Instance.ItemAtlas;
                _equipItems[2].normalSprite = "window_slot_armor";
                _labelItemGrades[2].text = string.Empty;

                if (_spriteEnchantGrades[2] != null)
                {
                    _spriteEnchantGrades[2].spriteName = ItemInfo.DefaultEnchantGradeSpriteName();
                }
            }

            // The set badge needs all three slots filled and a positive SetItemID on the hero.
            if (_spriteEquipSetItem != null)
            {
                // 세트장비 착용 효과UI On/Off 
                if ((_aHero.weapon_id > 0 && _aHero.armor_id > 0 && _aHero.accessory_id > 0) && _aHero.SetItemID > 0)
                {
                    if (!_spriteEquipSetItem.gameObject.activeSelf)
                        _spriteEquipSetItem.gameObject.SetActive(true);
                }
                else
                {
                    if (_spriteEquipSetItem.gameObject.activeSelf)
                        _spriteEquipSetItem.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Shows one slot's grade stars and enchant step. It needs grade above 0, step 0 or more, and
    /// grade no larger than the number of star sprites for that slot; otherwise the row is enabled
    /// but not filled.
    /// </summary>
    void SetGradeStar(ItemTypeEnum itemType, int grade, int step)
    {
        if (0 < grade && 0 <= step)
        {
            if (itemType == ItemTypeEnum.kAccessory || itemType == ItemTypeEnum.kArmor || itemType == ItemTypeEnum.kWeapon)
            {
                if (_tableEquipGrades != null && _labelEquipStep != null && _buttonEquips != null)
                {
                    UITable setTable = null;
                    UISprite[] setGrades = null;
                    UILabel setEquipment = null;

                    if (itemType == ItemTypeEnum.kAccessory && _tableEquipGrades[0] != null && _spriteEquipAccessoryGrade != null && _labelEquipStep[0] != null)
                    {
                        setTable = _tableEquipGrades[0];
                        setGrades = _spriteEquipAccessoryGrade;
                        setEquipment = _labelEquipStep[0];
                    }
                    else if (itemType == ItemTypeEnum.kWeapon && _tableEquipGrades[1] != null && _spriteEquipAccessoryGrade != null && _labelEquipStep[1] != null)
                    {
                        setTable = _tableEquipGrades[1];
                        setGrades = _spriteEquipWeaponGrade;
                        setEquipment = _labelEquipStep[1];
                    }
                    else if (itemType == ItemTypeEnum.kArmor && _tableEquipGrades[2] != null && _spriteEquipAccessoryGrade != null && _labelEquipStep[2] != null)
                    {
                        setTable = _tableEquipGrades[2];
                        setGrades = _spriteEquipAromorGrade;
                        setEquipment = _labelEquipStep[2];
                    }
                    else
                    {
                        Debug.Log("Not support item type");
                        return;
                    }
                    setTable.gameObject.SetActive(true);
                    setEquipment.gameObject.SetActive(true);
                    // A grade above the star count skips the layout entirely. The stars and step
                    // text keep whatever they showed before.
                    if (setGrades[0] != null && grade <= setGrades.Length)
                    {
                        UISprite star = setGrades[0];

                        float originY = setTable.gameObject.transform.localPosition.y;
                        // The row is centred by shifting it left by half its width. For star width
                        // 22 and grade 3, posX is -((22-2)*3*0.5) = -30.
                        float posX = (((star.width - 2) * grade) * 0.5f) * -1;
                        setTable.transform.localPosition = new Vector3(posX, originY, 0f);

                        for (int i = 0; i < setGrades.Length; i++)
                        {
                            if (i < grade)
                            {
                                setGrades[i].gameObject.SetActive(true);
                            }
                            else
                            {
                                setGrades[i].gameObject.SetActive(false);
                            }
                        }

                        // Step 0, or a step above MaxEnchant, leaves the label empty. Steps from 1
                        // to MaxEnchant show as "+step", so 4 shows "+4".
                        if (step == 0 || Table<GlobalTableData>.GetProperty("MaxEnchant").Note < step)
                        {
                            setEquipment.text = string.Empty;
                        }
                        else if (0 < step)
                        {
                            setEquipment.text = string.Format("+{0}", step);
                        }
                        setTable.Reposition();
                    }
                }
            }
        }
    }
    /// <summary>
    /// 装备吧等级清空，重新设置为false
    /// </summary>
    void UnSetGradeStar()
    {
        // Both arrays must have the same length, or nothing is hidden.
        if (_labelEquipStep != null && _tableEquipGrades != null && _labelEquipStep.Length == _tableEquipGrades.Length)
        {
            for (int i = 0; i < _labelEquipStep.Length; i++)
            {

                _labelEquipStep[i].gameObject.SetActive(false);
                _tableEquipGrades[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 显示技能重置按钮,并且判断该按钮是否可点击,只有当光辉以上的技能可点
    /// </summary>
    void SetSkillResetButton() 
    {
        // Counts the skills whose label is not "+1". One such skill enables the reset collider and
        // switches the button to its active sprite; none disables it. It reads SkillLevelLabel, so
        // it must run after ShowSkills, and SkillLevelLabel must hold at least SkillCount entries.
        int SkillGrade = 0;
        //遍历该英雄的技能等级，, 达到加一算法，包括召唤之类的技能
        for (int i = 0; i < _aHero.tableData.SkillCount; i++)
        {
            // For example, labels "+1" and "+3" give a count of 1, so the reset button turns on.
            if (!SkillLevelLabel[i].text.Equals("+1"))
            {
                SkillGrade++;
            }
        }

        if (SkillGrade > 0)
        {
            _heroUIInfoSkillResetButton.GetComponent<BoxCollider>().enabled = true;
            _heroUIInfoSkillResetButton.GetComponent<UISprite>().spriteName = "popup_bt_br";
        }
        else
        {
            _heroUIInfoSkillResetButton.GetComponent<BoxCollider>().enabled = false;
            _heroUIInfoSkillResetButton.GetComponent<UISprite>().spriteName = "popup_bt_off";
        }
    }

    /// <summary>
    /// Fills each skill slot from the hero's current skill levels. Slots past the hero's SkillCount
    /// are hidden. It also updates the fight ratio label.
    /// </summary>
    void ShowSkills(HeroInfo info)
    {
        HeroTableData tableData = info.tableData;
        if (tableData != null && _skillSlots != null && SkillTable.Instance.Table != null)
        {
            int enableSkillCount = tableData.SkillCount;
            int skillSlotCount = _skillSlots.Length;

            // activeSkills starts as the table's base skill ids and is overwritten with the graded
            // id found. It is read only to name a skill in the log when no data is found.
            int[] activeSkills = new int[tableData.SkillID.Length];
            for (int i = 0; i < tableData.SkillID.Length; i++)
            {
                activeSkills[i] = tableData.SkillID[i];
            }

            if (_skillDatas == null)
            {
                _skillDatas = new SkillTableData[_skillSlots.Length];
            }
            // Cleared every call, so tooltips never show a skill from the previously displayed
            // hero.
            Array.Clear(_skillDatas, 0, _skillDatas.Length);
            SkillTableData skillData;

            // A hero with no skill list gets one holding each table skill at level 0, which the
            // server list would otherwise provide.
            if (info.skill_list == null) 
            {
                info.skill_list = new Dictionary<int, int>();
                for (int i = 0; i < info.tableData.SkillCount; i++)
                {
                    info.skill_list.Add(info.tableData.SkillID[i], 0); 
                }
            }

            for (int i = 0; i < skillSlotCount; i++)
            {
                if (i < enableSkillCount)
                {
                    int level = 0;
                    // TryGetValue leaves level at 0 when the skill is missing, so the base grade
                    // is shown.
                    info.skill_list.TryGetValue(tableData.SkillID[i], out level);
                    skillData = info.GetSkillDataFromGrade(tableData.SkillID[i], level);

                    if (skillData != null)
                    {
                        activeSkills[i] = skillData.ID;
                        _skillSlots[i].gameObject.SetActive(true);
                        _skillSlots[i].spriteName = skillData.IconNO;
                        // The label shows the skill row's Grade, not the raw level, for example
                        // "+2".
                        SkillLevelLabel[i].text = "+" + skillData.Grade.ToString();
                        _skillDatas[i] = skillData;
                        showSkillEnchantMark(skillData);
                    }
                    else
                    {
                        Debug.Log(string.Format("Not found skill : [{0}]", activeSkills[i]));
                    }
                }
                else
                {
                    // Hidden slots keep their old label text. SetSkillResetButton only reads
                    // labels below SkillCount.
                    _skillSlots[i].gameObject.SetActive(false);
                }
            }
            // The localized prefix and the ratio are joined into one string before formatting.
            _label_FightRatio.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("FightRatio") + HeroUIDataManager.Instance.GetHeroFightRatio(_aHero));

        }
    }

    /// <summary>
    /// Updates the shared skill-upgrade badge from one skill. It is called once per displayed
    /// skill, so the last skill whose level limit the hero has not reached turns it off.
    /// </summary>
    void showSkillEnchantMark(SkillTableData _data)
    {
        // An already lit badge stays lit for any skill whose level limit the hero meets. This lets
        // one qualifying skill keep it on across later qualifying skills.
        if (_heroEnchantMark.activeSelf == true && SkillLevelTable.GetProperty(_data.ID).GradeLevelLimit <= _aHero.level)
            return;
        // The badge needs enough friendship points for this skill's first upgrade cost and a hero
        // level at or above the skill's limit.
        bool val = UserInfo.Instance.UserInfoData.friendship_point >= _data.UseHeart_1 && SkillLevelTable.GetProperty(_data.ID).GradeLevelLimit <= _aHero.level ? true : false;
        _heroEnchantMark.SetActive(val);
    }

    /// <summary>
    /// Shows the tooltip of the clicked skill slot. The slot is chosen from the icon object's name,
    /// and the popup is anchored at the screen point of that slot's position object.
    /// </summary>
    public void OnClickSkill(GameObject obj)
    {
        if (obj != null && !string.IsNullOrEmpty(obj.name) && _aHero != null)
        {
            int skillSlotIndex = 0;

            if (_mainCamera == null)
            {
                // The UI camera is found by name among all active cameras. When none matches,
                // clicks do nothing until a later click finds it.
                _mainCamera = Array.Find(Camera.allCameras, (cam) => { return cam.name == "UI Camera1"; });
            }

            if (_mainCamera != null)
            {
                switch (obj.name)
                {
                    case "HeroUI_Info_Skill1_Icon":
                        {
                            skillSlotIndex = 0;
                            // A null entry means ShowSkills left the slot empty, and then no
                            // tooltip is shown.
                            if (skillSlotIndex < _skillDatas.Length && _skillDatas[skillSlotIndex] != null &&
                                skillSlotIndex < _skillPositions.Length && _skillPositions[skillSlotIndex] != null &&
                                CommonUI.Instance != null)
                            {
                                // WorldToScreenPoint converts the anchor's world position into
                                // pixels for the shared tooltip popup.
                                CommonUI.Instance.ToolTip(_skillDatas[skillSlotIndex].Name, _skillDatas[skillSlotIndex].ToolTip, _mainCamera.name,
                                    _mainCamera.WorldToScreenPoint(_skillPositions[skillSlotIndex].transform.position));
                            }

                            break;
                        }
                    case "HeroUI_Info_Skill2_Icon":
                        {
                            skillSlotIndex = 1;

                            if (_skillDatas[skillSlotIndex] != null && CommonUI.Instance != null)
                            {
                                CommonUI.Instance.ToolTip(_skillDatas[skillSlotIndex].Name, _skillDatas[skillSlotIndex].ToolTip, _mainCamera.name,
                                    _mainCamera.WorldToScreenPoint(_skillPositions[skillSlotIndex].transform.position));
                            }

                            break;
                        }
                    case "HeroUI_Info_Skill3_Icon":
                        {
                            skillSlotIndex = 2;

                            if (_skillDatas[skillSlotIndex] != null && CommonUI.Instance != null)
                            {
                                CommonUI.Instance.ToolTip(_skillDatas[skillSlotIndex].Name, _skillDatas[skillSlotIndex].ToolTip, _mainCamera.name,
                                    _mainCamera.WorldToScreenPoint(_skillPositions[skillSlotIndex].transform.position));
                            }

                            break;
                        }
                    case "HeroUI_Info_Skill4_Icon":
                        {
                            skillSlotIndex = 3;

                            if (_skillDatas[skillSlotIndex] != null && CommonUI.Instance != null)
                            {
                                CommonUI.Instance.ToolTip(_skillDatas[skillSlotIndex].Name, _skillDatas[skillSlotIndex].ToolTip, _mainCamera.name,
                                    _mainCamera.WorldToScreenPoint(_skillPositions[skillSlotIndex].transform.position));
                            }

                            break;
                        }
                    default:
                        {
                            Debug.Log(string.Format("Not support name : [{0}]", obj.name));
                            break;
                        }
                }
            }
        }
        else
        {
            Debug.Log("OnClick value is null or Object name is empty");
        }
    }

    /// <summary>
    /// Toggles the team badge to match membership in the selected team.
    /// </summary>
    void ShowTeamMember(bool isMember)
    {
        if (_teamMemberImage != null)
        {
            if (isMember)
            {
                _teamMemberImage.gameObject.SetActive(true);
            }
            else
            {
                _teamMemberImage.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills the level experience bar and its percent text. At MaxHeroLevel the bar is full and
    /// shows "(Max)". A missing level row or an out-of-range grade shows an empty bar and "(-)".
    /// </summary>
    void ExpGauge()
    {
        int levelUpExp = 0;
        int grade = _aHero.tableData.Grade;
        // 만렙이 아니면, 캐릭터 경험치와 캐릭터 레벨에 필요한 경험치를 계산하여 게이지 값을 조정한다.
        if (Table<GlobalTableData>.GetProperty("MaxHeroLevel").Note <= _aHero.level)
        {
            _expImage.fillAmount = 1;
            _heroLevelPercent.text = "(Max)";           
        }
        else
        {
            // The requirement comes from the row for the next level, chosen by hero grade.
            LevelTableData leveltableData = Table<LevelTableData>.DataList.FirstOrDefault(
                (levelData) => { return levelData.Level == _aHero.level + 1; });

            // The grade must lie between 1 and both MaxGrade and the row's LevelUpExp length,
            // because it is used as a 1-based index.
            if (leveltableData != null
                && 0 < grade
                && grade <= Table<GlobalTableData>.GetProperty("MaxGrade").Note
                && grade <= leveltableData.LevelUpExp.Length)
            {
                // For example, grade 3 uses LevelUpExp[2]. With 900 needed and 450 held, the bar
                // is 0.5 and the text reads "(50%)", truncated to a whole percent.
                levelUpExp = leveltableData.LevelUpExp[grade - 1];
                float calc = (float)_aHero.exp / (float)levelUpExp;
                _expImage.fillAmount = calc;
                // "(Max)" is also shown when experience sits one short of the requirement and the
                // hero is capped. The cap applies when the hero level equals the account level, or
                // when the hero is at level 10 while the account is at 10 or below.
                if ((_aHero.level == UserInfo.Instance.UserInfoData.accountInfo.level && _aHero.exp == _aHero._nextLevelData.LevelUpExp[_aHero.tableData.Grade - 1] - 1)
                    || (_aHero.level == 10 && UserInfo.Instance.UserInfoData.accountInfo.level <= 10 && _aHero.exp == _aHero._nextLevelData.LevelUpExp[_aHero.tableData.Grade - 1] - 1)
                    )
                {
                    _heroLevelPercent.text = "(Max)";
                }
                else
                {
                    _heroLevelPercent.text = string.Format("({0}%)", (int)(calc * 100f));
                }
            }
            else
            {
                _expImage.fillAmount = 0;
                _heroLevelPercent.text = "(-)";
            }
        }
    }

    /// <summary>
    /// Shows or hides a button together with its text. Either argument being null skips both.
    /// </summary>
    void TurnOn(UISprite button, UILabel text)
    {
        if (button != null && text != null)
        {
            button.gameObject.SetActive(true);
            text.gameObject.SetActive(true);
        }
    }

    void TurnOff(UISprite button, UILabel text)
    {
        if (button != null && text != null)
        {
            button.gameObject.SetActive(false);
            text.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Calls ChangeType at once and then every 0.5 seconds until the matching toggle is already on,
    /// when ChangeType cancels the repeat.
    /// </summary>
    public void OnClickChangetype()
    {
        InvokeRepeating("ChangeType", 0, 0.5f);
    }

    /// <summary>
    /// Turns on the toggle for Type. On the first tick that finds it already on, it stops the
    /// repeating invoke.
    /// </summary>
    public void ChangeType()
    {
        switch (Type)
        {
            case CanUseItemType.ArmorList:
                if (HeroUIEquipList.Instance._toggles[2].value == false)
                    HeroUIEquipList.Instance._toggles[2].value = true;
                else
                    CancelInvoke("ChangeType");

                break;
            case CanUseItemType.WeaponList:
                if (HeroUIEquipList.Instance._toggles[1].value == false)
                    HeroUIEquipList.Instance._toggles[1].value = true;
                else
                    CancelInvoke("ChangeType");

                break;
            case CanUseItemType.AccessoryList:
                if (HeroUIEquipList.Instance._toggles[3].value == false)
                    HeroUIEquipList.Instance._toggles[3].value = true;
                else
                    CancelInvoke("ChangeType");

                break;
        }
    }

    /// <summary>
    /// Handles every info-panel button by the clicked object's name. The bond panel is closed
    /// first, and an open upgrade state is hidden so two state screens do not overlap.
    /// </summary>
    public void OnClickInfo(GameObject obj)
    {
        HideHeroFriendSystem();
        if (obj != null)
        {
            string name = obj.name;

            if (string.IsNullOrEmpty(name) == false)
            {
                HeroUIManager _heroUIManager = HeroUIManager.Instance;
                if (HeroUIStateUP.Instance.gameObject.activeInHierarchy)
                {
                    HeroUIStateUP.Instance.Hide();
                }
                switch (name)
                {
                    case "Button_HeroUI_Info_Equip":
                        {
                            if (HeroUIEquipList.Instance != null)
                            {
                                // -1 resets the equipment list's state before the equipment screen
                                // opens.
                                HeroUIEquipList.Instance._equipListState = -1;
                            }

                            // A marker of 2 tells OnClickSellConfirm that the hero list should not
                            // restore its view after a sale started from this path.
                            _backToInvenNum = 2;
                            HeroListUI.Instance._isRecovery = false;
                            _heroUIManager.SwitchState(HeroUIConst.StateType.kStateEquip);
                            HeroSkillUpgradeUI.Instance.Hide();
                            break;
                        }
                    case "Button_HeroUI_Info_UP":
                        {
                            // Upgrade has three gates. A hero exactly at the awakening star level
                            // is capped by its awaken table's MaxUpgrade. A lower grade is refused
                            // outright. A higher grade is capped by the hero table's MaxUpgrade.
                            if (HeroInven.Instance.ActiveHero.tableData.Grade == Table<GlobalTableData>.GetProperty("HeroAwakenStarsLevel").Note)
                            {
                                HeroAwakenTableData awakenTable = HeroAwakenTable.GetPropertyFromAwakeLevel(HeroInven.Instance.ActiveHero.AwakeLevel);
                                if(awakenTable.MaxUpgrade <= HeroInven.Instance.ActiveHero.enchant)
                                {
                                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("limitEnchant"));
                                    break;
                                }
                            }
                            else if (HeroInven.Instance.ActiveHero.tableData.Grade < Table<GlobalTableData>.GetProperty("HeroAwakenStarsLevel").Note)
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroAwaken_Error3"));
                                break;
                            }
                            else if (HeroInven.Instance.ActiveHero.tableData.MaxUpgrade <= HeroInven.Instance.ActiveHero.enchant)
                            {                                                     
                               MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("limitEnchant"));
                               break;
                            }
                            HeroSkillUpgradeUI.Instance.Hide();
                            _markPossibles[MARK_ENCHANT].gameObject.SetActive(false);
                            HeroUIStateUP.Instance.Show();
                            break;
                        }
                    case "Button_HeroUI_Info_Mix":
                        {
                            break;
                        }
                    case "Button_HeroUI_Info_Level":
                        {
                            HeroUIStateUP.Instance.ShowUpLevel();
                            break;
                        }
                    case "Button_HeroUI_Info_TeamAdd":
                        {
                            //함대 | 채광 | 생산
                            if (0 < _aHero.town_object_seq &&
                                   HeroInven.Instance.GetTypeFromBuildingUid(_aHero.town_object_seq) != HeroInven.PlacementEnum.kCastle)
                            {
                                // A hero already placed in a non-castle building cannot join a
                                // team.
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("_valueHeroInfoWarnJoinTeam"));
                            }
                            else if (HeroInven.Instance.IsPlaceUseHeroTableId(_aHero.tableData.Category))
                            {
                                // Heroes are grouped by tableData.Category. If another hero of the
                                // same category is already placed or already in a team, this one
                                // is refused.
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("RejectPlaceSameID"));
                            }
                            else if (HeroInven.Instance.IsTeamUseHeroTableId(_aHero.tableData.Category))
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("RejectPlaceSameID"));
                            }
                            else
                            {

                                // On success the view returns to the team screen, the hero is
                                // added to the selected team, and the bond view is flagged for
                                // refresh.
                                if (HeroUIManager.Instance != null && HeroTeamUI.Instance != null)
                                {
                                    HeroSkillUpgradeUI.Instance.Hide();
                                    HeroTeamUI.Instance.IsRecoveryShow = true;
                                    HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kTeam);
                                    HeroTeamUI.Instance.MemberAdd(_aHero);
                                    IsShowFetter = true;
                                }
                                break;
                            }
                            break;
                        }
                    case "Button_HeroUI_Info_TeamRemove":
                        {
                            if (HeroUIManager.Instance != null && HeroTeamUI.Instance != null)
                            {

                                HeroTeamUI.Instance.IsRecoveryShow = true;
                                HeroListUI.Instance._isRecovery = false;
                                _heroUIManager.SwitchState(HeroUIConst.StateType.kTeam);
                                HeroTeamUI.Instance.MemberRemove(_aHero);

                                HeroSkillUpgradeUI.Instance.Hide();
                            }

                            break;
                        }
                    case "Button_HeroUI_Info_TeamChange":
                        {

                            if (HeroUIManager.Instance != null && HeroTeamUI.Instance != null)
                            {
                                HeroSkillUpgradeUI.Instance.Hide();
                                HeroTeamUI.Instance.IsRecoveryShow = true;
                                _heroUIManager.SwitchState(HeroUIConst.StateType.kTeam);
                                HeroTeamUI.Instance.MemberChange(_aHero);

                                if (HeroTeamUI.Instance.PlacementStatus != HeroInven.PlacementEnum.kCastle)
                                {
                                    IsShowFetter = true;
                                }
                            }
                            break;
                        }
                    case "Button_HeroUI_Info_Sell":
                        {
                            //편성 중일 경우 -> 편성 해제 상태인지 체크
                            HeroInfo info = HeroInven.Instance.ActiveHero;

                            // Selling requires the hero to be outside every team and not placed in
                            // any building.
                            if (info.IsPartyMember() == true)
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_Sell_NoParty"));
                            }
                            else if (0 < info.town_object_seq//채광 || 생산 || 함대
                                )
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("_valueHeroInfoWarnSellPlaceHero"));
                            }
                            else
                            {
                                // The confirm box calls OnClickSellConfirm on this GameObject by
                                // name. The price shown is the table's SellItemCount.
                                MessageBoxUI.Instance.PushMessageBox(
                                    string.Format(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_Sell_Ask"), info.tableData.SellItemCount),
                                    this.gameObject,
                                    "OnClickSellConfirm",
                                    InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_Sell_Purchase"));
                            }

                            break;
                        }
                    case "Button_HeroUI_Info_Exit":
                        {
                            // CloseUI already switches to the team state. The switch here repeats
                            // it after the tutorial step, and the hero management view reopens if
                            // the team screen is active.
                            CloseUI();

                            if (TutorialUI.Instance&&TutorialUI.Instance.IsTutorial())
                            {
                                TutorialUI.Instance.Play(TutorialUI.StartUIEnum.kTopinfor, gameObject);
                            }

                            //모드 변경
                            HeroTeamUI.Instance.IsRecoveryShow = true;
                            _backToInvenNum = 0;
                            _heroUIManager.SwitchState(HeroUIConst.StateType.kTeam);

                            if (HeroTeamUI.Instance != null && HeroTeamUI.Instance.gameObject.activeSelf == true)
                            {
                                TownLobbyUI.Instance.OnClickHeroManagement();
                            }

                            break;
                        }
                    case "Button_HeroUI_Info_Herit"://技能遗传
                        {
                            _heroUIManager.SwitchState(HeroUIConst.StateType.kStateHerit);
                            break;
                        }
                    case "Button_HeroUI_Info_Evolution"://英雄进化
                        {
                            // Evolution needs a row in the evolution table whose ID equals the
                            // hero's table id; otherwise a not-supported message appears.
                            if (Table<HeroEvolutionTableData>.DataList == null) break;
                            //进化英雄表中存在此英雄
                            HeroEvolutionTableData evLutionTable =
                                Array.Find(Table<HeroEvolutionTableData>.DataList, (evolutionHero) => { return evolutionHero.ID == HeroInven.Instance.ActiveHero.hero_table_id; });

                            if (Table<HeroEvolutionTableData>.DataList != null && evLutionTable == null)
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("_valueEvolutionNotSupport"));
                                break;
                            }

                            bool isPossibleEvolution = true;
                            string supportClassLog = string.Empty;

                            // 해당 타입에선 합성 불가
                            if (!isPossibleEvolution)
                            {
                                if (MessageBoxUI.Instance != null)
                                {
                                    MessageBoxUI.Instance.PushMessageBoxForHeroInfoCheck(supportClassLog);
                                }
                            }
                            else
                            {
                                HeroSkillUpgradeUI.Instance.Hide();
                                HeroListUI.Instance._isRecovery = false;
                                _heroUIManager.SwitchState(HeroUIConst.StateType.kStateEvolution);
                            }
                            break;
                        }

                    case "Button_HeroUI_Info_Awake"://英雄觉醒
                        {
                            // Awakening needs a next awaken level in the table, an account level
                            // of at least HeroAwakenCorpsLevel and a grade of at least
                            // HeroAwakenStarsLevel, checked in that order.
                            if(HeroAwakenTable.GetPropertyFromAwakeLevel(_aHero.AwakeLevel+1) == null)
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroAwaken_tips11"));
                                return;
                            }
                            else if(UserInfo.Instance.UserInfoData.accountInfo.level<Table<GlobalTableData>.GetProperty("HeroAwakenCorpsLevel").Note)
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroAwaken_Error1"));
                                return;
                            }
                            else if(_aHero.tableData.Grade< Table<GlobalTableData>.GetProperty("HeroAwakenStarsLevel").Note)
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroAwaken_Error3"));
                                return;
                            }

                            HeroListUI.Instance._isRecovery = false;
                            _heroUIManager.SwitchState(HeroUIConst.StateType.kStateAwake);
                            break;
                        }
                    case "Button_HeroUI_Info_SkillUP":
                        break;
                    case "Button_HeroUI_Info_Specialize":
                        {
                            // Specialization opens only from account level SpecializationLevel
                            // upward. Otherwise the message names that level.
                            if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("SpecializationLevel").Note)
                            {
                                HeroSpecializeUI.Instance.Show(_aHero);
                            }
                            else
                            {
                                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ValueAccountLevelLimit"), Table<GlobalTableData>.GetProperty("SpecializationLevel").Note));
                            }
                            break;
                        }
                    case "Button_HeroUI_Info_Place":
                        {
                            // Placement is refused in order for: team members, heroes locked by
                            // guild battle, heroes already placed, a category already in a team or
                            // placed, and material or unknown types.
                            if (_aHero.IsPartyMember() == true)
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("_valueHeroInfoWarnPlaceHero"));
                            }
                            else if (HeroInven.Instance.IsHeroGuildPVPLock())
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildBattle_Error10"));

                            }
                            else if (0 < _aHero.town_object_seq)//채광 || 함대 || 생산
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("_valueHeroInfoWarnAlreadyPlace"));
                            }
                            else if (HeroInven.Instance.IsTeamUseHeroTableId(_aHero.tableData.Category))
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("RejectPlaceSameID"));
                            }
                            else if (HeroInven.Instance.IsPlaceUseHeroTableId(_aHero.tableData.Category))
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("RejectPlaceSameID"));
                            }
                            else if (JudgeHeroType())
                            {
                                // JudgeHeroType returns true for both material types and any
                                // unlisted type, so those heroes never reach placement.
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("MaterialNotCollocate"));
                            }
                            else
                            {
                               
                                // The state switches to the team screen first, so OnPlaceHero acts
                                // on the visible team view.
                                HeroTeamUI.Instance.IsRecoveryShow = true;
                                _heroUIManager.SwitchState(HeroUIConst.StateType.kTeam);
                                HeroTeamUI.Instance.OnPlaceHero(_aHero);
                                IsShowFetter = true;
                                HeroSkillUpgradeUI.Instance.Hide();
                                break;
                            }
                            break;
                        }
                    case "Button_HeroUI_Info_PlaceLeave":
                        {
                            HeroTeamUI.Instance.IsRecoveryShow = true;
                            HeroListUI.Instance._isRecovery = false;
                            _heroUIManager.SwitchState(HeroUIConst.StateType.kTeam);
                            HeroTeamUI.Instance.OnPlaceLeaveHero(_aHero);
                            HeroSkillUpgradeUI.Instance.Hide();
                            break;
                        }
                    case "Button_HeroUI_Info_Compound":
                        break;
                    case "Button_HeroUI_Info_SkillReset"://除去一级遗传
                        {
                            OnClickSkillReset();
                            break;
                        }
                    case "Button_HeroUI_Info_Devide":
                        {
                            // A hero with a nonzero mineId cannot be resolved.
                            if(HeroInven.Instance.ActiveHero.mineId != 0)
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ResStationNotDevide"));
                                return;
                            }
                            //分解英雄的表数据
                            List<int> _resolveItemNumList = new List<int>();
                            //分解从英雄表获得的道具显示用
                            List<ItemTableData> _resolveTableData = new List<ItemTableData>();
                            HeroInfo _targetHero = HeroInven.Instance.ActiveHero;
                            var curHeroData = _targetHero.tableData;

                            ItemTableData itemData_1 = ItemTable.GetProperty(curHeroData.ResolvefragmentID1) ;
                            ItemTableData itemData_2 = ItemTable.GetProperty(curHeroData.ResolvefragmentID2);                          
                            //计算返还金币羽毛等关系
                            float _allRate = GlobalTable.GetNote("ResetProportion")/100;
                            // Refunds are a fraction of the cumulative enchant costs recorded for
                            // the hero's current enchant step, scaled by ResetProportion divided
                            // by 100.
                            ExpUpGradeTableData _upGradeTable = ExpUpGradeTable.GetPropertyFromLevel(HeroInven.Instance.ActiveHero.enchant);
                            // Each entry is one refunded resource amount, cast down to an int. The
                            // order must match the item id array below.
                            int[] _resolveItemList = new int[]
                            {
                                (int)(_upGradeTable.TotalGold * _allRate),
                                (int)(_upGradeTable.TotalWhite * _allRate),
                                (int)(_upGradeTable.TotalGrag * _allRate),
                                (int)(_upGradeTable.TotalGrag * _allRate),
                                (int)(_upGradeTable.TotalGreen * _allRate),
                                (int)(_upGradeTable.TotalViolet * _allRate),
                                (int)(_upGradeTable.TotalOrange * _allRate),
                                (int)(_upGradeTable.TotalRed * _allRate),
                                (int)(_upGradeTable.TotalBlack * _allRate)
                            };
                            // Amounts are taken in order up to the first zero. Ids are then paired
                            // to them by position, so only that leading run of resources is
                            // offered.
                            for (int i = 0; i < _resolveItemList.Length; i++)
                            {
                                if (_resolveItemList[i] == 0)
                                    break;
                                _resolveItemNumList.Add(_resolveItemList[i]);
                            }
                            //英雄分解返回道具
                            int[] _resolveItemIdArr = new int[]
                            {
                                3001,
                                3171,
                                3172,
                                3173,
                                3174,
                                3175,
                                3176,
                                3177,
                                3178
                            };
                            // Ids are taken from the front of the id array, one for each amount
                            // kept above.
                            for (int i = 0; i < _resolveItemNumList.Count; i++)
                            {
                                ItemTableData _itemData = ItemTable.GetProperty(_resolveItemIdArr[i]);
                                _resolveTableData.Add(_itemData);
                            }
                            //添加技能返还道具
                            int _resolveSkill1 =0;
                            // The hearts spent on each current skill grade are summed as an extra
                            // refund, the same way OnClickSkillReset computes it.
                            if (_state != null && HeroInven.Instance.ActiveHero != null)
                            {
                                _aHero = HeroInven.Instance.ActiveHero;
                                HeroTableData tableData = _aHero.tableData;
                                if (tableData != null && _skillSlots != null && SkillTable.Instance.Table != null)
                                {
                                    int enableSkillCount = tableData.SkillCount;
                                    int skillSlotCount = _skillSlots.Length;

                                    SkillTableData skillData;

                                    for (int i = 0; i < skillSlotCount; i++)
                                    {
                                        if (i < enableSkillCount)
                                        {
                                            int level = 0;
                                            _aHero.skill_list.TryGetValue(tableData.SkillID[i], out level);
                                            skillData = _aHero.GetSkillDataFromGrade(tableData.SkillID[i], level);

                                            if (skillData != null)
                                            {
                                                _resolveSkill1 += SkillLevelTable.GetProperty(skillData.ID).GetHeart;
                                            }
                                        }
                                    }
                                }
                            }
                            // The heart total is always appended, even when it is 0, paired with a
                            // fixed item id.
                            _resolveItemNumList.Add(_resolveSkill1);
                            _resolveTableData.Add(ItemTable.GetProperty(3003));

                            // The refund lists are built before these checks, so they are
                            // discarded when the hero is in a team, placed, or the bag lacks the
                            // resolve material.
                            if (_targetHero.IsPartyMember())
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("TeamHeroNoResolve"));
                            }
                            else if (0 < _targetHero.town_object_seq)//채광 || 함대 || 생산
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("BuildHeroNoResolve"));
                            }
                            else if(!QuestManager.Instance.EnoughItemCntInBag((int)ItemTypeEnum.kMateriel,(int)MaterialType.kHeroResolve))
                            {
                                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroResolveDefeat"));
                            }
                            else
                            {
                                // A second fragment is listed only when its count is positive, and
                                // each fragment only when its item row exists. The confirm box
                                // calls OnClickHeroResolve by name.
                                if (curHeroData.ResolvefragmentCount2 > 0)
                                {
                                    //材料Id
                                    if (itemData_1 != null)
                                    {
                                        _resolveTableData.Add(itemData_1);
                                        _resolveItemNumList.Add(_targetHero.tableData.ResolvefragmentCount1);
                                    }
                                    if (itemData_2 != null)
                                    {
                                        _resolveTableData.Add(itemData_2);
                                        _resolveItemNumList.Add(_targetHero.tableData.ResolvefragmentCount2);
                                    }
                                    MessageBoxUI.Instance.PushMessageBoxDisplayItems
                                   (InGameMessageTable.GetPropertyFromLanguage("HeroResolveTips"), gameObject, "OnClickHeroResolve", InGameSystemMessage.GetPropertyFromLanguage("Ok"),
                                   _resolveTableData, _resolveItemNumList, null, null);
                                }
                                else
                                {
                                    if (itemData_1 != null)
                                    {
                                        _resolveTableData.Add(itemData_1);
                                        _resolveItemNumList.Add(_targetHero.tableData.ResolvefragmentCount1);
                                    }
                                    MessageBoxUI.Instance.PushMessageBoxDisplayItems
                                     (InGameMessageTable.GetPropertyFromLanguage("HeroResolveTips"), gameObject, "OnClickHeroResolve", InGameSystemMessage.GetPropertyFromLanguage("Ok"),
                               _resolveTableData, _resolveItemNumList, null, null);
                                }

                            }
                            break;
                        }
                    default:
                        {
                            Debug.Log(string.Format("No Button Function : {0}", name));
                            break;
                        }
                }
            }
        }
    }

    /// <summary>
    /// True means the hero may not be placed. Default, quest and special types return false, while
    /// material, combined material and any other value return true.
    /// </summary>
    private bool JudgeHeroType()
    {
        bool result = false;
        switch (_aHero.tableData.HeroType)
        {
            case (int)HeroType.Default:
            case (int)HeroType.Quest:
            case (int)HeroType.Special:
                result = false;
                break;
            case (int)HeroType.Material:
            case (int)HeroType.Material_Combine:
                result = true;
                break;
            default:
                result = true;
                break;
        }
        return result;
    }

    /// <summary>
    /// Sums the hearts recorded for every current skill grade and shows a dialog with the jewel
    /// cost (SkillResetNeedJewel) and that refund. Confirming calls OnClickSkillResetConfirm on
    /// HeroSkillUpgradeUI, not on this panel.
    /// </summary>
    public void OnClickSkillReset()//除去技能遗传
    {
        int _resolveSkill1 =0;
        if (_state != null && HeroInven.Instance.ActiveHero != null)
        {
            _aHero = HeroInven.Instance.ActiveHero;
            HeroTableData tableData = _aHero.tableData;
            if (tableData != null && _skillSlots != null && SkillTable.Instance.Table != null)
            {
                int enableSkillCount = tableData.SkillCount;
                int skillSlotCount = _skillSlots.Length;
                SkillTableData skillData;


                for (int i = 0; i < skillSlotCount; i++)
                {
                    if (i < enableSkillCount)
                    {
                        int level = 0;
                        _aHero.skill_list.TryGetValue(tableData.SkillID[i], out level);
                        skillData = _aHero.GetSkillDataFromGrade(tableData.SkillID[i], level);

                        if (skillData != null)
                        {
                            _resolveSkill1 += SkillLevelTable.GetProperty(skillData.ID).GetHeart;
                        }
                    }
                }
            }
        }
        // When _state or the active hero is missing, the dialog still opens, showing a refund of
        // 0.
        List<int> _skillResetItemNumList = new List<int>();
        _skillResetItemNumList.Add(_resolveSkill1);
        List<ItemTableData> _skillResetItemData = new List<ItemTableData>();
        _skillResetItemData.Add(ItemTable.GetProperty(3003));
        // The format receives two values: the jewel cost first, then the heart total.
        MessageBoxUI.Instance.PushMessageBoxDisplayItems(
                              string.Format(InGameMessageTable.GetPropertyFromLanguage("IsSkillReset"), Table<GlobalTableData>.GetProperty("SkillResetNeedJewel").Note, _resolveSkill1),
                              HeroSkillUpgradeUI.Instance.gameObject, "OnClickSkillResetConfirm", InGameSystemMessage.GetPropertyFromLanguage("Ok"), _skillResetItemData, _skillResetItemNumList, null, null);

    }
    /// <summary>
    /// Closes the skill panel and asks HeroTeamUI to send the resolve request for the active hero.
    /// </summary>
    void OnClickHeroResolve()
    {
        HeroSkillUpgradeUI.Instance.Hide();
        HeroTeamUI.Instance.Send_Hero_Resolve(false);
    }

    /// <summary>
    /// Reply to the skill reset request, registered in Start. Failure opens the gem purchase.
    /// Success refreshes user info, zeroes the local skill levels and redraws the skills.
    /// </summary>
    public void Recv_S2C_Hero_Skill_Reset(CPacket packet)     
    {
        S2C_Hero_Skill_Reset chatBson = packet.GetBsonPacket<S2C_Hero_Skill_Reset>();
        if (chatBson != null)
        {
        	int resultCode = chatBson.result; // 전송 결과 
			// Any result other than Ok is treated as a shortage and sends the user to buy gems.
			if ((int)ResultCode.Ok != resultCode)
            {
                BuyGem();
            }
            else
            {
                // SetSkillResetSuccess writes "+1" labels, and ShowSkills then rewrites them from
                // the level-0 skill rows.
                UserInfo.Instance.SendUserInfo(false);
                SetSkillResetSuccess();
                ShowSkills(_aHero);
                return;
            }   
        }
    }
    /// <summary>
    /// 技能清除之后所有的技能计数清零，从新设置数据
    /// </summary>
    void SetSkillResetSuccess()
    {
        // Every skill of the hero ends at level 0 in a fresh dictionary. Each label is set to "+1"
        // and the reset button is re-evaluated, which disables it once all labels read "+1".
        for (int i = 0; i < SkillLevelLabel.Length; i++)     
        {

            _aHero.skill_list = new Dictionary<int, int>();
            for (int j = 0; j < _aHero.tableData.SkillCount; j++)
            {
                _aHero.skill_list.Add(_aHero.tableData.SkillID[j], 0);
            }

            SkillLevelLabel[i].text = "+1";
            SetSkillResetButton();
        }
    }

    /// <summary>
    /// Does nothing when no shop panel exists.
    /// </summary>
    public void BuyGem()
    {

        if (ShopUI.Instance != null)
        {
            ShopUI.Instance.BuyGem();
        }

    }

    /// <summary>
    /// Marks the team view for recovery. The hero list restores its view only when the marker is
    /// below 2; a marker of 2 (the equipment path) is cleared back to 0 instead.
    /// </summary>
    public void OnClickSellConfirm()
    {
        HeroTeamUI.Instance.IsRecoveryShow = true;
        if (_backToInvenNum < 2) 
            HeroListUI.Instance._isRecovery = true;
        else{
            HeroListUI.Instance._isRecovery = false;
            _backToInvenNum = 0;
        }

        HeroTeamUI.Instance.Send_C2S_Hero_Sell(HeroInven.Instance.ActiveHero.uid,false);
    }

    /// <summary>
    /// Records the accessory category for later list switches. It shows the equipped item's
    /// tooltip, or asks whether to open the equipment screen when the slot is empty; the weapon and
    /// armor handlers follow the same pattern.
    /// </summary>
    public void OnClickEquipAccessory()
    {
        HideHeroFriendSystem();
        Type = CanUseItemType.AccessoryList;
        if (CommonUI.Instance != null && HeroInven.Instance != null && ItemInven.Instance != null)
        {
            // The equipped id is used as a key into the item inventory, so it must be present
            // there.
            if (0 < HeroInven.Instance.ActiveHero.accessory_id)
            {
                CommonUI.Instance.ToolTipItem(ItemInven.Instance.InfoLists[HeroInven.Instance.ActiveHero.accessory_id]);
            }
            else
            {
                CheckMsgInfoEquip();
            }
        }

    }

    public void OnClickEquipWeapon()
    {
        HideHeroFriendSystem();
        Type = CanUseItemType.WeaponList;
        if (CommonUI.Instance != null && HeroInven.Instance != null && ItemInven.Instance != null)
        {
            if (0 < HeroInven.Instance.ActiveHero.weapon_id)
            {
                CommonUI.Instance.ToolTipItem(ItemInven.Instance.InfoLists[HeroInven.Instance.ActiveHero.weapon_id]);
            }
            else
            {
                CheckMsgInfoEquip();
            }
        }

    }

    public void OnClickEquipArmor()
    {
        HideHeroFriendSystem();
        Type = CanUseItemType.ArmorList;
        if (CommonUI.Instance != null && HeroInven.Instance != null && ItemInven.Instance != null)
        {
            if (0 < HeroInven.Instance.ActiveHero.armor_id)
            {
                CommonUI.Instance.ToolTipItem(ItemInven.Instance.InfoLists[HeroInven.Instance.ActiveHero.armor_id]);
            }
            else
            {
                CheckMsgInfoEquip();
            }
        }

    }

    public void OnClickEquipAttribute()
    {
    }

    /// <summary>
    /// Decides the enchant, evolution and mix badges. Each category starts undecided and is settled
    /// by the hero's own state or by scanning the other heroes. If nothing is left undecided, every
    /// badge is hidden.
    /// </summary>
    void CheckMarkPossible()
    {
        // 0 means still undecided, 1 available, 2 not applicable because already at the cap, and 3
        // blocked. MarkTypeCount is the required length of _markPossibles.
        const int SkipCount = 0;
        const int PossibleCount = 1;
        const int EnhanceCount = 2;
        const int ImpossibleCount = 3;
        const int MarkTypeCount = 3;
        // Slot indices into the evolution tracking array: material, normal and friend
        // requirements.
        const int Material = 0;
        const int Normal = 1;
        const int Friend = 2;
        const int IsManyCaseTypeCount = 3;

        int enhanceCount = SkipCount;
        int combineCount = SkipCount;
        int evolutionCount = SkipCount;

        bool[][] evolutionityCount = null;

        if (_aHero != null
            && _markPossibles != null && _markPossibles.Length == MarkTypeCount && HeroInven.Instance != null && HeroInven.Instance.InfoLists != null)
        {
            // A hero already at its MaxUpgrade needs no enchant check.
            if (_aHero.enchant == HeroTable.GetProperty(_aHero.hero_table_id).MaxUpgrade)
            {
                enhanceCount = EnhanceCount;
            }

            // Mix is settled at once for a max-grade hero. It is blocked unless the hero has max
            // enchant and max level and is neither in a team nor placed.
            if (_aHero.tableData.Grade== Table<GlobalTableData>.GetProperty("MaxGrade").Note)
            {
                combineCount = EnhanceCount;
            }
            else if (_aHero.enchant != Table<GlobalTableData>.GetProperty("MaxEnchant").Note
                     || _aHero.level != Table<GlobalTableData>.GetProperty("MaxHeroLevel").Note
                     || _aHero.IsPartyMember() || 0 < _aHero.town_object_seq)
            {
                combineCount = ImpossibleCount;
            }

            // Without evolution data the category does not apply. A maxed, free hero gets the
            // tracking array, and any other hero is blocked.
            if (_aHero.EvolutionData == null)
            {
                evolutionCount = EnhanceCount;
            }
            else if (_aHero.enchant == Table<GlobalTableData>.GetProperty("MaxEnchant").Note
                     && _aHero.level == Table<GlobalTableData>.GetProperty("MaxHeroLevel").Note
                     && _aHero.IsPartyMember() != true && _aHero.town_object_seq == 0)
            {
                if (evolutionityCount == null)
                {
                    evolutionityCount = new bool[IsManyCaseTypeCount][];
                }
            }
            else
            {
                evolutionCount = ImpossibleCount;
            }

            // The inventory scan runs only while at least one category is still undecided.
            if (enhanceCount == SkipCount || combineCount == SkipCount || evolutionCount == SkipCount)
            {
                List<HeroInfo> infos = null;

                Dictionary<int, HeroInfo>.ValueCollection values = HeroInven.Instance.InfoLists.Values;
                if (values != null)
                {
                    infos = values.ToList();
                }

                // 강화 체크
                if (enhanceCount == SkipCount)
                {
                    // Enchant is available when the user's gold and count of the needed item both
                    // reach the amounts for the current enchant step.
                    ExpUpGradeTableData expUpGradeData = ExpUpGradeTable.GetPropertyFromLevel(_aHero.enchant);
                    if (expUpGradeData != null)
                    {
                        int needItemCount = ItemInven.Instance.GetItemCountByTableID(expUpGradeData.NeedItemID);
                        if (UserInfo.Instance.UserInfoData.gold >= expUpGradeData.NeedGold && needItemCount >= expUpGradeData.NeedItemNum)
                        {
                            enhanceCount = PossibleCount;
                        }
                    }
                }

                // 조합/진화 체크
                if (infos != null && 0 < infos.Count)
                {
                    HeroInfo info = null;
                    for (int i = 0; i < infos.Count; i++)
                    {
                        info = infos[i];
                        // Only free heroes other than this one count as partners: not in a team
                        // and not placed.
                        if (info != null && info.uid != _aHero.uid && info.town_object_seq <= 0 && info.IsPartyMember() == false)
                        {
                            // 조합
                            if (combineCount == SkipCount
                                && info.tableData.Grade == _aHero.tableData.Grade
                                && info.enchant == Table<GlobalTableData>.GetProperty("MaxEnchant").Note
                                && info.level == Table<GlobalTableData>.GetProperty("MaxHeroLevel").Note)
                            {
                                // A partner of equal grade with max enchant and max level makes
                                // mixing possible.
                                combineCount = PossibleCount;
                            }

                            // 진화 ( 같은 class로 조합할 때 ex) normal -> normal
                            if (evolutionCount == SkipCount && evolutionityCount != null && evolutionityCount.Length == IsManyCaseTypeCount
                                && evolutionityCount[Material] != null && evolutionityCount[Normal] != null && evolutionityCount[Friend] != null)
                            {
                                // 재료
                                int type = Material;
                                // Each tracking row works as a set of slots. A matching hero fills
                                // the first false slot after index 0, and index 0 turns true once
                                // the last slot is filled. Evolution becomes possible when index 0
                                // of all three rows is true.
                                int jdx = 0;

                                //영웅 ID가 같고 최솟값 이하일 경우
                                if (evolutionityCount[type].Length > 0 && evolutionityCount[type][0] == false && _aHero.hero_table_id == info.hero_table_id)
                                {
                                    jdx = 1;
                                    for (; jdx < evolutionityCount[type].Length; ++jdx)
                                    {
                                        if (evolutionityCount[type][jdx] == false)
                                        {
                                            evolutionityCount[type][jdx] = true;
                                            ++jdx;
                                            break;
                                        }
                                    }

                                    if (jdx == evolutionityCount[type].Length)
                                    {
                                        evolutionityCount[type][0] = true;
                                    }
                                    continue;
                                }

                                // 재료 조합 가능(5성영웅)
                                type = Normal;
                                if (evolutionityCount[type].Length > 0 && evolutionityCount[type][0] == false)
                                {
                                    jdx = 1;
                                    for (; jdx < evolutionityCount[type].Length; ++jdx)
                                    {
                                        if (evolutionityCount[type][jdx] == false)
                                        {
                                            evolutionityCount[type][jdx] = true;
                                            ++jdx;
                                            break;
                                        }
                                    }

                                    if (jdx == evolutionityCount[type].Length)
                                    {
                                        evolutionityCount[type][0] = true;
                                    }
                                    continue;
                                }

                                // 일반 영웅,퀘스트영웅 진화체크
                                type = Friend;
                                if (evolutionityCount[type].Length > 0)
                                {
                                    if (evolutionityCount[type][0] == false || evolutionityCount[type][1] == false)
                                    {
                                        if (_aHero.tableData.Grade == info.tableData.Grade
                                            && info.tableData.HeroType!= (int)HeroType.Material)
                                        {
                                            jdx = 1;
                                            for (; jdx < evolutionityCount[type].Length; ++jdx)
                                            {
                                                if (evolutionityCount[type][jdx] == false)
                                                {
                                                    evolutionityCount[type][jdx] = true;
                                                    ++jdx;
                                                    break;
                                                }
                                            }

                                            if (jdx == evolutionityCount[type].Length)
                                            {
                                                evolutionityCount[type][0] = true;
                                            }
                                            continue;
                                        }
                                    }
                                }

                                //Check : 3개 IsMany의 배열 값이 모두 True이면 진화 가능
                                if (evolutionityCount[Material][0] && evolutionityCount[Normal][0] && evolutionityCount[Friend][0])
                                {
                                    evolutionCount = PossibleCount;
                                }
                            }
                        }

                        // The scan stops early once every category has been settled.
                        if (enhanceCount != SkipCount && combineCount != SkipCount && evolutionCount != SkipCount)
                        {
                            break;
                        }

                    } //forEnd

                    //-------- 강화, 조합, 진화 개별적으로 체크  ---------

                    //강화
                    int enhanceitemtableid = HeroTable.GetProperty(_aHero.tableData.ID).EnhanceNeedItem;
                    var enhanceitemhave = ItemInven.Instance.GetItemCountByTableID(enhanceitemtableid);
                    // The enchant badge needs more than one enhance item and a grade equal to the
                    // last digit of MinMaxEvolution. For example, 35 gives an upLimit of 5, so
                    // only a grade-5 hero qualifies.
                    var upLimit = _aHero.tableData.MinMaxEvolution % 10;
                    if (enhanceCount == PossibleCount && _aHero.enchant < _aHero.tableData.MaxUpgrade
                        && enhanceitemhave > 1 && _aHero.tableData.Grade == upLimit)
                    {
                        _markPossibles[MARK_ENCHANT].gameObject.SetActive(true);
                    }
                    else
                    {
                        _markPossibles[MARK_ENCHANT].gameObject.SetActive(false);
                    }


                    //진화
                    if (evolutionCount == PossibleCount
                        || (evolutionityCount != null
                            && evolutionityCount[Material] != null && evolutionityCount[Material][0]
                            && evolutionityCount[Normal] != null && evolutionityCount[Normal][0]
                            && evolutionityCount[Friend] != null && evolutionityCount[Friend][0]))
                    {
                        // Setup calls checkEvolutionMark right after this method, and that call
                        // overwrites the evolution badge set here.
                        _markPossibles[MARK_EVOLUTION].gameObject.SetActive(true);
                    }
                    else
                    {
                        _markPossibles[MARK_EVOLUTION].gameObject.SetActive(false);
                    }

                    //합성
                    if (combineCount == PossibleCount)
                    {
                        _markPossibles[MARK_MIX].gameObject.SetActive(true);
                    }
                    else
                    {
                        _markPossibles[MARK_MIX].gameObject.SetActive(false);
                    }
                }


            }
            else if (_markPossibles != null && 0 < _markPossibles.Length)
            {
                for (int i = 0; i < _markPossibles.Length; i++)
                {
                    if (_markPossibles[i] != null)
                    {
                        _markPossibles[i].gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            if (_markPossibles != null && 0 < _markPossibles.Length)
            {
                for (int i = 0; i < _markPossibles.Length; i++)
                {
                    if (_markPossibles[i] != null)
                    {
                        _markPossibles[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    // 进化标记
    void checkEvolutionMark()
    {
        // Lights the evolution badge only when the hero has evolution data and the inventory
        // holds, besides it, at least one hero with the same table id plus one more hero of any
        // kind. For example, with others [C of another id, B of the same id], C sets _heroId2 and
        // B then completes the match.
        System.Collections.Generic.Dictionary<int, HeroInfo>.ValueCollection infos = HeroInven.Instance.InfoLists.Values;
        bool _isok = false;
        int _heroId1 = 0;
        int _heroId2 = 0;
        foreach (HeroInfo hero in infos)
        {
            // The displayed hero is excluded by reference, not by uid.
            if (hero != null && hero != _aHero)
            {
                if (_aHero.hero_table_id == hero.hero_table_id && _heroId1 == 0) //一级英雄
                {
                    _heroId1 = hero.uid;
                }
                else if (_heroId1 != 0 && _aHero.EvolutionData != null)
                {
                    //被选英雄可进化材料
                    _isok = true;
                    break;
                }

                if (_aHero.EvolutionData != null && _heroId2 == 0) //二级英雄
                {
                    _heroId2 = hero.uid;
                }
                else if (_heroId2 != 0 && _aHero.hero_table_id == hero.hero_table_id)
                {
                    //被选英雄作为材料
                    _isok = true;
                    break;
                }
            }
        }
        // Written unconditionally, so it replaces the evolution badge from CheckMarkPossible.
        _markPossibles[MARK_EVOLUTION].gameObject.SetActive(_isok);
    }

    /// <summary>
    /// Shows the enchant event badge only while the hero enchant event is active.
    /// </summary>
    void CheckEventEnchantUp()
    {
        if (_spriteEventEnchantUp != null)
        {
            if (UserInfo.Instance != null && UserInfo.Instance.IsActiveEvent(EventID.kHeroEnchantUp))
            {
                _spriteEventEnchantUp.gameObject.SetActive(true);
            }
            else
            {
                _spriteEventEnchantUp.gameObject.SetActive(false);
            }
        }
    }



    /// <summary>
    /// Asks whether to open the equipment screen. Confirming calls OnInfoEquip by name. Nothing
    /// appears when either localized text is missing.
    /// </summary>
    void CheckMsgInfoEquip()
    {
        if (MessageBoxUI.Instance != null)
        {
            string message = InGameMessageTable.GetPropertyFromLanguage("HeroInfoUI.CheckMsgInfoEquip");
            string button = InGameMessageTable.GetPropertyFromLanguage("_valueMessgeBoxOK");

            if (!string.IsNullOrEmpty(message) && !string.IsNullOrEmpty(button))
            {
                MessageBoxUI.Instance.PushMessageBox(message, this.gameObject, "OnInfoEquip", button);
            }
        }
    }

    /// <summary>
    /// Reuses the Equip branch of OnClickInfo by passing a temporary object with that button's
    /// name. Destroy is deferred by Unity, so the object stays valid during the call.
    /// </summary>
    public void OnInfoEquip()
    {
        GameObject _obj = new GameObject();
        _obj.name = "Button_HeroUI_Info_Equip";
        OnClickInfo(_obj);
        Destroy(_obj);
    }

    #region HeroFriend     英雄好友系统

    /// <summary>
    /// Builds the bond texts for _aHero before showing the panel, and hides the skill panel so only
    /// one of the two is visible.
    /// </summary>
    public void ShowHeroFriendSystem()
    {
        SetFormatHeroFetter(_aHero);
        HeroFriendUi.SetActive(true);
        HeroSkillUpgradeUI.Instance.Hide();
    }
    /// <summary>
    /// Reactivates the skill panel's GameObject directly instead of calling its Show.
    /// </summary>
    public void HideHeroFriendSystem()
    {
        HeroFriendUi.SetActive(false);
        HeroSkillUpgradeUI.Instance.gameObject.SetActive(true);
    }
    public void OnClickEnterHeroFriend()
    {
        ShowHeroFriendSystem();
    }
    public void OnClickExitHeroFriend()
    {
        HideHeroFriendSystem();
    }
    /// <summary>
    /// Localizes the enter and back texts of the bond buttons.
    /// </summary>
    public void ButtonText()
    {
        Label_EnterFriendButton.text = InGameMessageTable.GetPropertyFromLanguage("Label_Fetter");
        Label_ExitFriendbutton.text = InGameMessageTable.GetPropertyFromLanguage("WantBack");
    }
    /// <summary>
    /// Writes one bond line per label slot from the hero's table Fetters. Text segments are
    /// coloured with NGUI colour tags according to how far the bond is active. Slot i reads
    /// Fetters[i], so the hero's Fetters array must have at least as many entries as LabelFriends.
    /// </summary>
    public void SetFormatHeroFetter(HeroInfo info)
    {
        FetterTableData data = null;
        List<string> templist = new List<string>();
        for (int i = 0; i < LabelFriends.Length; i++)
        {

            // A bond id of 0 marks an empty slot. Its texts are cleared and its icon row hidden.
            if (info.tableData.Fetters[i] != 0)
            {
                //所有羁绊 
                templist.Clear();
                data = FetterTable.GetProperty(info.tableData.Fetters[i]);
                // A missing bond row stops the whole method. Later slots keep old text and the
                // table is not repositioned.
                if(data == null)
                {
                    NativeDebug.LogError("the fettertabledata is null");
                    return;
                }
                // GetActiveFetterMinStar fills templist and returns a level, and one is
                // subtracted. 6 is treated as fully active, 0 as inactive, and the values in
                // between as partly active.
                int curFetterLevel = HeroInven.Instance.GetActiveFetterMinStar(data, templist) - 1;
                if (curFetterLevel == 6)
                {
                    //所有生效的羁绊 
                    if (!templist.Contains(info.tableData.name)) templist.Add(info.tableData.name);
                    //带颜色的文字
                    string[] colortextlist = data.FetterTip.Split(templist.ToArray(), StringSplitOptions.RemoveEmptyEntries);
                    string displaytext = "[817775]";
                    for (int j = 0; j < templist.Count; j++)
                    {
                        displaytext = String.Format("{0}{1}[612E2E]{2}[-]", displaytext, colortextlist[j], templist[j]);
                    }
                    displaytext = displaytext + colortextlist[colortextlist.Length - 1] + "[-]";

                    // Each stored effect is divided by 100 before filling the {0} to {5}
                    // placeholders, so 1500 shows as 15.
                    LabelFriends[i].text = String.Format(displaytext, data.FetterEffect[0] / 100, data.FetterEffect[1] / 100, data.FetterEffect[2] / 100, data.FetterEffect[3] / 100, data.FetterEffect[4] / 100, data.FetterEffect[5] / 100);
                    List<int> herolist = new List<int>();
                    herolist.AddRange(data.FetterHeroGroup);
                    HeroFriendList[i].GetComponent<HeroUi_Heroicon>().SetUp(herolist);
                    LabelFriendsTitle[i].text = String.Format( data.name);
                }
                else if (curFetterLevel == 0)
                {
                    //所有未生效的羁绊 
                    string[] colortextlist = data.FetterTip.Split(new string[] { "{0}%" }, System.StringSplitOptions.RemoveEmptyEntries);
                    // An inactive bond shows only the tip text before the first "{0}%" marker,
                    // followed by the first effect value.
                    LabelFriends[i].text = String.Format("[612E2E]" + colortextlist[0] + "{0}%[-][817775]", data.FetterEffect[0] / 100);
                    List<int> herolist = new List<int>();
                    herolist.AddRange(data.FetterHeroGroup);
                    HeroFriendList[i].GetComponent<HeroUi_Heroicon>().SetUp(herolist);
                    LabelFriendsTitle[i].text = String.Format("[612E2E]" + data.name);
                }
                else if (curFetterLevel == 5)
                {
                    // The tip is split at "{0}%" and at the marker for the current level, for
                    // example "{5}%". The first two pieces are coloured around the base and
                    // current values.
                    string[] colortextlist = data.FetterTip.Split(new string[] { "{0}%", "{" + curFetterLevel + "}%" }, System.StringSplitOptions.RemoveEmptyEntries);
                    LabelFriends[i].text = String.Format("[612E2E]" + colortextlist[0] + "[-][817775]{0}%" + colortextlist[1] + "[-][612E2E]{" + curFetterLevel + "}%[-]",
                        data.FetterEffect[0] / 100,
                        data.FetterEffect[1] / 100,
                        data.FetterEffect[2] / 100,
                        data.FetterEffect[3] / 100,
                        data.FetterEffect[4] / 100,
                        data.FetterEffect[5] / 100);
                    List<int> herolist = new List<int>();
                    herolist.AddRange(data.FetterHeroGroup);
                    HeroFriendList[i].GetComponent<HeroUi_Heroicon>().SetUp(herolist);
                    LabelFriendsTitle[i].text = String.Format("[612E2E]" + data.name);
                }
                else
                {
                    //不定有未生效的羁绊 
                    string[] colortextlist = data.FetterTip.Split(new string[] { "{0}%", "{" + curFetterLevel + "}%" }, System.StringSplitOptions.RemoveEmptyEntries);
                    // Other levels split at "{0}%" and "{n}%" as well, where n is the current
                    // level, and need a third piece after the current value. For level 3 the
                    // markers are "{0}%" and "{3}%".
                    LabelFriends[i].text = String.Format("[612E2E]" + colortextlist[0] + "[-][817775]{0}%" + colortextlist[1] + "[-][612E2E]{" + curFetterLevel + "}%[-][817775]" + colortextlist[2] + "[-]",
                        data.FetterEffect[0] / 100,
                        data.FetterEffect[1] / 100,
                        data.FetterEffect[2] / 100,
                        data.FetterEffect[3] / 100,
                        data.FetterEffect[4] / 100,
                        data.FetterEffect[5] / 100);
                    List<int> herolist = new List<int>();
                    herolist.AddRange(data.FetterHeroGroup);
                    HeroFriendList[i].GetComponent<HeroUi_Heroicon>().SetUp(herolist);
                    LabelFriendsTitle[i].text = String.Format("[612E2E]" + data.name);
                }
            }
            else
            {
                // Formatting an empty string yields an empty label.
                LabelFriends[i].text = String.Format(string.Empty);     //羁绊描述
                HeroFriendList[i].SetActive(false);                     //头像
                LabelFriendsTitle[i].text = String.Format(string.Empty);//羁绊名
            }
        }
        // Repositions the table after all slots are written, so the lines stack by their new
        // heights.
        FriendTable.Reposition();
    }
    #endregion
    #endregion Private-Methods
}
