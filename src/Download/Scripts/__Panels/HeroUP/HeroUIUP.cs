/*
 * Drives the hero upgrade screen. It covers enchanting the active hero with a material item and
 * gold, levelling it up with experience-book items, resetting its enchantment, and a card flow
 * where other heroes are fed as enchant experience. The setup methods SetupStageNew and
 * SetupHeroUpgrade read the active hero from HeroInven and the data tables, fill the labels, and
 * cache values such as b_IsLackGold, b_IsLackMaterial, _materialID and expCount. The click
 * handlers check those cached values before sending packets through ClientSocket or _state.
 * Replies arrive through the packet handlers registered in Start, which update the hero and
 * rebuild the panel. Message boxes call back into this object by method name as a string, so names
 * like "BuyGold", "SetupStageNew", "ChangeContinueUp" and "SendOnekeyLevelUp" must match the
 * methods exactly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Singleton MonoBehaviour: Awake keeps the first instance, and other scripts reach it through
/// Instance.
/// </summary>
public class HeroUIUP : MonoBehaviour
{
    /// <summary>
    /// Size of the slot-title array built in UpdateHeroSlotTitle, and the upper bound on its member
    /// index.
    /// </summary>
    private const int MaxHeroSlot = 2;

    /// <summary>
    /// Assigned in Awake to the first instance only; a later duplicate destroys its own GameObject
    /// instead of replacing it.
    /// </summary>
    public static HeroUIUP Instance;

    /// <summary>
    /// Filled by index from the 19-key list in Localization, so label i gets key i; the array must
    /// not have more entries than that list.
    /// </summary>
    public UILabel[] _staticLabels;

    public HeroUIStateUP _state;

    /// <summary>
    /// Gold price of feeding the selected cards, computed in RefreshUpInfo and compared to the
    /// player's gold in OnClickHeroUPBegin.
    /// </summary>
    public int _priceNum = 0;
    int _stageNum = 0;
    /// <summary>
    /// Number of enchant levels gained, shared scratch state: CalculateLevelPlus and
    /// GetCurHeroEnchantLevel compute it, the setup methods set it to 1 for a one-level preview,
    /// and the gap-label code resets it to 0 after use.
    /// </summary>
    int i_LevelPlus = 0;

    public UILabel _successRate;

    public UILabel _price;

    public UILabel ConsumeGemLabel;
    public UILabel GemConfirmBtnLabel;

    public UILabel ConfirmBtnLabel;

    public UILabel maxinfo;


    public HeroUISlotHero[] _heroCardObjs;
    /// <summary>
    /// Last roster card picked in OnClickSlot or OnOneKeyHeroUP; OnClickHeroUPBegin dereferences
    /// it, so it must be set before that button is pressed.
    /// </summary>
    private HeroUISlotHero _materialCard;

    public UIButton _buttonHeroUP;
    public UIButton _buttonHeroUP2;

    public UISprite _successExpSprite;
    public UILabel _successRate2;
    public UILabel _price2;
    public UISprite _successExpSprite2;

    public GameObject _heroSlotTitlePrefab = null;
    public GameObject[] _heroSlotTitlePositions = null;

    /// <summary>
    /// Created lazily on the first UpdateHeroSlotTitle call with a positive id and level; entries
    /// stay null where a position object is missing.
    /// </summary>
    private HeroBG_Slot[] _heroSlotTitles = null;

    public UILabel SecondConsumeGemLabel;
    public UILabel SecondGemConfirmBtnLabel;
    public UILabel SecondConfirmBtnLabel;

    public UILabel _enchantPointGet;
    public UILabel[] _statusBefore = null;
    public UILabel[] _statusCurrent = null;
    public UILabel[] _statusGap = null;

    /// <summary>
    /// Enchant level captured when a setup method runs, shown as the "before" value and used to
    /// look up the upgrade-table row.
    /// </summary>
    private int _beforeEnchant = 0;
    private Dictionary<int, HeroUISlotHero> materialCardsmap = new Dictionary<int, HeroUISlotHero>();
    private UITweener _eventDelegate = null;
    /// <summary>
    /// Slot 1 is destroyed and cleared in OnTweenFinishedHandler2.
    /// </summary>
    private GameObject[] _heroObjModels = new GameObject[2];
    /// <summary>
    /// Parallel to arrayItemList: entry i is the refund count for item i in the reset preview.
    /// </summary>
    private List<int> arrayCountItemList = new List<int>();
    private List<ItemTableData> arrayItemList = new List<ItemTableData>();
    
    
    public UISprite _spriteEventEnchantUp;
    public UILabel _lblEventEnchantUp;

    public UILabel Label_auto;

    public UILabel LabelGoldCount;
    public UILabel LabelEnchantMaterialCount;
    public UILabel LabelEnchantTitle;
    public UILabel LabelCheckBut;
    public UISprite SpriteMaterial;
    public UISprite SpriteMaterialInner;

    float _eventEnchantUpRate = 0;
    /// <summary>
    /// Written by CalculateLevelPlus and RefreshExpInfo, with the last writer winning;
    /// OnOneKeyHeroUP reads it through IsFullSuccessRate to decide whether to warn about overflow.
    /// </summary>
    bool b_isFullSuccessRate = false;
    /// <summary>
    /// Jewels needed for the currently selected feed cards alone, summed in RefreshUpInfo.
    /// </summary>
    int m_EnchantUseGemCount = 0;
    /// <summary>
    /// Enchant jewels plus any jewels spent to cover missing gold; OnClickHeroUPBegin raises it,
    /// and SwitchStageOnItemUp checks it.
    /// </summary>
    int m_AllUseGemCount = 0;

    /// <summary>
    /// Records whether the last OnClickHeroUPBegin needed gold converted to jewels.
    /// </summary>
    bool b_IsUseGem = false;

    /// <summary>
    /// Cached by SetupStageNew and checked by OnClickEnchantBtn, so they reflect gold and material
    /// at the last setup rather than at the click.
    /// </summary>
    bool b_IsLackGold = false;
    bool b_IsLackMaterial = false;
    

    public GameObject compoundItemUp;
    public UIViewport checkCamerSource;
    public UILabel checkTitleLabel;
    public PictureBoolUISlotCompond[] SlotsCompondUp;

    #region 强 倔 재료셍貢珂
    [Header("Upgrade")]
    public UILabel[] StaticLbl_Upgrade = null;
    public UILabel[] StaticLbl_BeforeUpgrade = null;
    public UILabel[] StaticLbl_AfterUpgrade = null;

    public UILabel[] Lbl_BeforeUpgrade = null;
    public UILabel[] Lbl_AfterUpgrade = null;

    public UILabel StaticLbl_Info = null;

    public UILabel StaticLbl_MaterialTitle = null;
    public UILabel StaticLbl_Material = null;
    public UILabel StaticLbl_Gold = null;
    public UILabel Lbl_MaterialCount = null;
    public UILabel Lbl_GoldCount = null;

    public UILabel BtnLbl_Back = null;
    public UILabel BtnLbl_Upgrade = null;
    public UILabel BtnLbl_UpgradeOnekey = null;
    public UILabel BtnLbl_Reset = null;
    public UILabel BtnLbl_Upcheck = null;

    public UILabel Lbl_ToolTip = null;

    public UILabel StaticLbl_BeforeTitle = null;
    public UILabel StaticLbl_AfterTitle = null;

    public UILabel StaticLbl_ResourceTitle = null;

    public UISprite Sprite_Material = null;

    public GameObject Obj_Resource = null;
    public PictureBoolUISlotCompond[] Slot_Resource = null;

    /// <summary>
    /// Item table id of the level-up book, read from a GlobalTable note in SetupHeroUpgrade and
    /// used for inventory counts afterwards.
    /// </summary>
    private int _materialID = 0;

    private AccountLevelTableData _accountLevelData = null;
    private LevelTableData _levelData = null;
    /// <summary>
    /// Books needed to reach the next level, computed in SetupHeroUpgrade (minimum 1) and checked
    /// by IsMaterialEnough.
    /// </summary>
    private int expCount = 0;
    #endregion

    #region m_cURLevelPanel
    private int consumeItem = 0;
    public UISprite _curProgress;
    public UILabel _curItemNumLabel;
    public UISprite _spriteHeroFrame;
    private ItemTableData itemdata = null;
    /// <summary>
    /// True from sending a level-up request until a reply with code 0, 1 or 2 clears it; while
    /// true, both level-up buttons do nothing. Reply codes other than those three do not clear it.
    /// </summary>
    public bool _isLevelupUpdata = false;

    public GameObject afterup;
    #endregion

    /// <summary>
    /// Set when the player confirms the overflow prompt, so OnOneKeyHeroUP keeps placing cards past
    /// a full bar; cleared when that method finishes.
    /// </summary>
    private bool b_IsContinueUp = false;
    #region EXP필팡콘
    ExpUpGradeTableData expUpGradeTableUp = null;
    string expUpGradeTableUpText = null;
    float resetRate;
    #endregion

    /// <summary>
    /// Shared toggle for CheckUpItems and OnClickShowSource; each method acts on the current value
    /// and then flips it.
    /// </summary>
    public bool checkState = false;

    void Awake()
    {
        // A second instance removes itself and returns before Instance is overwritten.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
    }

    public bool IsFullSuccessRate
    {
        get { return b_isFullSuccessRate; }
    }

    void Start()
    {
        // Localization has to run before any confirm-button text is copied, because it fills the
        // source labels from the language table.
        Localization();
        _spriteEventEnchantUp.gameObject.SetActive(false);
        SetLabel_AutoMessage();
        // The reset reply handler must be registered before StartResertHero can be answered; the
        // level-up handler below works the same way for Send_C2S_HeroLevelup.
        PacketManager.Instance.AddPacket(PacketType.Hero_Reset, Recv_S2C_Hero_Resert);
        LabelCheckBut.text = InGameMessageTable.GetPropertyFromLanguage("Hero_Up_GainDes");
        PacketManager.Instance.AddPacket(PacketType.Hero_Levelup, Recv_S2C_HeroLevelup);
        maxinfo.text = InGameMessageTable.GetPropertyFromLanguage("limitLevel");
    }

    public void SetLabel_AutoMessage()
    {
        Label_auto.text = InGameMessageTable.GetPropertyFromLanguage("HeroIntensifyTip");
    }

    void Localization()
    {
        string[] _text = new string[]
                {
                    "Text_HeroUI_UP4_Success",
                    "IntensityType",
                    "EnchantTip",
                    "WantBack",
                    "Enchant",
                    "Text_HeroUI_UP4_BackTitleBeforeUP",
                    "Text_HeroUI_UP4_BackTitleAfterUP",
                    "Attack",
                    "Defense",
                    "Enchant",
                    "HP",
                    "Attack",
                    "Defense",
                    "Enchant",
                    "HP",
                    "Text_PetUI_UP2_Price",
                    "StrengthenReset",
                    "HeroAwaken_LvNow",
                    "HeroAwaken_Num",
                };

        // Key i goes to label i; a null label only logs its index, and the remaining labels are
        // still filled.
        for (int i = 0; i < _staticLabels.Length; ++i)
        {
            if (_staticLabels[i] != null && _text[i] != null)
            {
                _staticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(_text[i]);
            }
            else
            {
                Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
            }
        }
        // Copies whatever text the plain confirm buttons hold at this point onto the gem-confirm
        // buttons, so each pair reads the same.
        if (SecondGemConfirmBtnLabel != null)
        {
            SecondGemConfirmBtnLabel.text = SecondConfirmBtnLabel.text;
        }
        if (GemConfirmBtnLabel != null)
        {
            GemConfirmBtnLabel.text = ConfirmBtnLabel.text;
        }
    }

    /// <summary>
    /// Builds the enchant preview for one level up: the material icon and count, the gold line (red
    /// when short), before/after stats with gaps, and the enchant-point progress bar. It also
    /// caches the shortage flags that OnClickEnchantBtn checks.
    /// </summary>
    public void SetupStageNew()
    {
        _beforeEnchant = HeroInven.Instance.ActiveHero.enchant;
        // The preview always shows one level; HeroStatusAfterEnchant receives this value as the
        // level increase.
        i_LevelPlus = 1;

        HeroSkillUpgradeUI.Instance.Hide();

        ExpUpGradeTableData _expUpGradeTable;
        _expUpGradeTable = ExpUpGradeTable.GetPropertyFromLevel(_beforeEnchant);

        // The enchant material comes from the hero's own table row, so each hero can need a
        // different item.
        int _itemTableId = HeroTable.GetProperty(HeroInven.Instance.ActiveHero.tableData.ID).EnhanceNeedItem;
        // If the table has no row for the current enchant level, the material and gold labels and
        // both shortage flags keep their values from the previous call.
        if (_expUpGradeTable != null)
        {
            itemdata = ItemTable.GetProperty(_itemTableId);

            int _itemWantNum = ItemInven.Instance.GetItemCountByTableID(_itemTableId);
            if (itemdata != null)
            {
                LabelEnchantTitle.text = itemdata.name;
                // Atlas 0 and 1 choose between the two item atlases; any other value leaves the
                // sprite on its previous atlas.
                if (itemdata.Atlas == 0)
                {
                    SpriteMaterial.atlas = LinkObjects.Instance.ItemAtlas;
                }
                else if (itemdata.Atlas == 1)
                {
                    SpriteMaterial.atlas = LinkObjects.Instance.ItemAtlasPlus;
                }

                SpriteMaterial.spriteName = itemdata.IconID;
                // OptionPoint[0] is read here as a hero table id for the frame icon; the frame is
                // cleared when it is not positive or names no hero.
                if (itemdata.OptionPoint[0] > 0 && HeroTable.GetProperty(itemdata.OptionPoint[0]) != null)
                {
                    _spriteHeroFrame.spriteName = HeroTable.GetProperty(itemdata.OptionPoint[0]).IconID;
                }
                else
                {
                    _spriteHeroFrame.spriteName = string.Empty;
                }
            }

            // Cached for OnClickEnchantBtn; the enchant needs at least one material item and at
            // least NeedGold gold.
            b_IsLackGold = UserInfo.Instance.UserInfoData.gold < _expUpGradeTable.NeedGold;
            b_IsLackMaterial = _itemWantNum < 1;

            LabelEnchantMaterialCount.text = string.Format("{0}", _itemWantNum);

            // The arguments are reordered by the format string. With gold 500 and NeedGold 800 it
            // gives "800/[FF0000]500": required amount first, then owned gold, tinted red when
            // short.
            LabelGoldCount.text = string.Format("{1}/{2}{0}", UserInfo.Instance.UserInfoData.gold, _expUpGradeTable.NeedGold,
                b_IsLackGold ? "[FF0000]" : string.Empty);
        }

        HeroUIConst.HeroStatus _beforeStatus = HeroUIDataManager.Instance.HeroStatus(HeroInven.Instance.ActiveHero);
        HeroUIConst.HeroStatus _afterStatus = HeroUIDataManager.Instance.HeroStatusAfterEnchant(HeroInven.Instance.ActiveHero, i_LevelPlus);

        HeroUIModelManager.Instance.SwitchCharAreaEffect(HeroUIConst.ModelType.Hero, true);

        if (_statusCurrent != null && _statusBefore != null && _statusGap != null && _beforeStatus != null && _afterStatus != null)
        {
            _statusBefore[0].text = "+" + _beforeEnchant;
            _statusBefore[1].text = ((int)_beforeStatus.attack).ToString();
            _statusBefore[2].text = ((int)_beforeStatus.defense).ToString();
            _statusBefore[3].text = ((int)_beforeStatus.hp).ToString();

            _statusCurrent[0].text = "+" + (_beforeEnchant + i_LevelPlus);
            _statusCurrent[1].text = ((int)_afterStatus.attack).ToString();
            _statusCurrent[2].text = ((int)_afterStatus.defense).ToString();
            _statusCurrent[3].text = ((int)_afterStatus.hp).ToString();

            // Gap entries are the level increase, then attack, defense and hp differences, each
            // truncated to an int.
            int[] _gapVar = new int[] { i_LevelPlus, (int)(_afterStatus.attack - _beforeStatus.attack), (int)(_afterStatus.defense - _beforeStatus.defense), (int)(_afterStatus.hp - _beforeStatus.hp) };
            // Cleared right after use so later readers of i_LevelPlus start from zero until it is
            // recalculated.
            i_LevelPlus = 0;
            // The largest gap sets the field width. For gaps {1, 35, 12, 240}, the max of 240
            // selects "{0,3:N0}", so 1 becomes "(+  1)" and 35 becomes "(+ 35)". A max of 0 or
            // less falls to the last branch.
            int _max = _gapVar.Max();
            if (0 < _max && _max < 10)
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    _statusGap[i].text = string.Format("(+{0})", _gapVar[i]);
                }
            }
            else if (10 <= _max && _max < 100)
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    _statusGap[i].text = string.Format("(+{0,2:N0})", _gapVar[i]);
                }
            }
            else if (100 <= _max && _max < 1000)
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    _statusGap[i].text = string.Format("(+{0,3:N0})", _gapVar[i]);
                }
            }
            else if (1000 <= _max && _max < 10000)
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    _statusGap[i].text = string.Format("(+{0,4:N0})", _gapVar[i]);
                }
            }
            else
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    _statusGap[i].text = string.Format("(+{0,4:N0})", _gapVar[i]);
                }
            }
        }


        // Progress is the stored enchant points over NeedItemNum; for example 3 of 10 gives fill
        // 0.3 and the label "3/10".
        int _curItemNum = HeroInven.Instance.ActiveHero.enchantPoint;
        if (_expUpGradeTable != null)
        {
            _curProgress.fillAmount = (float)_curItemNum / _expUpGradeTable.NeedItemNum;
            _curItemNumLabel.text = string.Format("{0}/{1}", _curItemNum, _expUpGradeTable.NeedItemNum);
        }

    }

    #region m_cURLevelPanel function

    
    /// <summary>
    /// Builds the level-up panel: localized labels, the book icon and count, the level cap, and
    /// before/after stats. temp shifts the level used for table lookups and display; the reply
    /// handler calls it with no argument.
    /// </summary>
    public void SetupHeroUpgrade(int temp = 0)  // m_cURLevelPanel
    {
        base.gameObject.SetActive(true);
        HeroSkillUpgradeUI.Instance.Hide();
        // Activates the sixth stage object of HeroUIStateUP alongside this panel.
        HeroUIStateUP.Instance._stages[5].SetActive(true);

        #region static Label setting
        string[] _statusString = new string[]
        {
            "Level",
            "Attack",
            "Defense",
            "HP",

            "Level",
            "Attack",
            "Defense",
            "HP",
        };
        // Labels are filled by index from the 8-key list above, so StaticLbl_Upgrade must not have
        // more entries than that.
        for (int i = 0; i < StaticLbl_Upgrade.Length; ++i)
        {
            StaticLbl_Upgrade[i].text = InGameMessageTable.GetPropertyFromLanguage(_statusString[i]);
        }

        StaticLbl_Info.text = InGameMessageTable.GetPropertyFromLanguage("LevelUpTitle");

        StaticLbl_Gold.text = InGameMessageTable.GetPropertyFromLanguage("ItemType_Gold");

        BtnLbl_Back.text = InGameMessageTable.GetPropertyFromLanguage("WantBack");

        BtnLbl_Upgrade.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Upgrade");
        BtnLbl_UpgradeOnekey.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Upgrade_Onekey");
        BtnLbl_Upcheck.text = InGameMessageTable.GetPropertyFromLanguage("Hero_Up_GainDes");

        Lbl_ToolTip.text = InGameMessageTable.GetPropertyFromLanguage("HeroLevelUpTip");

        StaticLbl_BeforeTitle.text = InGameMessageTable.GetPropertyFromLanguage("BeforeLevelupTitle");
        StaticLbl_AfterTitle.text = InGameMessageTable.GetPropertyFromLanguage("AfterLevelupTitle");
        StaticLbl_MaterialTitle.text = InGameMessageTable.GetPropertyFromLanguage("LevelUpMaterial");
        #endregion

        _beforeEnchant = HeroInven.Instance.ActiveHero.enchant;
        int _curLevel = HeroInven.Instance.ActiveHero.level + temp;
        i_LevelPlus = 1;

        LevelTableData _curLevelTable = LevelTable.GetPropertyFromLevel(_curLevel);

        // The book item is configured by a GlobalTable note rather than taken from the hero's row,
        // unlike the enchant material.
        _materialID = GlobalTable.GetNote("HeroLevel_ExpBook");

        itemdata = ItemTable.GetProperty(_materialID);
        _levelData = LevelTable.GetPropertyFromLevel(_curLevel);
        if (itemdata != null)
        {
            if (itemdata.Atlas == 0)
            {
                Sprite_Material.atlas = LinkObjects.Instance.ItemAtlas;
            }
            else if (itemdata.Atlas == 1)
            {
                Sprite_Material.atlas = LinkObjects.Instance.ItemAtlasPlus;
            }
            Sprite_Material.spriteName = itemdata.IconID;
        }

        LevelTableData _curPlusLevelTable = LevelTable.GetPropertyFromLevel(_curLevel + 1);

        if (_curLevelTable != null && _curPlusLevelTable != null && itemdata != null)
        {
            // Books needed = ceil((next level's LevelUpEXP_1 − current exp) / exp per book, where
            // exp per book is OptionPoint[0]). For example, 1000 required, 250 held and 200 per
            // book gives ceil(3.75) = 4.
            expCount = Mathf.CeilToInt((_curPlusLevelTable.LevelUpEXP_1 - HeroInven.Instance.ActiveHero.exp) / (float)itemdata.OptionPoint[0]);
            // When the hero already holds enough exp the result is 0 or negative; it is clamped to
            // 1, so IsMaterialEnough always requires at least one book.
            expCount = expCount > 0 ? expCount : 1;
            if (itemdata != null)
            {
                StaticLbl_Material.text = itemdata.name;
                // The count is wrapped in a red colour tag, closed by "[-]", when the player owns
                // fewer books than expCount.
                Lbl_MaterialCount.text = ItemInven.Instance.GetItemCountByTableID(_materialID) >= expCount ? string.Format("{0}/{1}", ItemInven.Instance.GetItemCountByTableID(_materialID), expCount) : string.Format("[FF0000]{0}/{1}[-]", ItemInven.Instance.GetItemCountByTableID(_materialID), expCount);
            }
        }

        #region Stat labels
        HeroUIConst.HeroStatus _beforeStatus = HeroUIDataManager.Instance.HeroStatus(HeroInven.Instance.ActiveHero);
        HeroUIConst.HeroStatus _afterStatus = HeroUIDataManager.Instance.HeroStatusAfterLv(HeroInven.Instance.ActiveHero);
        #endregion

        HeroUIModelManager.Instance.SwitchCharAreaEffect(HeroUIConst.ModelType.Hero, true);

        if (_statusCurrent != null && _statusBefore != null && _statusGap != null && _beforeStatus != null && _afterStatus != null)
        {
            HeroInfo heroElem = HeroInven.Instance.ActiveHero;
            // Level cap = the grade-specific base note + enchant × the intensify ratio note / 100,
            // in integer math. For example, base 60, enchant 5 and ratio 200 give 60 + 1000/100 =
            // 70. IsMaxLevel uses the same formula, so the two must change together.
            int _lvCap = GlobalTable.GetNote("HeroLevel_Star" + heroElem.tableData.Grade.ToString() + "Ratio") + (heroElem.enchant * GlobalTable.GetNote("HeroLevel_IntensifyRatio") / 100);

            Lbl_BeforeUpgrade[0].text = _curLevel + "/" + _lvCap;
            Lbl_BeforeUpgrade[1].text = ((int)_beforeStatus.attack).ToString();
            Lbl_BeforeUpgrade[2].text = ((int)_beforeStatus.defense).ToString();
            Lbl_BeforeUpgrade[3].text = ((int)_beforeStatus.hp).ToString();

            // At exactly the cap, the after-upgrade block is hidden and the max-level notice is
            // shown instead.
            if (_curLevel == _lvCap)
            {
                //--obtain Max
                afterup.SetActive(false);

                maxinfo.gameObject.SetActive(true);
            }
            else
            {
                afterup.SetActive(true);
                maxinfo.gameObject.SetActive(false);
                StaticLbl_AfterUpgrade[0].text = _curLevel + 1 + "/" + _lvCap;
                StaticLbl_AfterUpgrade[1].text = ((int)_afterStatus.attack).ToString();
                StaticLbl_AfterUpgrade[2].text = ((int)_afterStatus.defense).ToString();
                StaticLbl_AfterUpgrade[3].text = ((int)_afterStatus.hp).ToString();
            }

            // Same width logic as in SetupStageNew, written into Lbl_AfterUpgrade; i_LevelPlus is
            // still 1 here, so the level gap reads +1.
            int[] _gapVar = new int[] { i_LevelPlus, (int)(_afterStatus.attack - _beforeStatus.attack), (int)(_afterStatus.defense - _beforeStatus.defense), (int)(_afterStatus.hp - _beforeStatus.hp) };
            i_LevelPlus = 0;
            int _max = _gapVar.Max();
            if (0 < _max && _max < 10)
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    Lbl_AfterUpgrade[i].text = string.Format("(+{0})", _gapVar[i]);
                }
            }
            else if (10 <= _max && _max < 100)
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    Lbl_AfterUpgrade[i].text = string.Format("(+{0,2:N0})", _gapVar[i]);
                }
            }
            else if (100 <= _max && _max < 1000)
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    Lbl_AfterUpgrade[i].text = string.Format("(+{0,3:N0})", _gapVar[i]);
                }
            }
            else if (1000 <= _max && _max < 10000)
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    Lbl_AfterUpgrade[i].text = string.Format("(+{0,4:N0})", _gapVar[i]);
                }
            }
            else
            {
                for (int i = 0; i < _gapVar.Length; ++i)
                {
                    Lbl_AfterUpgrade[i].text = string.Format("(+{0,4:N0})", _gapVar[i]);
                }
            }
        }
        if (TutorialUI.Instance && TutorialUI.Instance.IsTutorial())
            TutorialUI.Instance.Play(TutorialUI.StartUIEnum.kStateInfo, gameObject);
    }
    /// <summary>
    /// With checkState false, CheckUpItems takes its closing branch (hides the source panel and
    /// restores the button text) and then flips checkState to true, so the next line sets it back
    /// to false.
    /// </summary>
    public void Hide()
    {
        checkState = false;
        CheckUpItems();
        checkState = false;
        gameObject.SetActive(false);
    }
    #endregion
    /// <summary>
    /// stageNum is only logged; the method always rebuilds the enchant preview.
    /// </summary>
    public void SetupStage(short stageNum)
    {
        SetupStageNew();
        Debug.LogError("stage num " + stageNum);
    }

    

    /// <summary>
    /// With a positive id and level, the method builds the title badges on first use and fills slot
    /// member; otherwise it empties that slot.
    /// </summary>
    void UpdateHeroSlotTitle(int id, int level, int member)
    {
        if (0 < id && 0 < level)
        {
            if (_heroSlotTitles == null)
            {
                if (_heroSlotTitlePrefab != null && _heroSlotTitlePositions != null)
                {
                    GameObject _tmpPrefabObj = null;

                    // The array is allocated even when some positions are null; those entries stay
                    // null and are skipped by the member checks.
                    _heroSlotTitles = new HeroBG_Slot[MaxHeroSlot];

                    for (int i = 0; i < MaxHeroSlot; ++i)
                    {
                        if (_heroSlotTitlePositions[i] != null)
                        {
                            _tmpPrefabObj = NGUITools.AddChild(_heroSlotTitlePositions[i], _heroSlotTitlePrefab);

                            if (_tmpPrefabObj != null)
                            {
                                _heroSlotTitles[i] = _tmpPrefabObj.GetComponent<HeroBG_Slot>();
                            }
                        }
                    }
                }
                else
                {
                    // Without a prefab or position list, no badges are created and the update is
                    // dropped.
                    return;
                }
            }

            if (_heroSlotTitles[member] != null && (0 <= member && member < MaxHeroSlot))
            {
                _heroSlotTitles[member].SetHeroSlot(id, level);
            }
        }
        else
        {
            if (_heroSlotTitles[member] != null && (0 <= member && member < MaxHeroSlot))
            {
                _heroSlotTitles[member].EmptyHeroSlot();
            }
        }
    }

    /// <summary>
    /// Toggles a roster card as feed material. Slot 0 of _heroCardObjs holds the target hero, and
    /// slots from 1 up take feed cards.
    /// </summary>
    public void OnClickSlot(HeroUISlotHero selectCard)
    {
        if (_heroCardObjs != null && selectCard != null)
        {
            // A card not yet selected goes into the first empty feed slot.
            if (selectCard.CardState != HeroUIConst.StateTypeCard.kSelectClickEnable)
            {
                bool _setupFin = true;
                for (int i = 1; i < _heroCardObjs.Length; ++i)
                {
                    if (_heroCardObjs[i].CardState == HeroUIConst.StateTypeCard.kNoTeamCard)
                    {
                        _heroCardObjs[i].Setup(selectCard._heroData);
                        _heroCardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kNormal);
                        // The cancel callback empties the slot, deselects the roster card and
                        // refreshes costs. Because the loop breaks right after this assignment, i
                        // still holds this slot's index when the callback runs.
                        _heroCardObjs[i].CancelCardCallBack =
                            () =>
                            {
                                _heroCardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);
                                selectCard.ChangeState(HeroUIConst.StateTypeCard.kNormal);
                                RefreshUpInfo();
                            };

                        _setupFin = false;
                        break;
                    }
                }

                // When every feed slot is occupied, the click is ignored and the card stays
                // unselected.
                if (_setupFin)
                {
                    return;
                }
            }
            else
            {
                // An already selected card is removed by matching uid against the feed slots. If
                // no slot matches, control falls through and the card is marked selected again.
                for (int i = 1; i < _heroCardObjs.Length; ++i)
                {
                    if (_heroCardObjs[i]._heroData.uid == selectCard._heroData.uid)
                    {
                        _heroCardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);

                        selectCard.ChangeState(HeroUIConst.StateTypeCard.kNormal);

                        RefreshUpInfo();
                        return;
                    }
                }
            }

            selectCard.ChangeState(HeroUIConst.StateTypeCard.kSelectClickEnable);
            _materialCard = selectCard;

            RefreshUpInfo();
        }
    }

    /// <summary>
    /// Recomputes the upgrade button state, gold price, jewel cost and exp preview from the filled
    /// feed slots. The button is enabled only when at least one slot is in the normal state.
    /// </summary>
    private void RefreshUpInfo()
    {
        _buttonHeroUP.isEnabled = false;

        _priceNum = 0;
        m_EnchantUseGemCount = 0;
        m_AllUseGemCount = 0;

        // Costs are computed only when the target hero's grade is between 1 and the MaxGrade note;
        // otherwise the price and jewel counts stay at zero.
        if (0 < _heroCardObjs[0]._heroData.tableData.Grade && _heroCardObjs[0]._heroData.tableData.Grade <= Table<GlobalTableData>.GetProperty("MaxGrade").Note)
        {
            int _heroUpExp = 0, _totalGetGoldForHeroUp = 0;
            for (int i = 1; i < _heroCardObjs.Length; ++i)
            {
                if (_heroCardObjs[i].CardState == HeroUIConst.StateTypeCard.kNormal)
                {
                    // Exp from each fed hero = its HeroUpExp + ProvideExp from the upgrade row for
                    // that hero's enchant level.
                    _heroUpExp += _heroCardObjs[i]._heroData.tableData.HeroUpExp + Table<ExpUpGradeTableData>.DataList[_heroCardObjs[i]._heroData.enchant].ProvideExp;
                    // Gold is based on HeroUpExp alone, without the enchant-level bonus.
                    _totalGetGoldForHeroUp += _heroCardObjs[i]._heroData.tableData.HeroUpExp;
                    _buttonHeroUP.isEnabled = true;
                    // The jewel cost per fed card uses the upgrade row of the target hero's
                    // enchant level (slot 0), not the fed hero's.
                    m_EnchantUseGemCount += Table<ExpUpGradeTableData>.DataList[_heroCardObjs[0]._heroData.enchant].NeedJewel;
                }
            }

            // Price = ceil(summed HeroUpExp × UpGradeExpGold note / 10000). For example, 1200 ×
            // 2500 / 10000 = 300 gold.
            _priceNum = Mathf.CeilToInt((float)_totalGetGoldForHeroUp * (float)Table<GlobalTableData>.GetProperty("UpGradeExpGold").Note / 10000f);

            // CalculateLevelPlus sets i_LevelPlus and returns the exp left over after the levels
            // gained; RefreshExpInfo shows that leftover against the next level.
            int _Lvplus = CalculateLevelPlus(HeroInven.Instance.ActiveHero.enchantExp + _heroUpExp);
            RefreshExpInfo(HeroInven.Instance.ActiveHero.enchantExp + _heroUpExp, _Lvplus);
            // The price is shown tinted red when it is more than the player's gold.
            if (_priceNum <= UserInfo.Instance.UserInfoData.gold)
            {
                _price.text = _priceNum.ToString();
                _price2.text = _priceNum.ToString();
            }
            else
            {
                _price.text = string.Format("[f00000]" + _priceNum);
                _price2.text = string.Format("[f00000]" + _priceNum);
            }

            ConsumeGemLabel.text = m_EnchantUseGemCount.ToString();

            SecondConsumeGemLabel.text = ConsumeGemLabel.text;
        }
        // Resets the total to the enchant-only cost; OnClickHeroUPBegin adds the gold-conversion
        // jewels when gold is short.
        m_AllUseGemCount = m_EnchantUseGemCount;
    }


    /// <summary>
    /// Requires a chosen material card different from the active hero; checks are the enchant cap,
    /// then gold, then jewels.
    /// </summary>
    public void OnClickHeroUPBegin()
    {
        if (_state != null && HeroInven.Instance.ActiveHero != null && _materialCard._heroData != null && HeroInven.Instance.ActiveHero.uid != _materialCard._heroData.uid)
        {
            if (HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade <= HeroInven.Instance.ActiveHero.enchant)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("limitEnchant"));
            }
            else if (UserInfo.Instance != null && UserInfo.Instance.UserInfoData.gold < _priceNum)
            {
                // Missing gold is converted to jewels: (price − gold) × GoldDiamond_Proportion
                // note / 10000, rounded up. For example, price 1000, gold 400 and note 500 give
                // 600 × 500 / 10000 = 30 jewels.
                int _jewelNumByGoldNeed = Mathf.CeilToInt((_priceNum - UserInfo.Instance.UserInfoData.gold) * Table<GlobalTableData>.GetProperty("GoldDiamond_Proportion").Note / 10000f);
                m_AllUseGemCount = m_EnchantUseGemCount + _jewelNumByGoldNeed;

                SecondConsumeGemLabel.text = m_AllUseGemCount.ToString();
                _price2.text = string.Format("[FF0000]{0}", UserInfo.Instance.UserInfoData.gold);

                // Confirming this box calls SwitchStageOnItemUp, which checks jewels against the
                // combined total.
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("GoldNotEnough_JewelConsumeTip"), _jewelNumByGoldNeed), this.gameObject, "SwitchStageOnItemUp");
                b_IsUseGem = true;
            }
            else
            {
                // With enough gold, only the enchant jewels are checked; when short, the box
                // offers the jewel shop.
                if (UserInfo.Instance != null && UserInfo.Instance.UserInfoData.gem < m_EnchantUseGemCount)
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_RandomLv_NeedGem"), this.gameObject, "BuyGem");
                    return;
                }
                b_IsUseGem = false;
                _state.SwitchStage(1);
            }
        }
        else
        {
            Debug.Log("Can't begin to upgrade the hero.");
        }
    }

    /// <summary>
    /// Runs from the gold-shortage confirm; m_AllUseGemCount already includes the conversion jewels
    /// added in OnClickHeroUPBegin.
    /// </summary>
    public void SwitchStageOnItemUp()
    {
        if (UserInfo.Instance != null && UserInfo.Instance.UserInfoData.gem < m_AllUseGemCount)
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_RandomLv_NeedGem"), m_AllUseGemCount), this.gameObject, "BuyGem");
            return;
        }
        _state.SwitchStage(1);
    }

    public void BuyGold()
    {
        if (ShopUI.Instance != null)
        {
            ShopUI.Instance.OnClickTopGoldButton();
        }
    }

    public void BuyGem()
    {
        if (ShopUI.Instance != null)
        {
            ShopUI.Instance.OnClickTopJewelButton();
        }
    }

    public void OnClickHeroUPDoing()
    {
    }

    public void OnClickHeroCancle()
    {
        HeroUIModelManager.Instance.Hide();
        HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateUP);
    }

    /// <summary>
    /// While the hero is still below MaxUpgrade the player returns to the upgrade state; once
    /// capped, the info state opens instead.
    /// </summary>
    public void OnClickOK()
    {
        HeroUIModelManager.Instance.SwitchBackEffect(false);
        if (HeroInven.Instance != null && HeroInven.Instance.ActiveHero != null && HeroInven.Instance.ActiveHero.enchant < HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade)
        {
            OnClickHeroCancle();
        }
        else
        {
            HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateInfo);
        }
    }

    /// <summary>
    /// First step of a chained callback: plays the model animation, which calls
    /// OnTweenFinishedHandler2 when it ends.
    /// </summary>
    public void OnTweenFinishedHandler()
    {
        if (_eventDelegate != null)
        {
            Destroy(_eventDelegate);
        }
        EventDelegate ed = new EventDelegate(this, "OnTweenFinishedHandler2");
        HeroUIModelManager.Instance.PlayModelAnimation(0, ed);
    }

    public void OnTweenFinishedHandler2()
    {
        if (_eventDelegate != null)
        {
            Destroy(_eventDelegate);
        }

        // Removes the second model and the effect before showing the result, whatever the result
        // is.
        HeroUIModelManager.Instance.DestroyModel(_heroObjModels[1]);
        HeroUIModelManager.Instance.TurnOffEffect();
        _heroObjModels[1] = null;
        // The server result is read from _state.packetResult. Code 0 moves to stage 3 and updates
        // the fight ratio; otherwise the box calls StageBack on _state's GameObject, not on this
        // object.
        if (_state.packetResult.errorCode == 0)
        {
            //_state.packetResult.errorCode이 0이 아니면 서버 실패다.
            _state.SwitchStage(3);

            FightRatioUI.Instance.SetHeroEnchantFightRatio(HeroInven.Instance.ActiveHero);
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Text_HeroUI_UP5_BackTitle"), _state.gameObject, "StageBack");
        }
    }

    private void StageBack()
    {
        _state.SwitchStage(0);
    }

    /// <summary>
    /// Rebuilds the enchant preview after returning from the shop, so new gold and material counts
    /// replace the cached shortage flags.
    /// </summary>
    public void RecoveryFromStore()
    {
        TopInfoUI.Instance.Hide();
        SetupStageNew();
    }

    /// <summary>
    /// Empties every feed slot, refreshes the shared card list, then rebuilds the enchant preview.
    /// </summary>
    public void CancelAllSelect()
    {
        for (int i = 1; i < _heroCardObjs.Length; ++i)
        {
            if (_heroCardObjs[i] != null)
            {
                _heroCardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);
            }
        }

        if (HeroUIShare.Instance != null)
        {
            HeroUIShare.Instance.Setup();
        }
        SetupStage(0);
    }

    /// <summary>
    /// expEx is the leftover exp after the predicted levels. It is shown as a fraction of the
    /// NeedExp of the level after those gains, or as MAX once past MaxUpgrade.
    /// </summary>
    private void RefreshExpInfo(int exp, int expEx)
    {
        if (_heroCardObjs[0] == null)
        {
            return;
        }
        bool _isTheEnd = false;
        _heroCardObjs[0]._heroEnchant.text = String.Empty + (_heroCardObjs[0]._heroData.enchant + i_LevelPlus);
        // The level being filled is enchant + gained levels + 1; for example, enchant 8 with 2
        // gained fills level 11.
        int _newLV = _heroCardObjs[0]._heroData.enchant + i_LevelPlus + 1;
        if (_newLV > HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade)
        {
            _isTheEnd = true;
        }

        // Clamped to the last upgrade-table row, so a table of length 11 turns 11 into 10 for the
        // lookup.
        if (_newLV >= Table<ExpUpGradeTableData>.DataList.Length)
            _newLV = Table<ExpUpGradeTableData>.DataList.Length - 1;

        int _needExpForNLv = Table<ExpUpGradeTableData>.DataList[_newLV].NeedExp;
        // For example, a leftover of 150 against a NeedExp of 600 gives a fill of 0.25; the value
        // is capped at 1 below.
        float need2newLvExp = (float)expEx / (float)_needExpForNLv;

        _heroCardObjs[0]._heroEnchant.text = "+" + (_heroCardObjs[0]._heroData.enchant + i_LevelPlus);
        _successExpSprite.fillAmount = need2newLvExp >= 1 ? 1 : need2newLvExp;

        if (_isTheEnd)
        {
            _successExpSprite.fillAmount = 1f;
            _successRate.text = "MAX";
            // Overrides the flag CalculateLevelPlus just set, so past the cap the bar always
            // counts as full.
            b_isFullSuccessRate = true;
        }
        else
        {
            _successExpSprite.fillAmount = need2newLvExp >= 1 ? 1 : need2newLvExp;
            _successRate.text = expEx.ToString() + "/" + _needExpForNLv.ToString();
            b_isFullSuccessRate = false;
        }

        // The second panel mirrors the first panel's text and fill.
        _successRate2.text = _successRate.text;
        _successExpSprite2.fillAmount = _successExpSprite.fillAmount;
    }

    /// <summary>
    /// Predicts the enchant level the hero reaches by feeding the filled slots. It uses the same
    /// exp sum as RefreshUpInfo and the same level walk as CalculateLevelPlus, but without the cap
    /// clamp or flag. It overwrites i_LevelPlus.
    /// </summary>
    public int GetCurHeroEnchantLevel()
    {
        int _exp = HeroInven.Instance.ActiveHero.enchantExp;
        for (int i = 1; i < _heroCardObjs.Length; ++i)
        {
            if (_heroCardObjs[i].CardState == HeroUIConst.StateTypeCard.kNormal)
            {
                _exp += _heroCardObjs[i]._heroData.tableData.HeroUpExp + Table<ExpUpGradeTableData>.DataList[_heroCardObjs[i]._heroData.enchant].ProvideExp;
            }
        }
        i_LevelPlus = 0;
        ExpUpGradeTableData[] _expUpGradeTable = Table<ExpUpGradeTableData>.DataList;
        // The walk does not stop at the first level it cannot afford; later levels are still
        // checked against the remaining exp.
        for (int lv = _heroCardObjs[0]._heroData.enchant + 1; lv < HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade; ++lv)
        {
            if (lv < _expUpGradeTable.Length && _exp >= Table<ExpUpGradeTableData>.DataList[lv].NeedExp)
            {
                ++i_LevelPlus;
                _exp -= Table<ExpUpGradeTableData>.DataList[lv].NeedExp;
            }
        }

        return i_LevelPlus + HeroInven.Instance.ActiveHero.enchant;
    }

    /// <summary>
    /// Walks the levels after the target's enchant, subtracting each NeedExp that fits. For
    /// example, enchant 3, exp 500 and NeedExp 200, 250, 300 for levels 4 to 6 gain two levels and
    /// return 50. Sets i_LevelPlus and b_isFullSuccessRate as side effects.
    /// </summary>
    private int CalculateLevelPlus(int exp)
    {
        i_LevelPlus = 0;
        ExpUpGradeTableData[] _expUpGradeTable = Table<ExpUpGradeTableData>.DataList;

        for (int lv = _heroCardObjs[0]._heroData.enchant + 1; lv < HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade; ++lv)
        {
            if (lv < _expUpGradeTable.Length && exp >= Table<ExpUpGradeTableData>.DataList[lv].NeedExp)
            {
                ++i_LevelPlus;
                exp -= Table<ExpUpGradeTableData>.DataList[lv].NeedExp;
            }
        }

        // The flag is set when the predicted level is a multiple of 10, for example enchant 8 + 2
        // gained; it is also true at level 0 with nothing gained.
        if ((i_LevelPlus + HeroInven.Instance.ActiveHero.enchant) % 10 == 0)
        {
            b_isFullSuccessRate = true;
        }
        else
        {
            b_isFullSuccessRate = false;
        }
        // Caps the predicted level at MaxUpgrade by shrinking i_LevelPlus.
        if (i_LevelPlus + HeroInven.Instance.ActiveHero.enchant >= HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade)
        {
            i_LevelPlus = HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).MaxUpgrade - HeroInven.Instance.ActiveHero.enchant;
        }
        return exp;
    }


    /// <summary>
    /// Callback from the overflow prompt: marks the player's consent and reruns the auto-fill.
    /// </summary>
    public void ChangeContinueUp()
    {
        b_IsContinueUp = true;
        OnOneKeyHeroUP();
    }

    /// <summary>
    /// Auto-fills feed slots from the roster. Candidates are unselected heroes whose grade equals
    /// enchant / 10 + 1 (enchant 13 needs grade 2), whose MinMaxEvolution ends in a digit below 5
    /// or whose HeroType is 4, and whose HeroType is not 3.
    /// </summary>
    public void OnOneKeyHeroUP()
    {
        List<HeroUISlotHero> _tmpListHeroIcon = HeroUIShare.Instance.HeroUICardLists.FindAll
            (
                reh =>
                {
                    return
                        reh._heroData != null &&
                        HeroInven.Instance.ActiveHero.enchant / 10 + 1 == reh._heroData.tableData.Grade &&
                        reh.CardState != HeroUIConst.StateTypeCard.kSelectClickEnable &&
                        (reh._heroData.tableData.MinMaxEvolution % 10 < 5 || reh._heroData.tableData.HeroType == 4) &&
                        reh._heroData.tableData.HeroType != 3;

                }
            );
        _tmpListHeroIcon.Sort
            (
                (x, y) =>
                {
                    return x._heroData.tableData.Grade - y._heroData.tableData.Grade;
                }
            );

        for (int i = 0; i < _tmpListHeroIcon.Count; ++i)
        {
            if (_heroCardObjs != null && _tmpListHeroIcon[i] != null && _tmpListHeroIcon[i].CardState != HeroUIConst.StateTypeCard.kSelectClickEnable)
            {
                // The flag comes from the previous RefreshUpInfo. Once the bar would be full, the
                // player is asked before adding more, and confirming reruns this method with
                // b_IsContinueUp set.
                if (IsFullSuccessRate && !b_IsContinueUp)
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroAndEquip_EnchantExpOverflow"), this.gameObject, "ChangeContinueUp", InGameMessageTable.GetPropertyFromLanguage("StaticLabel_PvpTeamUI_Ok"));
                    return;
                }

                bool _setupFin = true;
                HeroUISlotHero temp = _tmpListHeroIcon[i];
                for (int j = 1; j < _heroCardObjs.Length; ++j)
                {
                    if (_heroCardObjs[j].CardState == HeroUIConst.StateTypeCard.kNoTeamCard)
                    {
                        _heroCardObjs[j].Setup(_tmpListHeroIcon[i]._heroData);
                        _heroCardObjs[j].ChangeState(HeroUIConst.StateTypeCard.kNormal);
                        // As in OnClickSlot, the break right after this assignment keeps j at this
                        // slot's index for the callback.
                        _heroCardObjs[j].CancelCardCallBack =
                            () =>
                            {
                                _heroCardObjs[j].ChangeState(HeroUIConst.StateTypeCard.kNoTeamCard);
                                temp.ChangeState(HeroUIConst.StateTypeCard.kNormal);
                                RefreshUpInfo();
                            };

                        _setupFin = false;
                        break;
                    }
                }

                // With no empty slot left, auto-fill stops after clearing the consent flag and
                // refreshing costs.
                if (_setupFin)
                {
                    b_IsContinueUp = false;
                    RefreshUpInfo();
                    return;
                }
                else if (i == _heroCardObjs.Length)
                {
                    return;
                }
            }

            // Each placed card refreshes the costs, which updates the full-bar flag checked at the
            // next candidate.
            _tmpListHeroIcon[i].ChangeState(HeroUIConst.StateTypeCard.kSelectClickEnable);
            _materialCard = _tmpListHeroIcon[i];

            RefreshUpInfo();
        }
        b_IsContinueUp = false;
    }

    /// <summary>
    /// Checks run in this order: gold, then material, then enchant cap. The first two use flags
    /// cached at the last SetupStageNew.
    /// </summary>
    public void OnClickEnchantBtn()
    {
        if (b_IsLackGold)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_NeedGold"), this.gameObject, "BuyGold");
            return;
        }
        if (b_IsLackMaterial)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("EnchantNotEnough"));
            return;
        }
        if (HeroInven.Instance.ActiveHero.enchant >= HeroInven.Instance.ActiveHero.tableData.MaxUpgrade)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("limitEnchant"));
            return;
        }
        _state.Send_C2S_Hero_Enchant(HeroInven.Instance.ActiveHero.uid);
        NativeDebug.LogError("click enchant btn");
    }

    public void OnClickReturnBtn()
    {
        _state.Hide();
        HeroUIInfo.Instance.Setup();
        NativeDebug.LogError("click return btn");
    }

    /// <summary>
    /// Builds the refund preview for an enchant reset and asks for confirmation; confirming calls
    /// StartResertHero.
    /// </summary>
    public void OnClickResertHeroBut()
    {
        arrayCountItemList = new List<int>();
        arrayItemList = new List<ItemTableData>();
        resetRate = GlobalTable.GetNote("ResetProportion") / 100;
        expUpGradeTableUp = ExpUpGradeTable.GetPropertyFromLevel(HeroInven.Instance.ActiveHero.enchant);
        HeroTableData _heroData = HeroInven.Instance.ActiveHero.tableData;

        // Refund counts are [ReturnNum, TotalGold] from the row for the current enchant. Listing
        // stops at the first zero, so a zero ReturnNum lists nothing even when TotalGold is
        // nonzero.
        int[] _itemCountArray = expUpGradeTableUp != null ? new int[] { expUpGradeTableUp.ReturnNum, expUpGradeTableUp.TotalGold } : new int[0];
        for (int i = 0; i < _itemCountArray.Length; i++)
        {
            if (_itemCountArray[i] == 0)
            {
                break;
            }
            arrayCountItemList.Add(_itemCountArray[i]);
        }
        // Item ids run parallel to the counts: the hero's enhance material first, then a fixed
        // table id.
        int[] _itemArray = new int[] { _heroData.EnhanceNeedItem, 3001 };

        // Items are added only for the counts kept, so both lists stay the same length.
        for (int i = 0; i < arrayCountItemList.Count; i++)
        {
            ItemTableData _tempItem = ItemTable.GetProperty(_itemArray[i]);
            arrayItemList.Add(_tempItem);
        }


        // When ClientSocket reports IsSEA and a ResetEnhance row exists, its note is formatted
        // into the message; otherwise the raw text is used.
        if (ClientSocket.Instance.IsSEA && Table<GlobalTableData>.GetProperty("ResetEnhance") != null)
        {
            expUpGradeTableUpText = string.Format(InGameMessageTable.GetPropertyFromLanguage("StrengthenReset_Content1"), Table<GlobalTableData>.GetProperty("ResetEnhance").Note);
        }
        else
        {
            expUpGradeTableUpText = InGameMessageTable.GetPropertyFromLanguage("StrengthenReset_Content1");
        }
        if (expUpGradeTableUp != null)
        {
            MessageBoxUI.Instance.PushMessageBoxDisplayItems(expUpGradeTableUpText, this.gameObject, "StartResertHero", InGameSystemMessage.GetPropertyFromLanguage("Ok"), arrayItemList, arrayCountItemList, null, null);
        }
        else
        {
            NativeDebug.LogError("expUpGradeTableUp is null");
        }
    }

    /// <summary>
    /// Sends the reset request for the active hero and waits for the reply, which
    /// Recv_S2C_Hero_Resert handles.
    /// </summary>
    public void StartResertHero()
    {
        NativeDebug.LogError("send StartResertHero message");
        CPacket _packet = new CPacket();

        C2S_Hero_Resert _resert = new C2S_Hero_Resert();
        _resert.uidBase = HeroInven.Instance.ActiveHero.uid;

        _packet.AddBsonPacket(_resert, PacketType.Hero_Reset);
        ClientSocket.Instance.SendPacketWaitRequest(_packet);
    }

    /// <summary>
    /// Result 0 re-requests the hero, item and user data, then shows a success box that calls
    /// SetupStageNew; any other result shows a failure box.
    /// </summary>
    private void Recv_S2C_Hero_Resert(CPacket packet)
    {
        if (packet != null)
        {
            S2C_Hero_Resert _S2cHeroResert = packet.GetBsonPacket<S2C_Hero_Resert>();
            int _result = _S2cHeroResert.result;

            switch (_result)
            {
                case 0:
                    HeroInven.Instance.Send_C2S_Hero_Inven(false);
                    ItemInven.Instance.Send_C2S_Item_Inven(false);
                    UserInfo.Instance.SendUserInfo(false);
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("StrengthenReset_Success"), this.gameObject, "SetupStageNew");
                    break;
                default:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("StrengthenReset_Faild"));
                    break;
            }
        }
    }

    #region 嶠포폘 컫썩괩닸콘

    /// <summary>
    /// Toggles the material-source panel for the enchant material. When checkState is true it fills
    /// and shows the panel; otherwise it hides it. The flag flips afterwards either way.
    /// </summary>
    public void CheckUpItems()
    {
        if (checkState)
        {

            NativeDebug.LogError("CheckUpItems");
            if (checkCamerSource.sourceCamera == null)
            {
                // On first open, the viewport takes its source camera from the object named "UI
                // Camera1".
                checkCamerSource.sourceCamera = GameObject.Find("UI Camera1").GetComponent<Camera>();
            }

            checkTitleLabel.text = SetcompoundUpTitle(itemdata);
            InitcompoundUpSlot(HeroInven.Instance.ActiveHero.tableData);

            LabelCheckBut.text = InGameMessageTable.GetPropertyFromLanguage("WantBack");
            IsShowcompoundItemUpPanel(true);
        }
        else
        {

            LabelCheckBut.text = InGameMessageTable.GetPropertyFromLanguage("Hero_Up_GainDes");
            IsShowcompoundItemUpPanel(false);
        }

        checkState = !checkState;
    }

    /// <summary>
    /// Fills every slot except the last from the hero's DropOutId quest ids, with slot i matching
    /// DropOutId[i]. A zero or unknown id hides the slot, and the last slot is always hidden.
    /// </summary>
    private void InitcompoundUpSlot(HeroTableData heroData )
    {
        for (int i = 0; i < SlotsCompondUp.Length - 1; ++i)
        {
            if (heroData.DropOutId[i] != 0)
            {
                SlotsCompondUp[i].IsMatrialMode = true;
                SlotsCompondUp[i].IsMatrialModeEnum = PictureBoolUISlotCompond.MatrialMode.heroUp;

                QuestTableData temp = Table<QuestTableData>.GetProperty(heroData.DropOutId[i]);
               
                if (temp != null)
                {
                    SlotsCompondUp[i].Show(temp.ID, temp.Name, temp.QuestIcon);
                    SlotsCompondUp[i].gameObject.SetActive(true);
                }
                else
                {
                    SlotsCompondUp[i].Hide();
                }
            }
            else
            {
                SlotsCompondUp[i].Hide();
            }
        }

        SlotsCompondUp[SlotsCompondUp.Length - 1].gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills slots from index 1 onward from the item's OptionPoint, with slot i matching
    /// OptionPoint[i]; slot 0 is left untouched.
    /// </summary>
    private void InitcompoundUpSlot( ItemTableData itemCompoundId)
    {
        for (int i = 1; i < SlotsCompondUp.Length; ++i)
        {
            if (itemCompoundId.OptionPoint[i] != 0)
            {
                SlotsCompondUp[i].IsMatrialMode = true;
                SlotsCompondUp[i].IsMatrialModeEnum = PictureBoolUISlotCompond.MatrialMode.heroUp;

                QuestTableData temp = Table<QuestTableData>.GetProperty(itemCompoundId.OptionPoint[i]);

                if (temp != null)
                {
                    SlotsCompondUp[i].Show(temp.ID, temp.Name, temp.QuestIcon);
                    SlotsCompondUp[i].gameObject.SetActive(true);
                }
                else
                {
                    SlotsCompondUp[i].Hide();
                }
            }
            else
            {
                SlotsCompondUp[i].Hide();
            }
        }
    }

    private string SetcompoundUpTitle(ItemTableData tempCompound)
    {
        return string.Format(InGameMessageTable.GetPropertyFromLanguage("MaterialGetWay"), tempCompound.name);
    }

    public void IsShowcompoundItemUpPanel(bool isShowCompound)
    {
        compoundItemUp.SetActive(isShowCompound);
    }
    #endregion

    #region 팟契땡뻣資陋돨댐寧왕膠틔
    /// <summary>
    /// Source-panel toggle for the level-up book. It opens when checkState is false, the opposite
    /// sense to CheckUpItems, and shares the same flag.
    /// </summary>
    public void OnClickShowSource()
    {
        if (!checkState)
        {
            NativeDebug.LogError("CheckUpItems");

            StaticLbl_ResourceTitle.text = SetcompoundUpTitle(itemdata);
            InitSlot(itemdata);

            BtnLbl_Upcheck.text = InGameMessageTable.GetPropertyFromLanguage("WantBack");
            Obj_Resource.SetActive(true);
        }
        else
        {
            BtnLbl_Upcheck.text = InGameMessageTable.GetPropertyFromLanguage("Hero_Up_GainDes");
            Obj_Resource.SetActive(false);
        }

        checkState = !checkState;
    }

    /// <summary>
    /// Slot i shows OptionPoint[i + 1]. OptionPoint[0] is read elsewhere as exp per book or as a
    /// hero id, so sources start at index 1. The last slot is hidden.
    /// </summary>
    private void InitSlot(ItemTableData itemCompoundId)
    {
        for (int i = 0; i < Slot_Resource.Length - 1; ++i)
        {
            if (itemCompoundId.OptionPoint[i + 1] != 0)
            {
                Slot_Resource[i].IsMatrialMode = true;
                Slot_Resource[i].IsMatrialModeEnum = PictureBoolUISlotCompond.MatrialMode.heroUp;

                QuestTableData _temp = Table<QuestTableData>.GetProperty(itemCompoundId.OptionPoint[i + 1]);
                if (_temp != null)
                {
                    Slot_Resource[i].Show(_temp.ID, _temp.Name, _temp.QuestIcon);
                    Slot_Resource[i].gameObject.SetActive(true);
                }
                else
                {
                    Slot_Resource[i].Hide();
                }
            }
            else
            {
                Slot_Resource[i].Hide();
            }
        }

        Slot_Resource[Slot_Resource.Length - 1].gameObject.SetActive(false);
    }

    #endregion

    /// <summary>
    /// Guards in order: a request is already pending, the level cap is reached, books are short,
    /// gold is short. Only after all pass is the request sent.
    /// </summary>
    public void OnClickUpLevel()
    {
        if (_isLevelupUpdata)
        {
            return;
        }
        if (IsMaxLevel())
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroMaxLevel"));
            return;
        }
        if (!IsMaterialEnough())
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NotEnoughMateriels"));
            return;
        }
        if (!IsGoldEnough())
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_NeedGold"), this.gameObject, "BuyGold");
            return;
        }
        Send_C2S_HeroLevelup();
    }
    /// <summary>
    /// Same guards as OnClickUpLevel, then a confirm box whose OK calls SendOnekeyLevelUp.
    /// </summary>
    public void OnClickUpLevelOnekey()
    {
        if (_isLevelupUpdata)
        {
            return;
        }
        if (IsMaxLevel())
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroMaxLevel"));
            return;
        }
        if (!IsMaterialEnough())
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NotEnoughMateriels"));
            return;
        }
        if (!IsGoldEnough())
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_NeedGold"), this.gameObject, "BuyGold");
            return;
        }
        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Upgrade_OnekeySure"), this.gameObject, "SendOnekeyLevelUp");
    }

    void SendOnekeyLevelUp()
    {
        Send_C2S_HeroLevelup(true);
    }

    /// <summary>
    /// Uses the same cap formula as SetupHeroUpgrade; a level at or above the cap counts as max.
    /// </summary>
    private bool IsMaxLevel()
    {
        HeroInfo heroElem = HeroInven.Instance.ActiveHero;
        int _lvCap = GlobalTable.GetNote("HeroLevel_Star" + heroElem.tableData.Grade.ToString() + "Ratio") + (heroElem.enchant * GlobalTable.GetNote("HeroLevel_IntensifyRatio") / 100);
        if (HeroInven.Instance.ActiveHero.level < _lvCap)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Compares owned books against the expCount cached by the last SetupHeroUpgrade.
    /// </summary>
    private bool IsMaterialEnough()
    {

        int _haveItemNum = ItemInven.Instance.GetItemCountByTableID(_materialID);

        if (_haveItemNum >= expCount)
            return true;

        return false;

    }

    private bool IsGoldEnough()
    {
        return true;
    }

    /// <summary>
    /// Stores the hero's fight ratio before sending, then marks a request as pending so repeated
    /// clicks are ignored until the reply arrives.
    /// </summary>
    public void Send_C2S_HeroLevelup(bool isOnekey = false)
    {
        FightRatioUI.Instance.heroFightRatio = HeroUIDataManager.Instance.GetHeroFightRatio(HeroInven.Instance.GetHeroInfo(HeroInven.Instance.ActiveHero.uid));
        CPacket temp = new CPacket();
        C2S_Hero_Levelup packet = new C2S_Hero_Levelup();
        packet.hero_uid = HeroInven.Instance.ActiveHero.uid;
        packet.isOnekey = isOnekey;
        temp.AddBsonPacket(packet, PacketType.Hero_Levelup);
        ClientSocket.Instance.SendPacket(temp);
        _isLevelupUpdata = true;
    }

    S2C_Hero_Levelup _s2cHeroLevelup;

    /// <summary>
    /// Code 0 copies the new level onto the hero, clears the pending flag, rebuilds the panel and
    /// updates the fight ratio. Code 1 reports the level cap, code 2 reports missing materials, and
    /// both also clear the pending flag.
    /// </summary>
    public void Recv_S2C_HeroLevelup(CPacket packet)
    {
        if (packet != null)
        {
            _s2cHeroLevelup = packet.GetBsonPacket<S2C_Hero_Levelup>();

            switch (_s2cHeroLevelup.errorCode)
            {
                case 0:
                    ItemInfo _item = ItemInven.Instance.GetItem(_materialID);

                    HeroInfo _hero = HeroInven.Instance.GetHeroInfo(_s2cHeroLevelup.hero_uid);
                    _hero.level = _s2cHeroLevelup.level;
                    _isLevelupUpdata = false;
                    SetupHeroUpgrade();

                    FightRatioUI.Instance.SetHeroEnchantFightRatio(_hero);

                    if (TutorialUI.Instance && TutorialUI.Instance.IsTutorial())
                        TutorialUI.Instance.Play(TutorialUI.StartUIEnum.kStateInfo, gameObject);
                    break;
                case 1:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroMaxLevel"));
                    _isLevelupUpdata = false;
                    break;
                case 2:
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NotEnoughMateriels"));
                    _isLevelupUpdata = false;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Reset request body: uidBase carries the active hero's uid.
    /// </summary>
    public class C2S_Hero_Resert
    {
        public int uidBase;
    }

    /// <summary>
    /// Reset reply body: a result of 0 means success in Recv_S2C_Hero_Resert.
    /// </summary>
    public class S2C_Hero_Resert
    {
        public int result;
    }
}
