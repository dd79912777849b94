/*
 * Displays one hero card and forwards clicks on it to whichever hero screen is active. Every Setup
 * overload ends in Setup(HeroInfo), which puts the card back in its normal state and writes the
 * icon, name, level, enchant, attribute sprites, grade and awakening badge. The wider overloads
 * first check their extra arguments, bind the scroll camera and give the object a numbered name,
 * or add the party marker in normal and leave team modes. ChangeState switches the veil, button,
 * backgrounds and content for each card state and records the state, which OnSlotClick reads in
 * the upgrade flow.
 */
using UnityEngine;

public class HeroUISlotHero : MonoBehaviour
{
    /// <summary>
    /// Hero from the last successful Setup; a failed Setup leaves the previous hero in place.
    /// </summary>
    public HeroInfo _heroData { get; private set; }
    /// <summary>
    /// Shared by every card instance and incremented once per named card, so names stay unique
    /// until ResetCardObjNum.
    /// </summary>
    private static int _cardObjNum = 0;

    [Header("raw hero")]
    public UIDragCamera _dragCamera;
    public UILabel _heroName;
    public UILabel _heroEnchant;
    public UILabel _heroLevel;
    public UISprite _heroImg;
    public UISprite _heroAttribute;
    public UISprite _heroBackAttribute;
    public UISprite _spriteMaster;

    /// <summary>
    /// Default attribute background name cached across Setup calls; it is looked up only while it
    /// is still empty.
    /// </summary>
    private string _strBackAttribute;

    public UILabel _lblGarde;

    public GameObject _veil;
    public UIButton _button;

    public GameObject _background;
    public GameObject _background2;

    public GameObject _static;
    public GameObject _variable;

    public GameObject[] _Image_PartyMember;

    /// <summary>
    /// Current visual state, written only by ChangeState.
    /// </summary>
    private HeroUIConst.StateTypeCard _cardState;
    public HeroUIConst.StateTypeCard CardState
    {
        get { return _cardState; }
        private set { _cardState = value; }
    }

    /// <summary>
    /// Run by CancelCard; when nothing is assigned, cancelling does nothing.
    /// </summary>
    public delegate void OnCancelCardCallBack();
    public OnCancelCardCallBack CancelCardCallBack;

    #region Awake Effect
    public GameObject ObjAwakeLevel;
    public UILabel LabelAwakeLevel;
    public UISprite SpriteAwakeLevelBack;
    #endregion

    #region Method
    /// <summary>
    /// Shows heroData and returns true. For null data or null table data, only the awakening badge
    /// is reset and false is returned. A card in any other state is first returned to normal, which
    /// also hides the party markers.
    /// </summary>
    public bool Setup( HeroInfo heroData )
    {
        if (heroData != null && heroData.tableData != null)
        {
            _heroData = heroData;

            if(_cardState != HeroUIConst.StateTypeCard.kNormal)
                ChangeState(HeroUIConst.StateTypeCard.kNormal);

            _heroImg.spriteName = heroData.tableData.IconID;
            _heroName.text = heroData.tableData.Name;
            _heroLevel.text = string.Format("LV {0}", heroData.level.ToString());

            _heroEnchant.gameObject.SetActive(true);
            _heroEnchant.text = "+" + heroData.enchant;

            if (_heroAttribute != null && _heroBackAttribute != null)
            {
                int attributeID = heroData.attribute_id;

                // The global table is searched only while the cached name is empty and the table
                // is loaded; if no row has this name, the fixed fallback below applies.
                if(string.IsNullOrEmpty(_strBackAttribute)
                    && Table<GlobalTableData>.TableList != null
                )
                {
                    GlobalTableData globalData =
                        Table<GlobalTableData>.TableList.Find(
                            (data) => data.Name == "AttributeDefaultBackImg" );

                    if(globalData != null)
                        _strBackAttribute = globalData.StringNote;
                }
                if (string.IsNullOrEmpty(_strBackAttribute))
                {
                    _strBackAttribute = "attribute_grade01";
                }

                // attribute_id is looked up as an item table id. A value of 0 or an unknown id
                // hides the attribute background and leaves the attribute icon sprite unchanged.
                if (0 < attributeID)
                {
                    ItemTableData data = ItemTable.GetProperty( attributeID );
                    if (data != null)
                    {
                        _heroBackAttribute.gameObject.SetActive(true);
                        _heroBackAttribute.spriteName = data.IconBackID;

                        _heroAttribute.atlas = data.AtlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                        _heroAttribute.spriteName = data.IconID;
                    }
                    else
                    {
                        _heroBackAttribute.gameObject.SetActive(false);
                    }
                }
                else
                {
                    _heroBackAttribute.gameObject.SetActive(false);
                }
            }

            // Activated before the grade and awakening are written, so a card that was hidden
            // earlier shows again once it has data.
            NGUITools.SetActiveSelf(this.gameObject, true);
            SetGradeStar(heroData.tableData.Grade);
            SetHeroAwake(heroData.AwakeLevel);
            return true;
        }
        else
        {
            SetHeroAwake(0);
            Debug.Log("Cant show null data");
            return false;
        }
    }

