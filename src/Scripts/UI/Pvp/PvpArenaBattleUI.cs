/*
 * Runs the in-game HUD for a PVP arena battle, reached by other code through the static Instance.
 * It passes skill, base-attack and hero-swap input to PlayerManager, fills the enemy hero slots
 * from PvpArenaManager's user info, and shows the kill, assist, death, buff and "user joined"
 * popups. Every frame, Update reads PvpArenaManager's ready packet to switch the waiting labels
 * and slide the countdown panel. Show resets the rank slots, creates the buff tooltip, fills the
 * summon slots and works out the auto-skill flag, and Hide clears the enemy slots. Leaving goes
 * from OnClickBackButton through a confirm box to OnExitPvpArena and then GoBack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 아레나 인게임
public class PvpArenaBattleUI : MonoBehaviour
{
	public	const	int	kPvpArenaMaxUser	= 7;

	/// <summary>
	/// Set only by the first instance to run Awake, and never cleared in this class, so any later
	/// instance leaves it pointing at the first one.
	/// </summary>
	public	static	PvpArenaBattleUI	Instance;

	/// <summary>
	/// ResetSkillButton resets the cooldown of each non-null entry; the OnSkill handlers pass the
	/// fixed numbers 1 to 4 to PlayerManager rather than indexes into this array.
	/// </summary>
	public SkillButton[]	_skillButton;
	public SkillButton	_accessorySkillButton;

	public UITable									_partyHeroSlotTable;
	/// <summary>
	/// Indexed by party hero index. SetHeroSlotActive turns slots on and off, and ChangeHeroSlot
	/// and ResponUpdateHeroSlot rename and rescale only the active ones.
	/// </summary>
	public PartyHeroSlot[]							_partyHeroSlot;

	public UILabel	_label_CountDownTime;

	/// <summary>
	/// Slot for the local player; its _userUID and _heroIcon are used to tell the player apart from
	/// other users in the kill, assist, death and buff handlers.
	/// </summary>
	public PvpArenaPlayerSlot					_arenaBattleRankListPlayer;
	/// <summary>
	/// Slots for the other users, searched by _userUID for buff icons, hero icons and retargeting.
	/// </summary>
	public PvpArenaPlayerSlot[]					_arenaBattleRankList;

	public UILabel	_label_Join_Other_User_Id;

	public UILabel	_label_Last_Time;
	public UILabel	_label_Battle_Wait;

	public UILabel	_label_Wait_Explain;
	public GameObject _obj_Wait_Explain;

	public GameObject	_objCountDown;

	// battle buff tooltip
	public GameObject	_positionBuffToolTip;
	public GameObject	_prefabBuffToolTip;
	/// <summary>
	/// Created lazily by the first Show that has both the position and prefab objects, then reused
	/// by later Shows.
	/// </summary>
	public BattleBuffToolTip	_battleBuffToolTipUI	= null;

	public GameObject	_effectKill;
	public GameObject	_effectAssist;
	public GameObject	_effectDeath;
	/// <summary>
	/// The single buff effect spawned by SetCreateBuff; a new call destroys the previous one first.
	/// </summary>
	private GameObject	_buffObject;

	/// <summary>
	/// Slot index of the hero being played; SetPartyHeroSlotPosition leaves this slot's position
	/// alone.
	/// </summary>
	private int	_selectHeroIdx	= 0;

	public UIPanel			_panel_KillAssist;
	public UISprite			_sprite_Attacker;
	public UISprite			_sprite_Target;
	public UILabel			_label_KillAssist;

	public List<PAUserHeroInfo>		arenaList		= new List<PAUserHeroInfo>();
	/// <summary>
	/// Filled once by UpdateBattleSlotUI with every arena user except the local one; ClearEnemySlot
	/// empties it so the next update rebuilds it.
	/// </summary>
	public List<PAUserHeroInfo>		otherUserList	= new List<PAUserHeroInfo>();
	public List<int>				otherUserRankList	= new List<int>();

	public Animation									_ani_CountDown;

	/// <summary>
	/// True from Show until Hide.
	/// </summary>
	private bool	_isShowUI = false;
	public bool IsShowUI
	{
		get { return _isShowUI; }
	}

	//-----------------------------------------------------------------------------
	#region	battle BattleUpButtonUI
	public BattleHeroSlotUI[]	SummonHeroSlot;
	public UIButton				BaseAttackBtn;
	#endregion
	//-----------------------------------------------------------------------------

	//-----------------------------------------------------------------------------
	#region	battle BattleRightUI
	public PvpArenaBattleSlotUI[]	EnemySlots;
	#endregion
	//-----------------------------------------------------------------------------
	
	//-----------------------------------------------------------------------------
	#region	MonoBehaviour Funcitons
	void Awake()
	{
		// Only the first instance registers itself and is hidden at once, so the HUD stays
		// inactive until Show; Hide also closes the simple chat and clears the enemy slots.
		if (Instance == null)
		{
			Instance = this;
			Hide();
		}
	}

	void Start()
	{
		if (_label_Join_Other_User_Id.gameObject.activeSelf)
			_label_Join_Other_User_Id.gameObject.SetActive(false);

		if(_label_Battle_Wait != null)
			_label_Battle_Wait.text = InGameMessageTable.GetPropertyFromLanguage("PvpArenaUI_label_Battle_Wait");

		if(_label_Wait_Explain != null)
			_label_Wait_Explain.text = string.Format( InGameMessageTable.GetPropertyFromLanguage("PvpArena_label_Wait_Explain"), Table<GlobalTableData>.GetProperty("ArenaStartUserCount").Note );
		
		// At start _selectHeroIdx is 0, so every other slot has its local y set to 0.
		SetPartyHeroSlotPosition();
	}

	void Update()
	{
		// Escape does nothing while the tutorial UI is active, while a scenario tutorial is
		// playing, or while the arena result UI is visible; otherwise it acts as the back button.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (TutorialUI.Instance == null || false == TutorialUI.Instance.gameObject.activeSelf)
			{
				if (!ScenarioTutorialManager.Instance._isScenarioTutorialPlay)
				{
                    if (PvpArenaResultUI.Instance != null && PvpArenaResultUI.Instance.gameObject.activeInHierarchy == true)
                    {

                    }
                    else
                    {
                        OnClickBackButton();
                    }
				}
			}
		}
		#region S2C_PvpArenaReady
		// The wait label stays visible until the ready packet reports is_start, and it is updated
		// every frame.
		if (_label_Battle_Wait != null)
		{
			if (PvpArenaManager.Instance._pvpArenaReady.is_start == true)
			{
				_label_Battle_Wait.gameObject.SetActive(false);
			}
			else
			{
				_label_Battle_Wait.gameObject.SetActive(true);
			}
		}

		if (_label_Wait_Explain != null && _obj_Wait_Explain != null)
		{
			// The explanation object is shown only while a ready packet exists and the battle has
			// not started; it is hidden when there is no packet.
			if(PvpArenaManager.Instance._pvpArenaReady != null && PvpArenaManager.Instance._pvpArenaReady.is_start == false)
			{
				_obj_Wait_Explain.gameObject.SetActive(true);
			}
		    else
		    {
				_obj_Wait_Explain.gameObject.SetActive(false);
		    }
		}

		// After the start, MoveCountDownPanel is called every frame, so the same tweens toward the
		// same target positions are issued again each frame.
		if (PvpArenaManager.Instance._pvpArenaReady != null && PvpArenaManager.Instance._pvpArenaReady.is_start)
			MoveCountDownPanel();
		#endregion
	}
	#endregion
	//-----------------------------------------------------------------------------
	
	//-----------------------------------------------------------------------------
	#region	InstanceDungeon Functions
	public void Show()
	{
		gameObject.SetActive(true);

		// Every rank slot starts hidden on each Show, including the local player's.
		_arenaBattleRankListPlayer.Hide();
		for (int i = 0; i < _arenaBattleRankList.Length; i++)
		{
			_arenaBattleRankList[i].Hide();
		}

		// The tooltip is added as a child of _positionBuffToolTip only once; later Shows just
		// refresh it for the arena battle type.
		if (_battleBuffToolTipUI == null && _positionBuffToolTip != null && _prefabBuffToolTip != null)
		{
			GameObject	obj	= NGUITools.AddChild(_positionBuffToolTip, _prefabBuffToolTip);
			if (obj != null)
				_battleBuffToolTipUI	= obj.GetComponent<BattleBuffToolTip>();
		}
		if (_battleBuffToolTipUI != null)
			_battleBuffToolTipUI.SetPotionBuff(BattleBuffToolTip.BattleType.kArena);

		if (_panel_KillAssist.gameObject.activeSelf)
			_panel_KillAssist.gameObject.SetActive(false);

		// Summon slots are rebuilt from the current hero placement each time the HUD is shown.
		InitSummonHeroSlot();

		_isShowUI = true;

		// Auto skill needs both thresholds. Example: VIP grade 3 against a VipAutoSkill of 2
		// passes, but account level 9 against a LevelAutoSkill of 10 fails, so the flag is false.
		// ChangeHeroSlot copies this flag onto the heroes.
		b_IsAutoSkill = UserInfo.Instance.GetVipGrade() >= Table<GlobalTableData>.GetProperty("VipAutoSkill").Note 
						&& UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("LevelAutoSkill").Note;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		_isShowUI = false;

		if (ChattingUI.Instance != null)
			ChattingUI.Instance.HideSimpleChat();
		
		// Clearing the enemy slots also empties otherUserList, so the next battle refills it from
		// fresh user info.
		ClearEnemySlot();
	}

	/// <summary>
	/// Makes the first rank slot marked IsTarget, whose user still has a pvp character, the
	/// player's target. If no slot qualifies, the current target is left as it is.
	/// </summary>
	public void SetRetarget()
	{
		for( int i=0; i < _arenaBattleRankList.Length; i++)
		{
			if (_arenaBattleRankList[i].IsTarget && CharacterManager.Instance.GetPvpCharacter(_arenaBattleRankList[i]._userUID) != null)
			{
				PlayerManager.Instance.GetPlayCharacter()._target = CharacterManager.Instance.GetPvpCharacter(_arenaBattleRankList[i]._userUID);

				return;
			}
		}		
	}

	/// <summary>
	/// Removes the selection highlight from every non-null rank slot, then refreshes the rank list.
	/// </summary>
	public void ClearTarget()
	{
		for (int i = 0; i < _arenaBattleRankList.Length; i++)
		{
			if (_arenaBattleRankList[i] != null)
				_arenaBattleRankList[i].SetSelectBG(false);
		}

		UpdateBattleRankList();
	}
	#endregion
	//-----------------------------------------------------------------------------

	//-----------------------------------------------------------------------------
	#region UI Event Function
	public void OnSkill1()
	{
		// If the player is targeting itself, that target is dropped first. SetRetarget can then
		// pick a marked enemy, and skill 1 is used only if a play character exists.
		if (PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter() != null &&
			PlayerManager.Instance.GetPlayCharacter()._target != null && PlayerManager.Instance.GetPlayCharacter()._target == PlayerManager.Instance.GetPlayCharacter())
		{
			PlayerManager.Instance.GetPlayCharacter()._target = null;
			UpdateBattleRankList();
		}

		SetRetarget();

		if (PlayerManager.Instance && PlayerManager.Instance.GetPlayCharacter())
			PlayerManager.Instance.UseSkill(1);
	}

	public void OnSkill2()
	{
		// Same steps as OnSkill1, for skill 2.
		if (PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter() != null &&
			PlayerManager.Instance.GetPlayCharacter()._target != null && PlayerManager.Instance.GetPlayCharacter()._target == PlayerManager.Instance.GetPlayCharacter())
		{
			PlayerManager.Instance.GetPlayCharacter()._target = null;
			UpdateBattleRankList();
		}

		SetRetarget();

		if (PlayerManager.Instance && PlayerManager.Instance.GetPlayCharacter())
			PlayerManager.Instance.UseSkill(2);
	}

	public void OnSkill3()
	{
		// Same steps as OnSkill1, for skill 3.
		if (PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter() != null && 
			PlayerManager.Instance.GetPlayCharacter()._target != null && PlayerManager.Instance.GetPlayCharacter()._target == PlayerManager.Instance.GetPlayCharacter())
		{
			PlayerManager.Instance.GetPlayCharacter()._target = null;
			UpdateBattleRankList();
		}

		SetRetarget();

		if (PlayerManager.Instance && PlayerManager.Instance.GetPlayCharacter())
			PlayerManager.Instance.UseSkill(3);
	}

	public void OnSkill4()
	{
		// Same steps as OnSkill1, for skill 4.
		if (PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter() != null && 
			PlayerManager.Instance.GetPlayCharacter()._target != null && PlayerManager.Instance.GetPlayCharacter()._target == PlayerManager.Instance.GetPlayCharacter())
		{
			PlayerManager.Instance.GetPlayCharacter()._target = null;
			UpdateBattleRankList();
		}

		SetRetarget();

		if (PlayerManager.Instance && PlayerManager.Instance.GetPlayCharacter())
			PlayerManager.Instance.UseSkill(4);
	}

	public void OnAccessorySkillClick()
	{
		// Same steps as OnSkill1, but it fires the accessory skill.
		if (PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter() != null &&
			PlayerManager.Instance.GetPlayCharacter()._target != null && PlayerManager.Instance.GetPlayCharacter()._target == PlayerManager.Instance.GetPlayCharacter())
		{
			PlayerManager.Instance.GetPlayCharacter()._target = null;
			UpdateBattleRankList();
		}

		SetRetarget();

		if (PlayerManager.Instance && PlayerManager.Instance.GetPlayCharacter())
			PlayerManager.Instance.UseSkillAccessorySkill();
	}
	
	public void OnBaseAttackClick()
	{
		// Drops a self-target like the skill handlers do but does not call SetRetarget; the attack
		// is sent only while the play character is alive.
		if (PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter() != null && 
			PlayerManager.Instance.GetPlayCharacter()._target != null && PlayerManager.Instance.GetPlayCharacter()._target == PlayerManager.Instance.GetPlayCharacter())
		{
			PlayerManager.Instance.GetPlayCharacter()._target = null;
			UpdateBattleRankList();
		}

		if (PlayerManager.Instance && PlayerManager.Instance.GetPlayCharacter() && !PlayerManager.Instance.GetPlayCharacter().IsDead)
			PlayerManager.Instance.UsePvpBaseAttack();
	}

	/// <summary>
	/// Teardown order: hide the respawn UI, stop the death coroutine, request arena info, clear
	/// heroes, load the town, close the arena socket, hide this HUD, and stop all characters.
	/// </summary>
	public void GoBack()
	{
		PvpArenaResponUI.Instance.gameObject.SetActive(false);
		PvpArenaManager.Instance.StopPlayerDeadCoroutine();

		PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Info();

		PlayerManager.Instance.ClearHero();
		TownInfo.Instance.LoadTownWithPvpArenaPlay();

		ArenaSocket.Instance.CloseSocket();

		Hide();

		CharacterManager.Instance.SetAllStop();
	}

	/// <summary>
	/// A shorter exit than GoBack: no arena info request, no respawn UI or death coroutine
	/// handling, and no character stop before the lobby loads.
	/// </summary>
	public	void	GoLobby()
	{
		PlayerManager.Instance.ClearHero();

		ArenaSocket.Instance.CloseSocket();

		TownInfo.Instance.LoadTownLobby();

		Hide();
	}

	//Esc key Up
	public void OnClickBackButton()
	{
		// An open chat takes the back press and closes. Otherwise an open message box is closed,
		// or else an exit confirm box is pushed whose buttons call the named methods on this
		// gameObject.
		if (ChattingUI.Instance != null && ChattingUI.Instance.IsShow)
		{
			ChattingUI.Instance.Hide();
			return;
		}

		if (MessageBoxUI.Instance.gameObject.activeInHierarchy)
		{
			MessageBoxUI.Instance.Hide();
		}
		else
		{			
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Scuffle_Text_Exit"), this.gameObject, "OnExitPvpArena",
			InGameMessageTable.GetPropertyFromLanguage("TownBattleStopOK"), this.gameObject, "StopCancel", InGameMessageTable.GetPropertyFromLanguage("TownBattleStopCancel"));
		}		
	}

	public void OnExitPvpArena()
	{		
		// The battle-out message is sent before GoBack closes the arena socket and hides the HUD;
		// the result UI and the battle-start flag are cleared afterwards.
		PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Battle_Out();

		GoBack();

		if (PvpArenaResultUI.Instance.gameObject.activeSelf)
		{
			PvpArenaResultUI.Instance.gameObject.SetActive(false);
		}

		if (PlayerManager.Instance != null && PlayerManager.Instance._bBattleStart)
		{
			PlayerManager.Instance._bBattleStart = false;
		}
	}

	void OnPvpArenaBattleMouseDown()
	{
		// Flags a left-button press on Main only while the play character exists and is alive.
		if (Main.Instance != null && PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter() && !PlayerManager.Instance.GetPlayCharacter().IsDead)
		{
			Main.Instance.onLeftButtonDown = true;
		}
	}
	#endregion
	//-----------------------------------------------------------------------------

	//-----------------------------------------------------------------------------
	#region	partyHero Slot Functions
	public void SetHeroSlotActive(int heroCount)
	{
		// Turns on the first heroCount slots and turns off the rest. Example: with 5 slots and
		// heroCount 3, slots 0 to 2 are on and 3 to 4 are off; 0 or less turns all of them off.
		for (int i = 0; i < _partyHeroSlot.Length; i++)
		{
			if(i < heroCount)
			{
				_partyHeroSlot[i].gameObject.SetActive(true);
			}
			else
			{
				_partyHeroSlot[i].gameObject.SetActive(false);
			}
		}
	}

	public void SetPartyHeroSlotPosition()
	{
		for (int i = 0; i < _partyHeroSlot.Length; i++)
		{
			if (_selectHeroIdx != i)
			{
				// Keeps x and z and sets y to 0 for every slot except the selected one.
				_partyHeroSlot[i].gameObject.transform.localPosition = new Vector3(_partyHeroSlot[i].gameObject.transform.localPosition.x, 0, _partyHeroSlot[i].gameObject.transform.localPosition.z);
			}
		}
	}

	public void HeroSlotEffectHide()
	{
		for (int i = 0; i < _partyHeroSlot.Length; i++)
		{
			_partyHeroSlot[i].HideEffect();
		}
	}

	public void ChangeHeroSlot(int selectIdx)
	{
        // Hero swaps are ignored while the arena manager marks the player as dead.
        if (PvpArenaManager.Instance._isDead) return;

		_selectHeroIdx = selectIdx;
		for (int i = 0; i < _partyHeroSlot.Length; ++i)
		{
			if (_partyHeroSlot[i].gameObject.activeSelf == false) { continue; }

			// The selected slot is named with 0 and each other slot with 1 + its index, so sorting
			// by name puts the selected slot first. Example: selecting slot 2 of 3 gives the names
			// 0, 1 and 2 to slots 2, 0 and 1.
			if (selectIdx == i)
			{
				_partyHeroSlot[i].ScaleNormal();
				_partyHeroSlot[i].name = string.Format("{0}PartyHeroSlot", 0);
			}
			else
			{
				_partyHeroSlot[i].ScaleDown();
				_partyHeroSlot[i].name = string.Format("{0}PartyHeroSlot", 1 + i);
			}
		}

		_partyHeroSlotTable.Reposition();

		SetPartyHeroSlotPosition();
		// CurPlayCharacterIdx still points at the outgoing hero here, because ChangeCharacter runs
		// last; both the outgoing and incoming heroes get auto mode and the auto-skill flag.
		PlayerManager.Instance.Hero[PlayerManager.Instance.CurPlayCharacterIdx]._bAuto = true;
		PlayerManager.Instance.Hero[PlayerManager.Instance.CurPlayCharacterIdx]._isAutoSkill = b_IsAutoSkill;
		PlayerManager.Instance.Hero[selectIdx]._bAuto = true;
		PlayerManager.Instance.Hero[selectIdx]._isAutoSkill = b_IsAutoSkill;
		PlayerManager.Instance.ChangeCharacter(selectIdx);
	}
	
	public void ResponUpdateHeroSlot()
	{
		// Resets the selection to slot 0 with the same naming as ChangeHeroSlot, but it neither
		// resets positions nor switches the played character.
		_selectHeroIdx = 0;
		for (int i = 0; i < _partyHeroSlot.Length; ++i)
		{
			if (_partyHeroSlot[i].gameObject.activeSelf == false) { continue; }

			if (_selectHeroIdx == i)
			{
				_partyHeroSlot[i].ScaleNormal();
				_partyHeroSlot[i].name = string.Format("{0}PartyHeroSlot", 0);
			}
			else
			{
				_partyHeroSlot[i].ScaleDown();
				_partyHeroSlot[i].name = string.Format("{0}PartyHeroSlot", 1 + i);
			}
		}

		_partyHeroSlotTable.Reposition();
	}

	public void SetPartyHeroSlot(HeroCharacter hero, int heroIdx)
	{
		// heroIdx must lie within _partyHeroSlot.
		_partyHeroSlot[heroIdx].SetHero(hero, heroIdx);
	}
	
	public bool IsPartySlotWaitCoolTime(int idx)
	{
		return _partyHeroSlot[idx].IsWaitCoolTime();
	}

	public void UpdatePlayTime(int count)
	{
        // count is in seconds, shown as minutes and two-digit seconds. Example: 125 gives 2 and
        // "05".
        _label_CountDownTime.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("_label_TownBattleUI_CountDownTime"), count / 60, (count % 60).ToString("D2"));
	}
	#endregion
	//-----------------------------------------------------------------------------

	//-----------------------------------------------------------------------------
	#region	arena BattleRankList Functions
	public static int SortByKillCount(PAUserHeroInfo a, PAUserHeroInfo b)
	{
		// Descending comparison for List.Sort: a with 5 kills against b with 3 returns -1, so a
		// comes first.
		if (a.killCount < b.killCount) return 1;
		else if (a.killCount == b.killCount) return 0;
		else if (a.killCount > b.killCount) return -1;
		return 0;        
	}

	public static int SortByScore(PAUserHeroInfo a, PAUserHeroInfo b)
	{
		// Same descending order as SortByKillCount, by battleScore.
		if (a.battleScore < b.battleScore) return 1;
		else if (a.battleScore == b.battleScore) return 0;
		else if (a.battleScore > b.battleScore) return -1;
		return 0;        
	}

	public void UpdateKillCount()
	{
	}
	
	public	void	UpdateBattleRankList()
	{
	}

	public void UpdateBattleSlotUI()
	{
		// The list is built only when it is empty, so later calls reuse the same users until
		// ClearEnemySlot runs.
		if (otherUserList.Count == 0)
		{
			foreach (KeyValuePair<int, PAUserHeroInfo> ps in PvpArenaManager.Instance._pvpArenaUserInfo)
			{
				if (ps.Value.user_uid != PvpArenaManager.Instance._pvpArenaReady.user_uid)
				{
					otherUserList.Add(ps.Value);
				}
			}
		}

			// Only the first other user is shown. Slot i is used only if that user has a hero i:
			// the first pass shows the slot and sets its hero, uid, nickname and awake level, and
			// later passes update hp for heroes still alive. Example: with 3 heroes and 5 slots,
			// slots 3 and 4 are untouched.
			for (int i = 0; i < EnemySlots.Length; i++)
			{
				if (otherUserList.Count > 0)
				{
					if (i < otherUserList[0].heroCharacter.Length)
					{
						if (!EnemySlots[i].IsShow)
						{
							EnemySlots[i].Show();
							EnemySlots[i].SetSlot(otherUserList[0].heroCharacter[i], otherUserList[0].user_uid, otherUserList[0].nick_name);
							EnemySlots[i].SetAwakeLevel(otherUserList[0].hero[i].AwakeLevel);
						}
						else if (!otherUserList[0].heroCharacter[i].IsDead)
						{
							EnemySlots[i].SetDamage(otherUserList[0].heroCharacter[i]._hp);
						}
					}
				}
			}
	}

	public void ClearEnemySlot()
	{
		// Hides every shown enemy slot and empties otherUserList, so the next UpdateBattleSlotUI
		// rebuilds both.
		for (int i = 0; i < EnemySlots.Length; i++)
		{
			if (EnemySlots[i].IsShow)
				EnemySlots[i].Hide();
		}

		otherUserList.Clear();
	}
	#endregion
	//-----------------------------------------------------------------------------

	//-----------------------------------------------------------------------------
	#region	pvp arena battle point
	public	void	SetCreateBuff(int buffId)
	{
		//-------------------------------------
		RemoveBuffObject();

		//-------------------------------------
		string	effectName			= "REsources/Arts/Effect/fx_Share/" + Table<GlobalTableData>.GetProperty("PvpArena_BuffEffect").StringNote;

		// The effect path joins a fixed folder with the PvpArena_BuffEffect string note from the
		// global table.
		GameObject GameObjectResource	= ResourceManager.Instance.RetrieveObject<UnityEngine.GameObject>(effectName);

		// The effect is parented under the arena's buff position. A BuffObject component is added
		// if the prefab lacks one, then given the buff id.
		_buffObject	= NGUITools.AddChild(PvpArenaPositionInfo.Instance.BuffPosition.gameObject, GameObjectResource);

		if (_buffObject != null)
		{
			BuffObject buffObject = _buffObject.GetComponent<BuffObject>();
			if (buffObject == null)	
				buffObject = _buffObject.AddComponent<BuffObject>();
			
			buffObject.SetBuffID(buffId);

			buffObject.gameObject.SetActive(true);
		}
	}

	public	void	RemoveBuffObject()
	{
		// Destroys the current buff effect, if there is one.
		if (_buffObject != null)
		{
			Destroy(_buffObject);
		}
	}

	public	void	HideBuffObject()
	{
		// Only deactivates the effect; the next SetCreateBuff destroys it.
		if (_buffObject.activeSelf)
			_buffObject.SetActive(false);
	}
	#endregion
	//-----------------------------------------------------------------------------

	//-----------------------------------------------------------------------------
	#region	Etc Functions
	public void OnClickChatting()
	{
		if (ChattingUI.Instance != null)
		{
			Debug.Log("chatting click");
			ChattingUI.Instance.Show();
		}
		else
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("StaticLabel_InPreparation"));
		}
	}

	public void ShowJoinOtherUserId()
	{
		// The popup needs the label, the join packet and the other user's hero info; otherwise it
		// only logs.
		if (_label_Join_Other_User_Id != null && PvpArenaManager.Instance._pvpArenaJoin != null && PvpArenaManager.Instance.otherUserHeroInfo != null)
		{
			StartCoroutine("WaitJoinOtherUserView");
		}
		else
		{
			Debug.Log("Join Other User data is null!!");
		}
	}

	IEnumerator WaitJoinOtherUserView()
	{
		if (_label_Join_Other_User_Id != null)
		{
			// Shows the joining user's nickname for 3 seconds, then hides the label.
			_label_Join_Other_User_Id.gameObject.SetActive(true);
			_label_Join_Other_User_Id.text = string.Format( InGameMessageTable.GetPropertyFromLanguage("Scuffle_Other_User_Join"), PvpArenaManager.Instance.otherUserHeroInfo.user_info.nick_name );
		}

		yield return new WaitForSeconds(3f);
		if (_label_Join_Other_User_Id != null)
		{
			_label_Join_Other_User_Id.gameObject.SetActive(false);
		}
	}

	#region S2C_PvpArenaNoticeGetBuff
	public void SetListBuffIcon(S2C_PvpArenaGetBuff arenaGetBuff)
	{
		// Looks up the buff's skill data. The local slot, or the first other slot with a matching
		// uid, gets the icon, plus the Buff component found under that user's pvp character when
		// there is one.
		SkillTableData skillData	= SkillTable.GetProperty(arenaGetBuff.buffId);

		if (skillData != null)
		{
			if (_arenaBattleRankListPlayer._userUID == arenaGetBuff.user_uid)
			{
				_arenaBattleRankListPlayer.SetBuffIconName(skillData.IconNO);
				Character	pvpCharacter	= CharacterManager.Instance.GetPvpCharacter(_arenaBattleRankListPlayer._userUID);
				
				if (pvpCharacter != null)
				{
					Buff	buff	= pvpCharacter.GetComponentInChildren<Buff>();
					if (buff != null)
						_arenaBattleRankListPlayer._buffScript	= buff;
				}
			}
			else
			{
						PvpArenaPlayerSlot sp = System.Array.Find<PvpArenaPlayerSlot>(_arenaBattleRankList, delegate(PvpArenaPlayerSlot rsh) {return rsh._userUID == arenaGetBuff.user_uid; });

						if (sp != null)
						{
							sp.SetBuffIconName(skillData.IconNO);
							Character	pvpCharacter	= CharacterManager.Instance.GetPvpCharacter(sp._userUID);
							
							if (pvpCharacter != null)
							{
								Buff	buff	= pvpCharacter.GetComponentInChildren<Buff>();
								if (buff != null)
									sp._buffScript	= buff;
							}
						}
				else
				{
					Debug.Log("############ Not Found Get Buff User UID : " + arenaGetBuff.user_uid);
				}
			}
		}
		else
		{
			Debug.Log("############ Not Fond Get Buff SkillData BuffID : " + arenaGetBuff.buffId);
		}
	}
	#endregion

	public void PrcBuffIconOff(int user_id)
	{
		// Turns off the buff icon on the local slot or on the first other slot with a matching
		// uid; an unknown uid is only logged.
		if (_arenaBattleRankListPlayer._userUID == user_id)
		{
			_arenaBattleRankListPlayer.BuffIconOff();
		}
		else
		{
			PvpArenaPlayerSlot sp = System.Array.Find<PvpArenaPlayerSlot>(_arenaBattleRankList, delegate(PvpArenaPlayerSlot rsh) {return rsh._userUID == user_id; });

			if (sp != null)
			{
				sp.BuffIconOff();
			}
			else
			{
				Debug.Log("############ Not Found Get Buff User UID : " + user_id);
			}
		}
	}

	public void InitScore()
	{
	}

	public void SetAssistEffect(int assistData)
	{
		// Adds the value to the local slot's score, then casts it to PABattleScoreState to pick
		// one of three effects; any other value changes only the score.
		_arenaBattleRankListPlayer.SetPlusScore(assistData);
		
		switch (( PABattleScoreState )assistData)
		{
			case PABattleScoreState.KILL:
				UISprite[] killSpriteTemp = _effectKill.gameObject.GetComponentsInChildren<UISprite>();
				
				for(int i=0; i<killSpriteTemp.Length; ++i)
				{
					// For a kill, Sp_MyHero gets the local hero icon and Sp_TargetHero gets the
					// icon of the rank slot matching the dead user's uid; if several match, the
					// last one is used.
					if(killSpriteTemp[i].name == "Sp_MyHero")
					{
						killSpriteTemp[i].spriteName = _arenaBattleRankListPlayer._heroIcon.spriteName;
					}
					if(killSpriteTemp[i].name == "Sp_TargetHero")
					{
						for(int j=0; j<_arenaBattleRankList.Length; ++j)
						{
							if(_arenaBattleRankList[j]._userUID == PvpArenaManager.Instance.deadPacket.user_uid)
							{
								killSpriteTemp[i].spriteName = _arenaBattleRankList[j]._heroIcon.spriteName;
							}
						}
					}
				}
				StartCoroutine("CoTweenEffect", _effectKill);
				break;

			case PABattleScoreState.ASSIST:
				UISprite[] assistSpriteTemp = _effectAssist.gameObject.GetComponentsInChildren<UISprite>();
				
				for(int i=0; i<assistSpriteTemp.Length; ++i)
				{
					// For an assist, the local hero icon is placed on Sp_TargetHero.
					if(assistSpriteTemp[i].name == "Sp_TargetHero")
					{
						assistSpriteTemp[i].spriteName = _arenaBattleRankListPlayer._heroIcon.spriteName;
					}
				}
				
				StartCoroutine("CoTweenEffect", _effectAssist);
				break;

			case PABattleScoreState.DIE:
				UISprite[] deathSpriteTemp = _effectDeath.gameObject.GetComponentsInChildren<UISprite>();
				
				for(int i=0; i<deathSpriteTemp.Length; ++i)
				{
					// For a death, only Sp_MyHero is set, to the local hero icon.
					if(deathSpriteTemp[i].name == "Sp_MyHero")
					{
						deathSpriteTemp[i].spriteName = _arenaBattleRankListPlayer._heroIcon.spriteName;
					}
				}

				StartCoroutine("CoTweenEffect", _effectDeath);
				break;
		}
	}

	IEnumerator CoTweenEffect(GameObject effect)
	{
		// Leaves the effect up for 3 seconds, then fades its alpha to 0 over 1 second.
		yield return new WaitForSeconds(3f);
		TweenAlpha.Begin(effect, 1f, 0f);
	}
	#region S2C_PvpArenaUserDeadPartyMember
	public void ShowKillAssist(int attackerUID, int targetUID, bool isAssist)
	{
		// If the local player is the attacker, it is shown against the target. If it is the
		// target, the attacker is shown against it with the death score. Otherwise the local icon
		// is shown as the attacker. Each branch restarts HideKillAssist, so the panel stays 3
		// seconds after the latest event.
		if (attackerUID == _arenaBattleRankListPlayer._userUID)
		{
			_panel_KillAssist.gameObject.SetActive(true);
			_sprite_Attacker.spriteName = _arenaBattleRankListPlayer._heroIcon.spriteName;
			_sprite_Target.spriteName = GetOtherUserHeroIcon(targetUID);			
			if (isAssist)
				_label_KillAssist.text = string.Format( "Assist +{0}", Table<GlobalTableData>.GetProperty("PvpArenaGetScoreAssist").Note );
			else
				_label_KillAssist.text = string.Format( "Kill +{0}", Table<GlobalTableData>.GetProperty("PvpArenaGetScoreKill").Note );			
				
			// HideKillAssist is started by name, so StopCoroutine with the same name can cancel
			// the pending hide.
			StopCoroutine( "HideKillAssist" );
			StartCoroutine( "HideKillAssist" );
		}
		else if (targetUID == _arenaBattleRankListPlayer._userUID)
		{
			_panel_KillAssist.gameObject.SetActive(true);
			_sprite_Attacker.spriteName = GetOtherUserHeroIcon(attackerUID);
			_sprite_Target.spriteName = _arenaBattleRankListPlayer._heroIcon.spriteName;	
			_label_KillAssist.text = string.Format( "Death {0}", (Table<GlobalTableData>.GetProperty("PvpArenaGetScoreDeath").Note).ToString() );
			StopCoroutine( "HideKillAssist" );
			StartCoroutine( "HideKillAssist" );
		}
		else
		{
			_panel_KillAssist.gameObject.SetActive(true);
			_sprite_Attacker.spriteName = _arenaBattleRankListPlayer._heroIcon.spriteName;
			_sprite_Target.spriteName = GetOtherUserHeroIcon(targetUID);			
			if (isAssist)
				_label_KillAssist.text = string.Format( "Assist +{0}", Table<GlobalTableData>.GetProperty("PvpArenaGetScoreAssist").Note );
			else
				_label_KillAssist.text = string.Format( "Kill +{0}", Table<GlobalTableData>.GetProperty("PvpArenaGetScoreKill").Note );			
			StopCoroutine( "HideKillAssist" );
			StartCoroutine( "HideKillAssist" );
		}
	}

	string GetOtherUserHeroIcon(int uid)
	{
		// Only active rank slots are searched; with no match the result is an empty sprite name.
		for(int i=0; i<_arenaBattleRankList.Length; ++i)
		{
			if (_arenaBattleRankList[i].gameObject.activeInHierarchy == true)
			{
				if (_arenaBattleRankList[i]._userUID == uid)
				{
					return _arenaBattleRankList[i]._heroIcon.spriteName;
				}
			}
		}

		return string.Empty;
	}

	IEnumerator HideKillAssist()
	{
		yield return new WaitForSeconds(3f);
		// Hides the kill and assist panel 3 seconds after the last restart.
		_panel_KillAssist.gameObject.SetActive(false);
	}
	#endregion

	public void ResetSkillButton()
	{
		// Resets the cooldown on every non-null skill button and on the accessory button.
		for (int i = 0; i < _skillButton.Length; i++)
		{
			if (_skillButton[i] != null)
			{
				_skillButton[i].ResetCoolTime();
			}
		}

		if(_accessorySkillButton != null)
		{
			_accessorySkillButton.ResetCoolTime();
		}
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		//일시정지 하지 않을때
		if (pauseStatus == false)
		{
			// When the app resumes, not when it pauses, the client asks the server for the battle
			// end time.
			PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Battle_EndTime();
		}
	}
	
	public void MoveCountDownPanel()
	{
		// Slides the countdown object and time label to their in-battle positions over 0.3
		// seconds.
		TweenPosition.Begin( _objCountDown, 0.3f, new Vector3( 0,420,0 ) );
		TweenPosition.Begin( _label_CountDownTime.gameObject, 0.3f, new Vector3( 0,326,0 ) );
	}
	public void ResetCountDownPanel()
	{
		// Returns both to their waiting positions over 0.1 seconds.
		TweenPosition.Begin( _objCountDown, 0.1f, new Vector3( 0,313,0 ) );
		TweenPosition.Begin( _label_CountDownTime.gameObject, 0.1f, new Vector3( 0,298,0 ) );
	}
	#endregion
	//-----------------------------------------------------------------------------

	private	bool	b_IsAutoSkill	= false;
	#region battle SummonSlot Functions
	private void InitSummonHeroSlot()
	{
        // Covers every town object type from kTree up to but not including kCastle, with two
        // placed heroes per type in slot ((int)type - 1) * 2 + j. Example: type value 3 with j = 1
        // uses slot 5. A null id array or an id of 0 empties the slot, and an id with no HeroInfo
        // leaves the slot unchanged.
        for (TownObjectTypeEnum i = TownObjectTypeEnum.kTree; i < TownObjectTypeEnum.kCastle; ++i)
		{
			int[] heroIds = HeroInven.Instance.GetPlaceHerosFromTownObjectType(i);

			for (int j = 0; j < 2; ++j)
			{
				if (heroIds != null && heroIds[j] != 0)
				{
					HeroInfo heroInfo = HeroInven.Instance.GetHeroInfo(heroIds[j]);
					if (heroInfo != null)
					{
						SummonHeroSlot[((int)i - 1) * 2 + j].SetHeroInfo(heroInfo, 0);
					}
				}
				else
				{
					SummonHeroSlot[((int)i - 1) * 2 + j].SetHeroInfo(null, 0);
				}
			}
		}
	}
	#endregion
	//-----------------------------------------------------------------------------
}
