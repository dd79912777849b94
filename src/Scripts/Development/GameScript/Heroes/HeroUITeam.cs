/*
 * Shows one team's members in fixed card slots and handles the team tabs. Setup(int) stores the
 * one-based team as the zero-based _teamNum and calls Setup(). Setup() resets the slots through
 * CardInit, fills each slot from HeroInven's party row, tags each hero with its team and slot, and
 * totals fight ratios into a label and FightRatioUI's list. After the first activation, the tab
 * handlers either pass the party to _state.Send_C2S_Hero_Team or switch locally through
 * teamChange, which also rebuilds HeroUIShare's list.
 */
using UnityEngine;


// hero team ui setting
public class HeroUITeam : MonoBehaviour
{
	public static HeroUITeam Instance;

	public UILabel[]			_staticLabels;
	public HeroUIStateTeam		_state;

	/// <summary>
	/// Zero-based row index into party; TeamGet adds one back.
	/// </summary>
	private int						_teamNum;				// hero team data division number
	public HeroUISlotHero []		_heroCards;				// team card
	public UISprite []				_selectIcons;			// team selected icon image
	public UIToggle []				_tabs; 					// switch team tab.
	private HeroInfo 				_registerHero;			// team에 등록될 Hero

	public TweenPosition[]			_tweenObjs;
	/// <summary>
	/// The first tab activation clears this flag without sending or switching teams.
	/// </summary>
	public bool						_isFirstShow = true;				// 처음 HeroTeam을 실행하면 실행되지 않는 flag 변수
	public		UILabel             _labelFightRatio;

	private HeroUIConst.StateTypeTeam		_teamType = HeroUIConst.StateTypeTeam.kNormal;

	void Awake ()
	{
		if (Instance != null)
		{
			Destroy(this.gameObject);
			return;
		}
		else
		{
			Instance = this;
		}
	}
		
	void Start ()
	{
		Localization ();
	}



	//Localization
	void Localization()
	{
		// Keys match _staticLabels by index, Team1 to Team3 twice; an empty translation leaves the
		// label's existing text.
		string [] LocalizationTextList =
		{
			"Team1", 
			"Team2", 
			"Team3", 

			"Team1", 
			"Team2", 
			"Team3", 
		};

		for(int i=0; i<_staticLabels.Length; i++)
		{
			if(_staticLabels[i] != null  &&  LocalizationTextList[i] != null)
			{
				string translation = InGameMessageTable.GetPropertyFromLanguage(LocalizationTextList[i]);
				if (!string.IsNullOrEmpty(translation))
				{
					_staticLabels[i].text = translation;
				}
			}
			
			else
			{
				Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
			}
		}

	}

	public void Setup ()
	{
		if(HeroUIManager.Instance != null)
		{
			CardInit();

			HeroInfo heroInfo;
			int uid;

			int sumFightRatio = 0;
			
			// Cleared on each rebuild, so the list holds ratios for the current team only, in slot
			// order, without the empty slots.
			FightRatioUI.Instance.herosFightRatio.Clear();		

			for (int index = 0; index < Table<GlobalTableData>.GetProperty ("MaxTeamMember").Note; ++index)
			{
				uid = HeroInven.Instance.HeroInvenData.party[_teamNum][index];
				
				if (uid != 0 && HeroInven.Instance.InfoLists.ContainsKey (uid) == true)
				{
					heroInfo = HeroInven.Instance.InfoLists[uid];

					if(heroInfo != null)
					{
						// Team and slot are passed one-based: slot index 2 of team index 0 is
						// recorded as team 1, slot 3.
						heroInfo.PartySet (_teamNum + 1, index + 1);
						_heroCards[index].Setup (heroInfo);
					}
					FightRatioUI.Instance.herosFightRatio.Add( HeroUIDataManager.Instance.GetHeroFightRatio(heroInfo));
					sumFightRatio += HeroUIDataManager.Instance.GetHeroFightRatio(heroInfo);
				}
				else // 전투력 0
				{
					// A zero uid, or one missing from InfoLists, leaves the slot showing kOpen and
					// adds nothing to the total.
					_heroCards[index].SetHeroAwake((int)HeroInven.StarSlot.kOpen);
					NativeDebug.LogError("[Error/HeroUITeam] Can't setup, There is no teamUID");
				}
			}

			_labelFightRatio.text = InGameMessageTable.GetPropertyFromLanguage("FightRatio") + "\n" + sumFightRatio.ToString();
		}
	}

	public void Setup (int team)
	{
		// team is one-based; Setup(1) reads party row 0.
		_teamNum = team - 1;

		Setup ();
	}

	public void Setup (HeroUIConst.StateTypeTeam teamType, int team)
	{
		_teamType = teamType;

		Setup(team);
	}

	private void CardInit ()
	{
		// Slots are reset only when both arrays match MaxTeamMember exactly; otherwise only a log
		// line is written and the old cards remain.
		if (_heroCards.Length == Table<GlobalTableData>.GetProperty ("MaxTeamMember").Note
		    && _selectIcons.Length == Table<GlobalTableData>.GetProperty ("MaxTeamMember").Note)
		{
			for (int i = 0; i < Table<GlobalTableData>.GetProperty ("MaxTeamMember").Note; ++i)
			{
				_heroCards[i].ChangeState (HeroUIConst.StateTypeCard.kNoTeamCard);
				_selectIcons[i].gameObject.SetActive(false);
			}
		}
		else
		{
			Debug.Log ("Fail to initialize card");
		}
	}