    /// <summary>
    /// A level above 0 shows the badge with that level's frame and moves the grade label's parent
    /// aside. A level of 0 or less hides the badge and moves the label back. The method does
    /// nothing if no badge object is assigned.
    /// </summary>
    public void SetHeroAwake(int level)
    {

        if(ObjAwakeLevel == null)
        {
            return;
        }

        if(level > 0 && ObjAwakeLevel != null)
        {
            ObjAwakeLevel.SetActive(true);
            SpriteAwakeLevelBack.alpha = 1f;
            
            // The frame sprite comes from the awakening table row for this level.
            SpriteAwakeLevelBack.spriteName = HeroAwakenTable.GetPropertyFromAwakeLevel(level).GradeFrameID;
            LabelAwakeLevel.text = level.ToString();
            _lblGarde.transform.parent.localPosition = new Vector3(-34.6f, -94.5f, 0f);
        }
        else {
            SpriteAwakeLevelBack.alpha = 0.01f;
            ObjAwakeLevel.SetActive(false);
            _lblGarde.transform.parent.localPosition = new Vector3(-15f, -94.5f, 0f);
        }
    }

    /// <summary>
    /// state is only checked for null and is not otherwise used.
    /// </summary>
    public bool Setup(HeroUIShareList state, HeroInfo heroData)
    {
        if (state != null && heroData != null)
        {
            return Setup(heroData);
        }

        return false;
    }

    /// <summary>
    /// Binds the card to the list's draggable camera so drags on the card scroll the list, then
    /// names it. For example, with the counter at 3 the card becomes "3HeroCard" and the counter
    /// moves to 4.
    /// </summary>
    public bool Setup(HeroUIShareList state, HeroInfo heroData, UIDraggableCamera scrollCamera)
    {
        if (state != null && heroData != null && scrollCamera != null)
        {
            _dragCamera.draggableCamera = scrollCamera;
            this.name = string.Format( "{0}HeroCard", _cardObjNum++ );

            return Setup(state, heroData);
        }

        return false;
    }

    /// <summary>
    /// Normal and leave modes set up the card and then show the party marker. Register and change
    /// modes set it up without the marker, and any other value logs and returns false. A null hero
    /// returns false.
    /// </summary>
    public bool Setup(HeroUIConst.StateTypeTeam teamType, int team, HeroInfo heroData )
    {
        if (heroData != null)
        {
            switch (teamType)
            {
                case HeroUIConst.StateTypeTeam.kNormal:
                case HeroUIConst.StateTypeTeam.kLeave:
                    // Setup resets the state to normal, which hides the markers, so ShowTeamMember
                    // must run after it.
                    if (!Setup(heroData))
                        return false;
                    ShowTeamMember();
                    return true;
                case HeroUIConst.StateTypeTeam.kRegistor:
                    break;
                case HeroUIConst.StateTypeTeam.kChange:
                    break;
                default:
                    Debug.Log("No StateTypeTeam.");
                    return false;
            }

            return Setup(heroData);
        }

        return false;
    }
    #endregion Method

    /// <summary>
    /// Shows marker 0 when the hero's party is the selected one and marker 1 for another party.
    /// This needs at least two marker objects.
    /// </summary>
    private void ShowTeamMember()
    {
        if (_heroData != null && HeroInven.Instance != null && _Image_PartyMember != null && 0 < _Image_PartyMember.Length)
        {
            int selectedParty = HeroInven.Instance.HeroInvenData.selectPartyNumber;
            // partyData[0] is one-based: a stored 2 becomes index 1 and is compared with
            // selectPartyNumber. A stored 0 gives -1 and shows no marker, as does anything above
            // 3.
            int partynum = _heroData.partyData[0] - 1 ;
            _Image_PartyMember[0].SetActive(false);
            _Image_PartyMember[1].SetActive(false);
            
            if(0 <= partynum && partynum <= 2)
            {
                if (selectedParty == partynum) // 선택된 파티이면
                {
                    _Image_PartyMember[0].SetActive(true);
                }
                else
                {
                    _Image_PartyMember[1].SetActive(true);
                }
            }
        }
    }

    private void HideTeamMember()
    {
        if (_Image_PartyMember != null && 0 < _Image_PartyMember.Length)
        {
            _Image_PartyMember[0].SetActive(false);
            _Image_PartyMember[1].SetActive(false);
        }   
    }

    private void ClickUPSlot()
    {
        HeroUIUP.Instance.OnClickSlot(this);
    }

