/*
 * Builds the shared, scrollable list of hero cards shown next to the current hero screen,
 * filtering and ordering the player's heroes by the state HeroUIManager reports. Setup first calls
 * CardInit, which copies HeroInven's hero dictionary into _infoListsCopy, grows the card pool to
 * at least that many cards and hides them all. Each state branch then removes heroes from the copy
 * and fills cards from index zero with what remains. The sort buttons flip a direction flag,
 * record the sort type and rebuild through Setup, so _sortType and the flags persist between
 * rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Linq;


public class HeroUIShare : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake; any later copy destroys its own GameObject in Awake.
	/// </summary>
	public static HeroUIShare Instance;
	
	/// <summary>
	/// Setup tests only for kLevel, so kRank and kUnknown both take the rank ordering.
	/// </summary>
	public enum SortType
	{
		kUnknown = 0,
		kRank,
		kLevel,
	}

	/// <summary>
	/// Matched by index to the three keys in Localization; a fourth label would index past the key
	/// list.
	/// </summary>
	public UILabel[] _staticLabels;

	public HeroUIShareList		_state;						// box(list) ui

	public GameObject			_root;						// card가 들어갈 root
	public GameObject			_slot;						// card 원본
	public UIDraggableCamera	_scrollCamera;				// scroll component
	public UITable				_table;						// reposition를 적용받을 table

	public HeroUISlotHero		_baseCardObj;				// card object basic setting data
	public HeroUISlotHero[]		_teamCardObj;				// card object setting data

	public UISprite[]			_teamSprites;				// team check
	public UISprite[]			_teamCheckSprites;			// find possible team

	public SpringPosition		_springPosition;			// card scroll reset
	public UILabel				_heroInvenCount;			// card des value

	public UISprite				StarSortSprite;
	public UISprite				LevelSortSprite;




	/// <summary>
	/// Card pool reused across rebuilds; CardInit only ever adds to it and hides every card before
	/// each rebuild.
	/// </summary>
	private	List<HeroUISlotHero>		_cardObjs = new List<HeroUISlotHero> {};
	/// <summary>
	/// Working copy of HeroInven.Instance.InfoLists keyed by hero uid; Setup removes heroes from
	/// this dictionary as they are placed or filtered out, while the inventory's own dictionary
	/// keeps them.
	/// </summary>
	private Dictionary<int, HeroInfo>	_infoListsCopy;

	/// <summary>
	/// Rank is the default until a level sort click changes it.
	/// </summary>
	private HeroUIShare.SortType		_sortType = HeroUIShare.SortType.kRank;
	/// <summary>
	/// Each flag is flipped by its sort click before the rebuild, and only the upgrade branch of
	/// Setup reads them.
	/// </summary>
	private bool						b_IsForwardSortRank = true;
	private bool						b_IsForwardSortLevel = true;


	/// <summary>
	/// Returns the live pool list, so callers see cards that later rebuilds add.
	/// </summary>
	public List<HeroUISlotHero> HeroUICardLists { get { return _cardObjs; } }

	/// <summary>
	/// The duplicate check destroys the whole GameObject, not just this component, and returns
	/// before Instance is touched.
	/// </summary>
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
		string [] LocalizationTextList = 
		{
			"HeroInven", 
			"OrderByGrade", 
			"OrderByLevel",
		};

		// A null label is logged instead of set.
		for(int i=0; i<_staticLabels.Length; i++)
		{
			if(_staticLabels[i] != null  &&  LocalizationTextList[i] != null)
			{
				_staticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(LocalizationTextList[i]);
			}
			
			else
			{
				Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
			}
		}

	}






	// card task of on stage change
	public void Setup ()
	{


		// Does nothing unless both HeroUIManager and HeroUIShareList instances exist.
		if(HeroUIManager.Instance != null && HeroUIShareList.Instance != null)
		{
			CardInit();

			HeroUISlotHero.ResetCardObjNum();

			switch(HeroUIManager.Instance.GetState())
			{
			// Team and adventure screens show every hero: the selected team's members first, then
			// the other teams' members, all marked kParty, then the remaining heroes sorted.
			case HeroUIConst.StateType.kStateTeam:
			case HeroUIConst.StateType.kStateAdv:
				if(HeroUIStateTeam.Instance != null && HeroUITeam.Instance != null && _cardObjs != null)
				{
					// TeamGet is one-based, so the value is range-checked and then decremented to
					// index party.
					int teamNum = HeroUITeam.Instance.TeamGet();
					int[][]	party = HeroInven.Instance.HeroInvenData.party;
					int[]	members = new int[Table<GlobalTableData>.GetProperty ("MaxTeamNum").Note];
					int		cardCnt = 0;
					if(teamNum > 0 && teamNum <= Table<GlobalTableData>.GetProperty ("MaxTeamMember").Note)
					{
						for (int i = 0; i < members.Length; i++)
						{
							members[i] = i + 1;
						}

						int uid = 0;
						teamNum -= 1;

						// A uid of 0 is an empty slot; each placed hero is removed from the copy
						// so it cannot appear again in a later team or among the unassigned
						// heroes.
						for (int i = 0; i < party[teamNum].Length; i++)
						{
							uid = party[teamNum][i];
							if(uid != 0 && _infoListsCopy.ContainsKey(uid))
							{
								_cardObjs[cardCnt].Setup(_state, _infoListsCopy[uid], _scrollCamera);
								_cardObjs[cardCnt].ChangeState(HeroUIConst.StateTypeCard.kParty);
								++cardCnt;

								_infoListsCopy.Remove(uid);
							}

						}
						

						members[teamNum] = 0;

						// Other teams follow in index order; with team 2 selected, cards hold team
						// 2's heroes, then team 1's, then team 3's.
						for (int i = 0; i < members.Length; i++)
						{
							if(i == teamNum)
								continue;

							for (int memberNum = 0; memberNum < party[i].Length; memberNum++)
							{
								uid = party[i][memberNum];
								if(uid != 0 && _infoListsCopy.ContainsKey(uid))
								{
									_cardObjs[cardCnt].Setup(_state, _infoListsCopy[uid], _scrollCamera);
									_cardObjs[cardCnt].ChangeState(HeroUIConst.StateTypeCard.kParty);
									++cardCnt;

									_infoListsCopy.Remove(uid);
								}
							}
						}




						// What is left has no party slot; it is sorted only when at least two
						// remain, and these cards are not switched to kParty.
						ICollection<HeroInfo> infoLists = _infoListsCopy.Values;
						List<HeroInfo> userHeroList = new List<HeroInfo> ();

						if (infoLists != null && infoLists.Count > 0)
						{
							userHeroList = infoLists.ToList ();

							if(userHeroList.Count >= 2)
							{
								if (_sortType == HeroUIShare.SortType.kLevel)
									userHeroList.Sort ((HeroInfo x, HeroInfo y) => { return (HeroSortLevel (x, y)); });
								else
									userHeroList.Sort ((HeroInfo x, HeroInfo y) => { return (HeroSortRank (x, y)); });
							}
						}

						// cardCnt continues after the party cards. Every hero is placed at most
						// once and CardInit sized the pool to the full inventory, so the index
						// stays in range.
						foreach (HeroInfo hero in userHeroList)
						{
							_cardObjs[cardCnt++].Setup(_state, hero, _scrollCamera);
						}
					}
				}
				break;

			// The upgrade screen offers only eligible materials. It drops the active hero, every
			// party member, heroes placed on a non-castle building, non-Material_Combine heroes
			// and heroes below a grade threshold.
			case HeroUIConst.StateType.kStateUP:
				if(_cardObjs != null)
				{
					int[][]	party = HeroInven.Instance.HeroInvenData.party;
					int		cardCnt = 0;
					int		uid = HeroInven.Instance.ActiveHero.uid;


					if(uid > 0 && _infoListsCopy.ContainsKey(uid))
						_infoListsCopy.Remove(uid);


					if(party != null)
					{
						// party is indexed up to the table limits, so every team row must hold at
						// least MaxTeamMember entries.
						for (int teamCnt = 0; teamCnt < Table<GlobalTableData>.GetProperty ("MaxTeamNum").Note; teamCnt++)
						{
							for (int memCnt = 0; memCnt < Table<GlobalTableData>.GetProperty ("MaxTeamMember").Note; memCnt++)
							{
								uid = party[teamCnt][memCnt];
								if(uid != 0 && _infoListsCopy.ContainsKey(uid))
								{
									_infoListsCopy.Remove(uid);
								}
							}
						}
					}


					if(_infoListsCopy.Count > 0)
					{

						// Keys are collected first and removed after the loop because a Dictionary
						// cannot be modified while it is being enumerated.
						List<int> removeTownHero = new List<int>();
						foreach( KeyValuePair<int,HeroInfo> hero in _infoListsCopy )
						{
							if(hero.Value.town_object_seq > 0)
							{
								// Heroes placed in the castle stay eligible; any other placement
								// removes them.
								if(HeroInven.Instance.GetTypeFromBuildingUid(hero.Value.town_object_seq) != HeroInven.PlacementEnum.kCastle)
								{
									removeTownHero.Add(hero.Key);
								}
							}
						}

						if(removeTownHero.Count > 0)
						{
							for (int i = 0; i < removeTownHero.Count; i++)
							{
								_infoListsCopy.Remove(removeTownHero[i]);
							}
						}
					}


					if(_infoListsCopy.Count > 0)
					{
						List<int> heroTypeChange = new List<int>();
						foreach (KeyValuePair<int,HeroInfo> hero in _infoListsCopy)
						{
							if(hero.Value.tableData.HeroType != (int)HeroType.Material_Combine)
							{
								heroTypeChange.Add(hero.Key);
							}

						}

						if(heroTypeChange.Count > 0)
						{
							for (int i = 0; i < heroTypeChange.Count; i++)
							{
								_infoListsCopy.Remove(heroTypeChange[i]);
							}
						}


						List<int> enableGrade = new List<int>();
						foreach (KeyValuePair<int,HeroInfo> hero in _infoListsCopy)
						{
							// Integer division: an active hero at enchant 25 gives 25/10+1 = 3, so
							// grade 1 and 2 heroes are removed and grade 3 and above stay.
							if(HeroInven.Instance.ActiveHero.enchant/10+1 > hero.Value.tableData.Grade)
							{
								enableGrade.Add(hero.Key);
							}

						}

						for (int i = 0; i < enableGrade.Count; i++)
						{
							_infoListsCopy.Remove(enableGrade[i]);
						}

					}


					ICollection<HeroInfo> infoLists = _infoListsCopy.Values;
					List<HeroInfo> userHeroList = new List<HeroInfo> ();

					if (infoLists != null && infoLists.Count > 0)
					{
						userHeroList = infoLists.ToList ();

						if(userHeroList.Count >= 2)
						{
							if (_sortType == HeroUIShare.SortType.kLevel)
							{
								// HeroSortLevel returns -1 when its first argument has the higher
								// level. Passing (y, x) therefore lists a level 5 hero before a
								// level 9 one, and (x, y) lists the level 9 one first. The arrow
								// sprite is turned 180 degrees about the vertical axis for the
								// first order and reset for the second.
								if (b_IsForwardSortLevel == true)
								{
									userHeroList.Sort ((HeroInfo x, HeroInfo y) => { return (HeroSortLevel (y, x)); });	// high to low
									if (LevelSortSprite != null)
					                    LevelSortSprite.transform.rotation = Quaternion.Euler(Vector3.up * 180f);
							    }
								else
								{
									userHeroList.Sort ((HeroInfo x, HeroInfo y) => { return (HeroSortLevel (x, y)); });	// low to high
									if (LevelSortSprite != null)
										LevelSortSprite.transform.rotation = Quaternion.Euler(Vector3.zero);
								}
							}
					        else
					        {
					            if (b_IsForwardSortRank == true)
					            {
					                userHeroList.Sort((HeroInfo x, HeroInfo y) => { return (HeroSortRank(y, x)); });    // high to low
					                if (StarSortSprite != null)
					                    StarSortSprite.transform.rotation = Quaternion.Euler(Vector3.up * 180f);
					            }
					            else
					            {
					                userHeroList.Sort((HeroInfo x, HeroInfo y) => { return (HeroSortRank(x, y)); });    // low to high
					                if (StarSortSprite != null)
					                    StarSortSprite.transform.rotation = Quaternion.Euler(Vector3.zero);
					            }
					        }
						}
					}

					foreach (HeroInfo hero in userHeroList)
					{
						_cardObjs[cardCnt++].Setup(_state, hero, _scrollCamera);
					}

					// Every card from cardCnt to the end of the pool received no hero in this pass
					// and is switched to kSelectClickEnable.
					for (int i = cardCnt; i < _cardObjs.Count; i++)
					{
						_cardObjs[i].ChangeState(HeroUIConst.StateTypeCard.kSelectClickEnable);
					}
				}
				break;
			
			// The mix screen drops the active hero, every party member and any hero placed on a
			// town building, the castle included. It then shows only heroes at max level, at their
			// table's MaxUpgrade and at the active hero's grade.
			case HeroUIConst.StateType.kStateMix:
				if(HeroUIStateMix.Instance != null && HeroUIMix.Instance != null && _cardObjs != null)
				{
					int[][]	party = HeroInven.Instance.HeroInvenData.party;
					int		cardCnt = 0;
					int		uid = HeroInven.Instance.ActiveHero.uid;

					if(uid > 0 && _infoListsCopy.ContainsKey(uid))
						_infoListsCopy.Remove(uid);


					if(party != null)
					{
						for (int teamCnt = 0; teamCnt < Table<GlobalTableData>.GetProperty ("MaxTeamNum").Note; teamCnt++)
						{
							for (int memCnt = 0; memCnt < Table<GlobalTableData>.GetProperty ("MaxTeamMember").Note; memCnt++)
							{
								uid = party[teamCnt][memCnt];
								if(uid != 0 && _infoListsCopy.ContainsKey(uid))
								{
									_infoListsCopy.Remove(uid);
								}
							}
						}
					}


					if(_infoListsCopy.Count > 0)
					{


						List<int> removeTownHero = new List<int>();
						foreach( KeyValuePair<int,HeroInfo> hero in _infoListsCopy )
						{
							if(hero.Value.town_object_seq > 0)
							{
								removeTownHero.Add(hero.Key);
							}
						}

						if(removeTownHero.Count > 0)
						{
							for (int i = 0; i < removeTownHero.Count; i++)
							{
								_infoListsCopy.Remove(removeTownHero[i]);
							}
						}
					}



					ICollection<HeroInfo> infoLists = _infoListsCopy.Values;
					List<HeroInfo> userHeroList = new List<HeroInfo> ();

					if (infoLists != null && infoLists.Count > 0)
					{
						userHeroList = infoLists.ToList ();

						if(userHeroList.Count >= 2)
						{
							if (_sortType == HeroUIShare.SortType.kLevel)
								userHeroList.Sort ((HeroInfo x, HeroInfo y) => { return (HeroSortLevel (x, y)); });
							else
								userHeroList.Sort ((HeroInfo x, HeroInfo y) => { return (HeroSortRank (x, y)); });
						}
					}

					foreach (HeroInfo hero in userHeroList)
					{
						// Filtering happens after sorting, so the matches keep the sorted order
						// and cardCnt counts only them.
						if(hero.level == Table<GlobalTableData>.GetProperty ("MaxHeroLevel").Note
						   && hero.enchant == HeroTable.GetProperty (hero.hero_table_id).MaxUpgrade
						   && hero.tableData.Grade == HeroInven.Instance.ActiveHero.tableData.Grade
						   )	//Max 조건에만 해당 가능하도록
						{
							_cardObjs[cardCnt++].Setup(_state, hero, _scrollCamera);
						}
					}
				}
				break;
			
			// These states fall through to default and add no heroes to the cards CardInit hid;
			// the layout reset below still runs.
			case HeroUIConst.StateType.kStateInfo:
			
			case HeroUIConst.StateType.kStateEquip:
			
			case HeroUIConst.StateType.kStateBegin:
			
			case HeroUIConst.StateType.Unknown:

			default:
				Debug.Log("No StateType of HeroUI");
				break;
			}

			// Runs after every branch. It lays the table out again, disables the SpringPosition
			// and moves the scroll camera back to its local origin.
			_table.Reposition();
			_springPosition.enabled = false;
			_scrollCamera.transform.localPosition = Vector3.zero;
		
		}
	}

	// card 초기화
	private void CardInit ()
	{
		// A fresh copy is taken on each call; if InfoLists is null, the previous copy is kept as
		// it is.
		if(HeroInven.Instance.InfoLists != null)
		{
			if(_infoListsCopy != null)
			{
				_infoListsCopy.Clear();
				_infoListsCopy = null;
			}

			_infoListsCopy = new Dictionary<int, HeroInfo> (HeroInven.Instance.InfoLists);
		}


		if(_infoListsCopy != null && _cardObjs != null
		   && _root != null && _slot != null && _scrollCamera != null && _table != null)
		{
			int listCount	= _infoListsCopy.Count;
			int cardCount	= _cardObjs.Count;

			// Adds cards only while the pool is smaller than the hero count. With 12 heroes and 8
			// cards, four are instantiated from _slot under _root and cardCount ends at 12; a
			// larger pool is not shrunk.
			for(;listCount-cardCount>0;++cardCount)
			{
				_cardObjs.Add(NGUITools.AddChild(_root, _slot).GetComponent<HeroUISlotHero>());
 
			}

			for(int i=0;i<cardCount;++i)
			{
				if(_cardObjs[i].gameObject.activeSelf)
					NGUITools.SetActiveSelf(_cardObjs[i].gameObject, false);
			}

			
			//HeroInven, card des
			if(HeroInven.Instance != null && HeroInven.Instance.InfoLists != null
			   && UserInfo.Instance != null && UserInfo.Instance.UserInfoData != null
			   && UserInfo.Instance.UserInfoData.accountInfo != null)
				_heroInvenCount.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("HeroUIEquip_ItemInvenCnt_Label"), HeroInven.Instance.InfoLists.Count, UserInfo.Instance.UserInfoData.accountInfo.heroInvenCount);

		}
	}


	/// <summary>
	/// Every rank click reverses the upgrade list's direction. After the cards are refilled,
	/// selections held by HeroUIUP are cancelled.
	/// </summary>
	public void OnClickSortRank()
	{
		b_IsForwardSortRank = !b_IsForwardSortRank;
		_sortType = HeroUIShare.SortType.kRank;
		Setup();
		HeroUIUP.Instance.CancelAllSelect();
	}

	public void OnClickSortLevel()
	{
		b_IsForwardSortLevel = !b_IsForwardSortLevel;
		_sortType = HeroUIShare.SortType.kLevel;
		Setup();
		HeroUIUP.Instance.CancelAllSelect();
	}

	/// <summary>
	/// Comparison for List.Sort: -1 puts src first. It favours the higher grade, then the higher
	/// enchant, then the higher level, and returns 0 only when all three match. Grade 3 enchant 5
	/// against grade 3 enchant 2 gives -1; a null hero or tableData gives 1.
	/// </summary>
	private int HeroSortRank(HeroInfo src, HeroInfo dest)
	{
		if (src != null && src.tableData != null && dest != null && dest.tableData != null)
		{
			if (src.tableData.Grade > dest.tableData.Grade)
				return -1;
			else if (src.tableData.Grade == dest.tableData.Grade)
			{
				if (src.enchant > dest.enchant)
					return -1;
				else if (src.enchant == dest.enchant)
				{
					if ((src.level) > (dest.level))
						return -1;
					else if (src.level == dest.level)
					{
						return 0;
					}
					else
						return 1;
				}
				else
					return 1;
			}
			else
				return 1;
		}
		return 1;
	}

	/// <summary>
	/// Same scheme as HeroSortRank with the keys in the order level, enchant, grade: level 10
	/// against level 10 with enchants 4 and 7 gives 1, so the second hero goes first.
	/// </summary>
	private int HeroSortLevel(HeroInfo src, HeroInfo dest)
	{
		if (src != null && src.tableData != null && dest != null && dest.tableData != null)
		{
			if ((src.level) > (dest.level))
				return -1;
			else if (src.level == dest.level)
			{
				if (src.enchant > dest.enchant)
					return -1;
				else if (src.enchant == dest.enchant)
				{
					if ((src.tableData.Grade) > (dest.tableData.Grade))
						return -1;
					else if (src.tableData.Grade == dest.tableData.Grade)
					{
						return 0;
					}
					else
						return 1;
				}
				else
					return 1;
			}
			else
				return 1;
		}
		return 1;
	}



}
