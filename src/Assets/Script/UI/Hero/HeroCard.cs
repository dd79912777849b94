/*
 * Displays one hero as a card in the hero list, team, shop, evolution, inheritance and
 * battle-resource screens, and routes clicks on it to whichever of those screens is active.
 * UpdateCard fills every widget from a HeroInfo and then calls the awake, team-member, new-sign,
 * grade and sell-state helpers, so a call to RefreshCard redraws the whole card from the stored
 * hero. SetShopUiData and SetEvolution instead draw from table data alone. The card's selection,
 * sell and placement flags live in fields that UpdateCard, OnClickCard and IsTeamMember read and
 * rewrite, and the sell flag is mirrored into HeroInfo.isSellState and HeroInven's sell list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 영웅 카드 
/// </summary>
public class HeroCard : MonoBehaviour
{
	/// <summary>
	/// Type codes for the first argument of SetEvolution, each of which selects one way of drawing
	/// the card.
	/// </summary>
	public const int EVOLUTION_BASE		   = 1;
	public const int EVOLUTION_MATERIAL_BASE  = 2;
	public const int EVOLUTION_MATERIAL_SPECIFIC  = 3;
	public const int EVOLUTION_MATERIAL_COMMON  = 4;

    #region InternalClass
    public enum StateEnum
    {
        kUnknown			= 0,
		kHeroTeamUI			= 1,	
		kHeroTeamUI_Party	= 2,	

    };
    #endregion

	
    #region Field
    HeroInfo _heroInfo;

    public static HeroCard Instance;
    public UIDragCamera _dragCamera;
	public UILabel		_nameLabel;

    public UISprite _charImage;
    public UISprite _edge;

    public UILabel _levelLabel;
    public UISprite _levelSprite;

	public UILabel _enchantLabel;
    public UISprite _enchantSprite;

    public UISprite _spriteBackMaster;
    public UISprite _spriteMaster;
    public UISprite _spriteBackAttribute;
    public UISprite _spriteAttribute;
	public UILabel	_lblGrade;
	public UISprite _backgroundImg;
    public UISprite _backPartyImg;
    public UISprite _spriteBackEvolution;
	public UISprite _spriteBackEvolution2;
    public UISprite _spriteTeamLeader;
    public UISprite _spritePlaceBuilding;
	private bool	_isSelected = false;
	/// <summary>
	/// Placement slot computed by IsTeamMember: -1 when the hero is not placed, the party index
	/// when it belongs to a party, and 3 when it sits in a building whose type is not the castle.
	/// </summary>
	private int		_isPlaced	= -1;
	public UISprite	_spriteNewSign;

	public GameObject 	_highLvParticle;

	/// <summary>
	/// Default attribute background sprite, looked up once from the global table and then cached on
	/// this card.
	/// </summary>
	private string _strAttributeDefaultBackImg = string.Empty;

	public bool SpecificHeroCard = false;

	/// <summary>
	/// Whether this card is currently marked for sale; it is kept equal to the shown state of
	/// HeroSellSelectBg.
	/// </summary>
	private bool isSellEnsure = false;
	public UISprite HeroSellSelectBg;

	public UISprite _spriteGuildPvpLock;

    /// <summary> 성급별스프라이트(별) </summary>
    public GameObject ObjStar;
    /// <summary> 각성레벨표시 </summary>
    public GameObject ObjAwakeLevel;
    public UILabel LabelAwakeLevel;
    public UISprite SpriteAwakeLevelBack;

	public GameObject Obj_Cool;
	public UILabel Lbl_Cool;
    
	#endregion

    #region Property
    public HeroInfo Info
    {
        get { return _heroInfo; }
    }

    public bool IsSelected
    {
		get { return _isSelected;}
    }
    #endregion
    
    #region Method
    /// <summary>
    /// Does nothing while the shop or draw screen is active. Otherwise it borrows the hero list's
    /// card camera for dragging when no camera is set yet.
    /// </summary>
    void Start()
	{
		if (ShopUI.Instance.gameObject.activeSelf)
			return;
		
		if (DrawUI.Instance.gameObject.activeSelf)
			return;
		
		if(_dragCamera != null && _dragCamera.draggableCamera == null && HeroTeamUI.Instance != null)
			_dragCamera.draggableCamera = HeroListUI.Instance._heroCardCamera;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void RefreshCard()
    {
        UpdateCard(_heroInfo);
    }
    
    public void SetHeroSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
			_nameLabel.text = string.Empty;
        }

        _charImage.spriteName = name;
    }

    /// <summary>
    /// A null info is ignored, so the card keeps whatever it showed before. Each widget is
    /// null-checked, so prefabs that lack some widgets still work.
    /// </summary>
    public void UpdateCard(HeroInfo info)
    {
        if (info != null)
        {
            _heroInfo = info;
            if (!gameObject.activeSelf)
                Show();

            if (_charImage != null)
            {
                _charImage.spriteName = info.tableData.IconID;
                if (_edge != null)
                    _edge.spriteName = HeroTable.GetProperty( (int)info.tableData.ID).GetGradeSpriteName();
            }
            
            if (_levelLabel != null)
            {
                _levelLabel.text = string.Format("LV {0}", info.level);
            }

            if (_enchantLabel != null && _enchantSprite != null)
            {
                if (0 < info.enchant)
                {
                    _enchantSprite.gameObject.SetActive(true);
                    _enchantLabel.text = string.Format("+{0}", info.enchant);
                }
                else
                {
                    _enchantSprite.gameObject.SetActive(false);
                    _enchantLabel.text = string.Empty;
                }
            }

            if (_nameLabel != null)
            {
                _nameLabel.text = info.tableData.Name;
            }

            if (_spriteBackMaster != null && HeroInven.Instance.IsMasterHero(info.hero_table_id))
            {
            }

            if (_spriteBackAttribute != null && _spriteAttribute != null)
            {
				// The global table lookup runs only while the cached name is empty. Once a value
				// is found or the fallback is set, later calls skip the search.
				if (string.IsNullOrEmpty(_strAttributeDefaultBackImg) && Table<GlobalTableData>.TableList != null)
				{
					var globalData = Table<GlobalTableData>.TableList.Find( delegate(GlobalTableData data) { return data.Name == "AttributeDefaultBackImg"; } );
					if( globalData != null ) _strAttributeDefaultBackImg = globalData.StringNote;
				}
				if (string.IsNullOrEmpty(_strAttributeDefaultBackImg))
				{
					_strAttributeDefaultBackImg = "attribute_grade01";
				}

                // An attribute id of zero or below, or one missing from the item table, hides the
                // attribute icon and shows the default background instead.
                if(0 < info.attribute_id)
                {
                    ItemTableData item_table_data = ItemTable.GetProperty(info.attribute_id);

                    if (item_table_data != null)
                    {
                        _spriteAttribute.gameObject.SetActive(true);
                        _spriteBackAttribute.spriteName = item_table_data.IconBackID;
                        // The item's AtlasType flag picks between the two item atlases, because
                        // the icon name is only valid in its own atlas.
                        _spriteAttribute.atlas = item_table_data.AtlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
                        _spriteAttribute.spriteName = item_table_data.IconID;
                    }
                    else
                    {
                        _spriteAttribute.gameObject.SetActive(false);
                        _spriteBackAttribute.spriteName = _strAttributeDefaultBackImg;
                    }
                
                }
                else
                {
                    _spriteAttribute.gameObject.SetActive(false);
                    _spriteBackAttribute.spriteName = _strAttributeDefaultBackImg;
                }
            }

			// In the team screen the evolution highlight is always hidden, and in the evolution
			// screen it follows _isSelected. On any other screen it is left as it was.
			if (_spriteBackEvolution != null)
			{
				if(HeroTeamUI.Instance != null && HeroTeamUI.Instance.gameObject.activeSelf)
				{
					_spriteBackEvolution.gameObject.SetActive(false);					
				}
				else if(HeroUIStateEvolution.Instance != null && HeroUIStateEvolution.Instance._ui.activeSelf)
				{
					if(_isSelected)
					{
						_spriteBackEvolution.gameObject.SetActive(true);
					}
					else
					{
						_spriteBackEvolution.gameObject.SetActive(false);
					}
				}
			}

			if (_spriteBackEvolution2 != null)
			{
					_spriteBackEvolution2.gameObject.SetActive(false);
			}

            // These helpers read _heroInfo, which is why it is assigned at the top of the method
            // before they run.
            SetHeroAwake(_heroInfo.AwakeLevel);
            SetTeamMember();
			CheckNewSign();
			SetGradeStar(info.tableData.Grade);
            inSellAllState();

			if(Obj_Cool != null)
			{
				// The "choosing" overlay uses the same test that blocks sale selection in
				// OnClickCard: a team member, a hero in a mine, or a hero placed on a town object.
				if(IsTeamMember() || _heroInfo.mineId != 0 || _heroInfo.town_object_seq != 0)
				{
					Obj_Cool.SetActive(true);
					Lbl_Cool.text = InGameMessageTable.GetPropertyFromLanguage("HeroChoosing");
				}
				else
				{
					Obj_Cool.SetActive(false);
				}
			}
        }
        
    }

    /// <summary>
    /// Levels above zero show the awake badge with the frame for that level from the awaken table.
    /// Otherwise the badge object is turned off and its back sprite is faded to alpha 0.01.
    /// </summary>
    public void SetHeroAwake(int level)
    {
        if (ObjAwakeLevel == null) return;

        if (level > 0 && ObjAwakeLevel != null)
        {
            SpriteAwakeLevelBack.alpha = 1.0f;
            SpriteAwakeLevelBack.spriteName = HeroAwakenTable.GetPropertyFromAwakeLevel(level).GradeFrameID;
            ObjAwakeLevel.SetActive(true);

            LabelAwakeLevel.text = level.ToString();
        }
        else
        {
            SpriteAwakeLevelBack.alpha = 0.01f;
            ObjAwakeLevel.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds the sale highlight from the hero's stored isSellState, but only while the top bar
    /// is in sell-all-ready mode. In any other mode the highlight and isSellEnsure are cleared.
    /// This lets a redrawn card show the selection it had before.
    /// </summary>
    void inSellAllState()
    {
        if (TopInfoUI.Instance && _heroInfo != null)
        {
            bool value = (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kHeroSellAllReady && _heroInfo.isSellState);

            if (HeroSellSelectBg != null)
            {
                HeroSellSelectBg.gameObject.SetActive(value);
            }

            isSellEnsure = value;
        }
    }

    /// <summary>
    /// Draws a hero from table data only, for the shop. The level is always shown as 1, enchant and
    /// attribute are hidden, and _heroInfo is left untouched.
    /// </summary>
    public void SetShopUiData(HeroTableData heroData)
    {
        if (heroData != null)
        {
            if (!gameObject.activeSelf)
                Show();

            if (_charImage != null)
            {
                _charImage.spriteName = heroData.IconID;
                _edge.spriteName = heroData.GetGradeSpriteName();
            }

            if (_levelLabel != null)
            {
                _levelLabel.text = string.Format("LV {0}", 1);
            }

            if (_enchantLabel != null && _enchantSprite != null)
            {
                _enchantSprite.gameObject.SetActive(false);
                _enchantLabel.text = string.Empty;
            }

            if (_nameLabel != null)
            {
                _nameLabel.text = heroData.Name;
            }
            
            if (_spriteAttribute != null)
            {
                _spriteAttribute.gameObject.SetActive(false);
            }

			SetGradeStar(heroData.Grade);

			// Grades of 5 and above show the high-grade particle, and grades 1 to 4 hide it. A
			// grade of zero or below leaves the particle in its current state.
			if(_highLvParticle != null && 0 < heroData.Grade)
			{
				if(4 < heroData.Grade)
				{
					_highLvParticle.SetActive(true);
				}
				else
				{
					_highLvParticle.SetActive(false);
				}
			}
        }
    }

    /// <summary>
    /// Writes the grade as plain text into _lblGrade. Zero or negative grades display as "0".
    /// </summary>
    public void SetGradeStar(int grade)
    {
        if (_lblGrade != null)
        {
            if (0 < grade)
            {
                _lblGrade.text = grade.ToString();
            }
            else
            {
                _lblGrade.text = "0";
            }
        }
    }

    public void SetLevel(int level)
    {
        if (_levelLabel != null)
        {
            _levelLabel.text = string.Format("LV {0}", level);
        }
    }

    IEnumerator WaitForReposition()
    {
        yield return new WaitForEndOfFrame();
    }
    
	/// <summary>
	/// Clears the sale mark on both the card and its HeroInfo. HeroInven.SellHeroUidList is not
	/// changed here.
	/// </summary>
	public void CancelSellSelect()
	{
		isSellEnsure = false;

		if(_heroInfo != null)
			_heroInfo.isSellState = isSellEnsure;

		if(HeroSellSelectBg != null)
		{
			HeroSellSelectBg.gameObject.SetActive(isSellEnsure);
		}
	}

    /// <summary>
    /// A guild-PVP-locked hero only shows a message, whatever screen is open. After that the
    /// sell-all mode is checked, and only then the other screens, tested in order team, evolution,
    /// inheritance, battle resources, where the first active one gets the click.
    /// </summary>
    public void OnClickCard()
	{
		if( Info != null && Info.IsGuildPVPLock == true )
			{
				MessageBoxUI.Instance.PushMessageBox( InGameMessageTable.GetPropertyFromLanguage("GuildBattle_HeroLocked") );
				return;
			}

        if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kHeroSellAllReady)
		{
			// Team members, heroes in a mine and heroes placed on a town object cannot be marked
			// for sale, so the click is ignored for them.
			if(IsTeamMember() || Info.mineId != 0 || Info.town_object_seq != 0)
				return;

			isSellEnsure = !isSellEnsure;

			_heroInfo.isSellState = isSellEnsure;

			HeroSellSelectBg.gameObject.SetActive(isSellEnsure);

			Sell_Hero_Info sHeroInfo =new Sell_Hero_Info();
			sHeroInfo.sell_uid = _heroInfo.uid;
			// The sell list is keyed by uid. Selecting adds the entry only if it is absent, and
			// deselecting removes it if present, so repeated clicks never create duplicates.
			if(isSellEnsure && !HeroInven.Instance.SellHeroUidList.ContainsKey(sHeroInfo.sell_uid))
			{
				HeroInven.Instance.SellHeroUidList.Add(sHeroInfo.sell_uid,sHeroInfo);
			}
			else if(HeroInven.Instance.SellHeroUidList.ContainsKey(sHeroInfo.sell_uid))
			{
				HeroInven.Instance.SellHeroUidList.Remove(sHeroInfo.sell_uid);
			}

			if(HeroSellUI.Instance != null)
			{
				HeroSellUI.Instance.UpdateChooseCount();
			}
		}
		else if(HeroInven.Instance != null && HeroUIManager.Instance != null && HeroListUI.Instance != null && ShopUI.Instance != null
		   && !ShopUI.Instance.gameObject.activeSelf )
		{
			if(HeroTeamUI.Instance != null && HeroTeamUI.Instance.gameObject.activeSelf && HeroBG.Instance != null)
			{
				// The info screen reads ActiveHero, so it must be set before SwitchState. The list
				// is flagged for recovery before HideBefore, so it can be restored when the info
				// screen closes.
				HeroInven.Instance.ActiveHero = _heroInfo;
				HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateInfo);
				
				HeroListUI.Instance.Hide();
				HeroBG.Instance.Hide();
				HeroListUI.Instance._isRecovery = true;
				HeroListUI.Instance.HideBefore();
				HeroTeamUI.Instance.Hide();
				
				// Removes the first two characters of the icon sprite name and passes the rest to
				// the sound manager as the hero's sound key.
				SoundManager.Instance.PlayHeroSound(_charImage.spriteName.Remove(0,2));
			}
			else if(HeroUIStateEvolution.Instance != null && HeroUIStateEvolution.Instance._ui.activeSelf && HeroBG.Instance != null)
			{
				HeroUIStateEvolution.Instance.NewOnClickCard(this);
			}
			else if(HeroUIStateHerit.Instance != null && HeroUIStateHerit.Instance._ui.activeSelf && HeroBG.Instance != null)
			{
				HeroUIStateHerit.Instance.ClickCardHerit(this);
			}
			else if(BattleResourcesManager.Instance != null && BattleResourcesManager.Instance.gameObject.activeSelf)
			{
				BattleResReady.Instance.ClickCardRes(this);
			}
		}
	}
    
    /// <summary>
    /// Tests whether the hero belongs to the placement currently chosen in HeroTeamUI, and as a
    /// side effect recomputes _isPlaced. For the castle it checks party membership. For other
    /// placements it compares the hero's town object with that placement's building uid.
    /// </summary>
    public bool IsTeamMember()
    {
        bool isMember = false;
		_isPlaced	  = -1;

		
		int index	  = 0;
		if(HeroUIManager.Instance != null 
		   && HeroTeamUI.Instance != null
		   && HeroInven.Instance != null
		   && _heroInfo != null)
		{
			HeroInven.PlacementEnum placeType = HeroTeamUI.Instance.PlacementStatus;
			if(	placeType == HeroInven.PlacementEnum.kCastle)
			{
				if(HeroTeamUI.Instance.gameObject.activeSelf)
				{
					// The team UI's selected team is shifted down by one, so team 2 checks party
					// index 1. With the team UI closed, the stored selectPartyNumber is used
					// unchanged.
					index = HeroTeamUI.Instance.GetSelectTeam() - 1; 
				}
				else
				{
					index = HeroInven.Instance.HeroInvenData.selectPartyNumber;
				}
			
				if(_heroInfo.IsPartyMember(index) == true)
				{
					isMember = true;
				}
			}
			else
			{
				if(0 < _heroInfo.town_object_seq)
				{
					if( _heroInfo.town_object_seq == HeroInven.Instance.GetBuildingUidFromType(placeType))
					{
						isMember	= true;
					}
				}
			}
		}

        // _isPlaced is set from any party membership, even when isMember is false for the current
        // placement. It takes the index computed above, which stays 0 when the outer checks
        // failed.
        if (_heroInfo.IsPartyMember() == true)
        {
			_isPlaced = index;
        }
        else if( 0 < _heroInfo.town_object_seq && HeroInven.Instance != null && HeroInven.Instance.GetTypeFromBuildingUid(_heroInfo.town_object_seq) != HeroInven.PlacementEnum.kCastle)
         {
			_isPlaced = 3;
         }

        return isMember;
    }

    /// <summary>
    /// Shows the party background, leader icon, building icon and guild PVP lock for the card. The
    /// list-all view marks where the hero is placed, and the other views mark only membership in
    /// the current team.
    /// </summary>
    public void SetTeamMember()
    {
        if (_backPartyImg != null && _spriteTeamLeader != null)
		{
			if(_spriteGuildPvpLock != null)
				_spriteGuildPvpLock.gameObject.SetActive(_heroInfo.IsGuildPVPLock);

            if (HeroListUI.Instance != null && HeroListUI.Instance.IsViewListAll == true && _spritePlaceBuilding != null)
			{
				string imgName = string.Empty;
                // In list-all mode a party member shows the castle building image. A hero on a
                // town object shows the image for that building's type, and a hero in neither has
                // all three markers hidden before the method returns early.
                if (_heroInfo.IsPartyMember() == true)
                {
					imgName = HeroTeamUI.Instance.GetBuildingImgStrFromType(HeroInven.PlacementEnum.kCastle);

					if(string.IsNullOrEmpty(imgName) == false)
					{
						if(_spritePlaceBuilding.gameObject.activeSelf == false)
							_spritePlaceBuilding.gameObject.SetActive(true);

						_spritePlaceBuilding.spriteName = imgName;
					}
                }
                else if(0 < _heroInfo.town_object_seq)
                {
					HeroInven.PlacementEnum type = HeroInven.Instance.GetTypeFromBuildingUid(_heroInfo.town_object_seq);
					imgName  = HeroTeamUI.Instance.GetBuildingImgStrFromType(type);

					if(string.IsNullOrEmpty(imgName) == false)
					{

						if(_spritePlaceBuilding.gameObject.activeSelf == false)
							_spritePlaceBuilding.gameObject.SetActive(true);
						
						_spritePlaceBuilding.spriteName = imgName;
					}
                }
				else
				{
					if(_backPartyImg.gameObject.activeSelf == true)
						_backPartyImg.gameObject.SetActive(false);
				
					if(_spriteTeamLeader.gameObject.activeSelf == true)
						_spriteTeamLeader.gameObject.SetActive(false);
					
					if(_spritePlaceBuilding.gameObject.activeSelf == true)
						_spritePlaceBuilding.gameObject.SetActive(false);
				
					return;
				}

				if(_backPartyImg.gameObject.activeSelf == false)
					_backPartyImg.gameObject.SetActive(true);
				
				// List-all mode never shows the leader icon, only the party background and the
				// building image.
				if( _spriteTeamLeader.gameObject.activeSelf == true)
					_spriteTeamLeader.gameObject.SetActive(false);
			}
			else if (IsTeamMember())
			{
				_backPartyImg.gameObject.SetActive( true );

				// _isPlaced must lie in [0, MaxTeamNum) before it is used as a party index. With
				// -1 or an out-of-range value the leader icon is hidden.
				if (0 <= _isPlaced && _isPlaced < Table<GlobalTableData>.GetProperty("MaxTeamNum").Note)
				{
					// The leader icon is also hidden during sell-all mode, even for a party
					// leader.
					if (_heroInfo.IsPartyLeader(_isPlaced) && TopInfoUI.Instance._state != TopInfoUI.TopInfoUIState.kHeroSellAllReady)
					{
						_spriteTeamLeader.gameObject.SetActive(true);
					}
					else
					{
						_spriteTeamLeader.gameObject.SetActive(false);
					}
				}
				else
				{
					if (_spriteTeamLeader.gameObject.activeSelf == true)
						_spriteTeamLeader.gameObject.SetActive(false);
				}

				if( _spritePlaceBuilding.gameObject.activeSelf == true)
					_spritePlaceBuilding.gameObject.SetActive(false);
			}
			else
			{
				if(_backPartyImg.gameObject.activeSelf == true)
					_backPartyImg.gameObject.SetActive(false);

				if(_spriteTeamLeader.gameObject.activeSelf == true)
					_spriteTeamLeader.gameObject.SetActive(false);
				
				if(_spritePlaceBuilding.gameObject.activeSelf == true)
					_spritePlaceBuilding.gameObject.SetActive(false);
            }
        }
    }
    #endregion



	#region Evolution
	/// <summary>
	/// Reuses the enchant widgets to show an evolution level as "+n". Zero or below hides them.
	/// </summary>
	public void SetEvolutionlevel(int evolutionLevel)
	{
		if (0 < evolutionLevel )
		{
			_enchantSprite.gameObject.SetActive(true);
			_enchantLabel.text = string.Format("+{0}", evolutionLevel);
		}
		else
		{
			_enchantSprite.gameObject.SetActive(false);
			_enchantLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// Draws an evolution slot from a hero table id and ignores ids of zero or below and ids
	/// missing from the table. _heroInfo is cleared first, so the material types leave the card
	/// with no hero info and Info returns null.
	/// </summary>
	public void SetEvolution(int type , int tableID )
	{
		if( 0 < tableID )
		{
		    HeroTableData heroData = HeroTable.GetProperty(tableID);
		    if (heroData != null)
		    {
		        if (!gameObject.activeSelf)
		            Show();

				_heroInfo = null;

				// The base type redraws the active hero through UpdateCard and returns early, so
				// SelectedCard and the attribute background hide below are skipped. If ActiveHero
				// is null, UpdateCard does nothing and the card keeps its old look with no info.
				if(type == EVOLUTION_BASE)
				{

					UpdateCard(HeroInven.Instance.ActiveHero);
					return;
				}
				else if(type == EVOLUTION_MATERIAL_BASE)
				{
					
					_charImage.spriteName 	= heroData.IconID;
					_edge.spriteName 		= heroData.GetGradeSpriteName();
					
					_enchantSprite.gameObject.SetActive(false);
					_levelSprite.gameObject.SetActive(false);
					
					_spriteAttribute.gameObject.SetActive(false);

					SetGradeStar(heroData.Grade);
					
					_nameLabel.text = heroData.Name;

					_spriteBackEvolution2.gameObject.SetActive(false);
				}
				else if(type == EVOLUTION_MATERIAL_SPECIFIC)
				{
					_charImage.spriteName 	= heroData.IconID;
					_edge.spriteName 		= heroData.GetGradeSpriteName();
					
					_enchantSprite.gameObject.SetActive(false);
					_levelSprite.gameObject.SetActive(false);
					
					_spriteAttribute.gameObject.SetActive(false);
					
					SetGradeStar(heroData.Grade);
					
					_nameLabel.text = heroData.Name;
					
					_spriteBackEvolution2.gameObject.SetActive(false);
				}
				else if(type == EVOLUTION_MATERIAL_COMMON)
				{
					// The common material type shows no portrait or frame. Its name comes from a
					// localized format string filled with the required grade, and the second
					// evolution background is shown.
					_charImage.spriteName 	= string.Empty;
					_edge.spriteName 		= string.Empty;
					
					_enchantSprite.gameObject.SetActive(false);
					_levelSprite.gameObject.SetActive(false);
					
					_spriteAttribute.gameObject.SetActive(false);
					
					SetGradeStar(heroData.Grade);
					
				    _nameLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("_valueEvolutionEtcHero"), heroData.Grade);

					_spriteBackEvolution2.gameObject.SetActive(true);
				}

				_spriteBackAttribute.gameObject.SetActive(false);

				SelectedCard();
			}
		}
	}
	
	/// <summary>
	/// The flag changes only when the evolution highlight sprite exists, so a card without it never
	/// reports itself as selected.
	/// </summary>
	public void SelectedCard()
	{
		if(_spriteBackEvolution != null)
		{
			_isSelected = true;
			_spriteBackEvolution.gameObject.SetActive(true);
		}
	}
	
	public void UnSelectedCard()
	{
		if(_spriteBackEvolution != null)
		{
			_isSelected = false;
			_spriteBackEvolution.gameObject.SetActive(false);
		}
	}

	#endregion


	#region NewSign
	/// <summary>
	/// Shows the "new" mark only when the hero list's new-sign mode is on and the list reports this
	/// hero as new. With no hero or no list the mark is hidden.
	/// </summary>
	private void CheckNewSign()
	{
		if(_spriteNewSign != null )
		{
			if(_heroInfo != null && HeroListUI.Instance != null)
			{
				if(HeroListUI.Instance.IsNewSign && HeroListUI.Instance.CheckNewSign(_heroInfo))
				{
					if(_spriteNewSign.gameObject.activeSelf == false)
						_spriteNewSign.gameObject.SetActive(true);
				}
				else
				{
					if(_spriteNewSign.gameObject.activeSelf == true)
						_spriteNewSign.gameObject.SetActive(false);
				}

			}
			else
			{
				if(_spriteNewSign.gameObject.activeSelf == true)
					_spriteNewSign.gameObject.SetActive(false);
			}
		}
	}
	#endregion




}