    /// <summary>
    /// Routes a click by the manager's current screen state. Team and mix forward the click
    /// directly, while upgrade checks the material rules first. Other states, or a missing manager,
    /// ignore the click.
    /// </summary>
    public void OnSlotClick()
    {
        if(HeroUIManager.Instance != null)
        {
            switch(HeroUIManager.Instance.GetState())
            { 
                case HeroUIConst.StateType.kStateTeam:
                    if(HeroUITeam.Instance != null)
                        HeroUITeam.Instance.OnClickSlot(this);
                    break;

                case HeroUIConst.StateType.kStateUP:
                    if (HeroUIUP.Instance != null)
                    {
                        int enchant = HeroUIUP.Instance.GetCurHeroEnchantLevel();

                        // A material's grade must be at least enchant/10 + 1. For example, enchant
                        // 25 needs grade 3, so a grade 2 hero shows the error with 3 filled in.
                        if (_heroData.tableData.Grade < (enchant / 10) + 1)
                        {
                            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("enchantMatrialError"), (enchant / 10) + 1) );
                            return;
                        }

                        // Once the success rate is full, only a card in the select-click-enable
                        // state gets through; any other card shows the overflow message.
                        if (HeroUIUP.Instance.IsFullSuccessRate == true && this.CardState != HeroUIConst.StateTypeCard.kSelectClickEnable)
                        {
                            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("HeroAndEquip_EnchantExpOverflow"));
                            return;
                        }

                        HeroUIUP.Instance.OnClickSlot(this);
                    }
                    break;

                case HeroUIConst.StateType.kStateMix:
                    if(HeroUIMix.Instance != null)
                        HeroUIMix.Instance.OnClickSlot(this);
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Applies the look of a state and records it. Only kNormal and the two no-team states change
    /// the static and variable content and the backgrounds. The select, active and material states
    /// set only the veil and button, and kParty only shows the marker, so they keep whatever
    /// content the previous state left. An unknown value logs and keeps the old state.
    /// </summary>
    public void ChangeState(HeroUIConst.StateTypeCard type)
    {
        switch(type)
        {
            case HeroUIConst.StateTypeCard.kNormal:
                _veil.SetActive(false);

                _button.enabled = true;

                _static.SetActive(true);
                _variable.SetActive(true);

                _background.SetActive(true);
                _background2.SetActive(false);

                // Leaving the party markers hidden here means the team-mode Setup has to show them
                // again afterwards.
                HideTeamMember();

                _cardState = HeroUIConst.StateTypeCard.kNormal;
                break;

            case HeroUIConst.StateTypeCard.kSelect:
                _veil.SetActive(true);
                _button.enabled = false;

                _cardState = HeroUIConst.StateTypeCard.kSelect;
                break;

            case HeroUIConst.StateTypeCard.kSelectClickEnable:
                _veil.SetActive(true);
                _button.enabled = true;

                _cardState = HeroUIConst.StateTypeCard.kSelectClickEnable;
                break;

            case HeroUIConst.StateTypeCard.kActive:
                _veil.SetActive(false);
                _button.enabled = false;

                _cardState = HeroUIConst.StateTypeCard.kActive;
                break;

            case HeroUIConst.StateTypeCard.kMaterial:
                _veil.SetActive(false);
                _button.enabled = false;

                _cardState = HeroUIConst.StateTypeCard.kMaterial;
                break;

            case HeroUIConst.StateTypeCard.kNoTeamCard:
                _static.SetActive(false);
                _variable.SetActive(false);
                _button.enabled = false;

                _background.SetActive(false);
                _background2.SetActive(true);

                _cardState = HeroUIConst.StateTypeCard.kNoTeamCard;
                break;

            case HeroUIConst.StateTypeCard.kNoTeamCardSelect:
                _static.SetActive(false);
                _variable.SetActive(false);
                _button.enabled = true;

                _background.SetActive(true);
                _background2.SetActive(false);

                _cardState = HeroUIConst.StateTypeCard.kNoTeamCardSelect;
                break;
            case HeroUIConst.StateTypeCard.kParty:
                ShowTeamMember();
                _cardState = HeroUIConst.StateTypeCard.kParty;
                break;
            default:
                Debug.Log("Therer is No Card State");
                break;
        }
    }

    /// <summary>
    /// Destroys the object passed in, which need not be this card; null is ignored.
    /// </summary>
    public void CardDestroy(GameObject card)
    {
        if (card != null)
        {
            Destroy(card);
        }
    }

    /// <summary>
    /// Writes the grade number; any grade of 0 or less is shown as 0.
    /// </summary>
    void SetGradeStar(int grade)
    {
        if (_lblGarde != null)
        {
            if (0 < grade)
                _lblGarde.text = grade.ToString();
            else
                _lblGarde.text = "0";
        }
    }

    /// <summary>
    /// After this, the next card named by the camera Setup starts again at "0HeroCard".
    /// </summary>
    public static void ResetCardObjNum()
    {
        _cardObjNum = 0;
    }

    /// <summary>
    /// Invokes the cancel callback if one is assigned.
    /// </summary>
    public void CancelCard()
    {
        if(CancelCardCallBack != null)
        {
            CancelCardCallBack();
        }
    }
}