	// team 1 tab
	public void OnClickTeamOne()
	{
		// Acts only while this tab's toggle value is true.
		if(_tabs[(int)HeroUIConst.EnumTeamNum.kTeam1].value)
		{
			HeroTeamUI.Instance.SetSelectTeam(1);

			if (!_isFirstShow)
			{
			// Team 1 is always sent, while tabs 2 and 3 first check the team's first slot.
			_state.Send_C2S_Hero_Team((int)HeroUIConst.EnumTeamNum.kTeam1, HeroInven.Instance.HeroInvenData.party);
			}
			_isFirstShow = false;
		}
	}

	// team 2 tab
	public void OnClickTeamTwo()
	{
		if(_tabs[(int)HeroUIConst.EnumTeamNum.kTeam2].value)
		{
			HeroTeamUI.Instance.SetSelectTeam(2);
			if (!_isFirstShow)
			{
				// A team whose first slot is empty is not sent; teamChange loads it locally using
				// the one-based number.
				if (HeroInven.Instance.HeroInvenData.party[(int)HeroUIConst.EnumTeamNum.kTeam2][0] > 0)
				{
					_state.Send_C2S_Hero_Team((int)HeroUIConst.EnumTeamNum.kTeam2, HeroInven.Instance.HeroInvenData.party);
				}
				else
				{
					teamChange ((int)HeroUIConst.EnumTeamNum.kTeam2 + 1);
				}
			}
			_isFirstShow = false;
		}
	}

	// team 3 tab
	public void OnClickTeamThree()
	{
		if(_tabs[(int)HeroUIConst.EnumTeamNum.kTeam3].value)
		{
			HeroTeamUI.Instance.SetSelectTeam(3);
			if (!_isFirstShow)
			{
				if (HeroInven.Instance.HeroInvenData.party[(int)HeroUIConst.EnumTeamNum.kTeam3][0] > 0)
				{
					_state.Send_C2S_Hero_Team((int)HeroUIConst.EnumTeamNum.kTeam3, HeroInven.Instance.HeroInvenData.party);
				}
				else
				{
					teamChange ((int)HeroUIConst.EnumTeamNum.kTeam3 + 1);
				}
			}
			_isFirstShow = false;
		}
	}

	/// <summary>
	/// Resets the team type to kNormal, loads the one-based team and then rebuilds HeroUIShare so
	/// its party ordering follows the new team.
	/// </summary>
	public void teamChange(int team)
	{
		// state맞추기
		SwitchTeamState(HeroUIConst.StateTypeTeam.kNormal);
		Setup(team);
		if (HeroUIShare.Instance != null)
			HeroUIShare.Instance.Setup();
	}

	public void OnClickSlot (HeroUISlotHero selectCard)
	{
	}
	
	
	public int TeamGet ()
	{
		return _teamNum + 1;
	}
	
	public void SwitchTeamState (HeroUIConst.StateTypeTeam state)
	{
		_teamType = state;
	}

	public HeroUIConst.StateTypeTeam StateGet ()
	{
		return _teamType;
	}
	
	public void ClearPartyRegisterHero ()
	{
		// Zeroes the team and slot entries of _registerHero's partyData; nothing happens while it
		// is null.
		if (null != _registerHero)
		{
			_registerHero.partyData[(int)HeroUIConst.EnumReference.kParty_Team] = 0; 
			_registerHero.partyData[(int)HeroUIConst.EnumReference.kParty_Index] = 0; 
		}
	}

	// adv에서 파티 설정할 경우, TownLobby 보이지 않도록
	public void OnClickTeamManage()
	{
		// Picks the team content from the first active state object, checked in the order
		// adventure, PvP team, PvP arena, town battle. The town lobby is then hidden even when
		// none matched.
		if(HeroUIManager.Instance != null)
		{
			if(TownLobbyUI.Instance != null)
			{
				if(HeroUIStateAdv.Instance != null && HeroUIStateAdv.Instance.gameObject.activeSelf )
				{
					HeroUIManager.Instance.Show(HeroUIConst.ContentType.kAdvTeam);
				}
				else if(HeroUIStatePvpTeam.Instance != null && HeroUIStatePvpTeam.Instance.gameObject.activeSelf)
				{
					HeroUIManager.Instance.Show(HeroUIConst.ContentType.kPvpTeamTeam);
				}
				else if(HeroUIStatePvpArena.Instance != null && HeroUIStatePvpArena.Instance.gameObject.activeSelf )
				{
					HeroUIManager.Instance.Show(HeroUIConst.ContentType.kPvpArenaTeam);
				}
				else if(HeroUIStateTownBattle.Instance != null && HeroUIStateTownBattle.Instance.gameObject.activeSelf)
				{
					HeroUIManager.Instance.Show(HeroUIConst.ContentType.kTownBattleTeam);
				}

				TownLobbyUI.Instance.Hide();
			}
		}
	}

}
