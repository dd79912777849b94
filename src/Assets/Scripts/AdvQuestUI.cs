/*
 * Runs the in-battle HUD for adventure quests, challenge, trial, guild quest, guild PvP, world
 * boss and attribute battles, and turns their clear packets into result and reward screens. The
 * current mode lives in _AdvBattleType, which Update, ShowRealTime, GoBack and the stop handlers
 * read; ShowQuestUIPanel and the auto toggles read BattleManager's current type instead. Battle
 * managers raise one-shot start flags that Update consumes to start a once-per-second
 * InvokeRepeating tick, which advances startTime. Pause, cancel and challenge scoring all share
 * that counter. Clear handlers store the server result, patch local user data, save the auto
 * setting in _tempAuto and end the battle, and the back, replay and next-play buttons later hide
 * the HUD, restore auto and load the next scene. AddPacket must run before those replies arrive.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using LitJson;
using System;

public class AdvQuestUI : MonoBehaviour
{
    /// <summary>
    /// Also the stride of castle hero slots in InitCastleHeroSlot: town object type n fills slots
    /// (n-1)*2 and (n-1)*2+1.
    /// </summary>
    const int kMaxTownObjectHero = 2; ///< 한 건물에 배치 가능한 영웅의 수.

    public UIPanel _questUIPanel;
    /// <summary>
    /// Set by the first Awake and cleared in OnDestroy. Other UI classes, and this class's own
    /// static ShowTimeLabel, reach the HUD through it, so they depend on the HUD object having
    /// woken up.
    /// </summary>
    public static AdvQuestUI Instance;

    public UIPanel _autoEffect;
    public Animation _autoButtonAni;

    public UIPanel _autoEffectSkill;
    public Animation _autoButtonAniSkill;

    /// <summary>
    /// Whether auto skill is on for adventure quests. It starts true, but ShowQuestUIPanel resets
    /// it to false each time the HUD opens and only OnClickAutoSkill flips it. UpdateAutoPlayEffect
    /// pushes it to PlayerManager again when it is true.
    /// </summary>
    bool isAutoSkill = true;

    /// <summary>
    /// Each clear handler stores the battle manager's IsAuto here just before EndBattle. The leave,
    /// replay and next-play paths write it back only when it is true, so a saved false leaves the
    /// manager's current value alone.
    /// </summary>
    public bool _tempAuto = false;
    public SkillButton[] _skillButton;
    public SkillButton _accessorySkillButton;
    /// <summary>
    /// Room ids already counted during one SetTrialAwardCount pass, so a room listed twice in
    /// ComplishedRoomList adds its rewards once.
    /// </summary>
    List<int> listAwardTemp = new List<int>();

    public UITable _partyHeroSlotTable;
    public PartyHeroSlot[] _partyHeroSlot;
    public UILabel _getGoldLabel;
	public Animation _getGoldAnimation;
    public Animation _questUIAnimation;

    public GameObject _positionBuffToolTip;
    public GameObject _prefabBuffToolTip;
    public BattleBuffToolTip _battleBuffToolTipUI;

    public GameObject[] _stepPosObj;            ///< 스텝 진행도 이미지 오브젝트 배열.
    public GameObject _playerPosObj;            ///< 플레이어의 현재 진행위치를 알려주는 오브젝트.

    public GameObject _placeInfoObj;      ///< Hp, Mp 정보 오브젝트
    public UILabel _questName;                  ///< 스테이지 이름 UILabel
    public UISprite _friendHeroIcon;            ///< 우정영웅 아이콘 UISprite
    public UILabel _friendHeroActiveTimer;      ///< 우정 영웅 유지시간 UILabel
    public UIButton _callFriendHeroButton;      ///< 우정 영웅 호출 버튼 UIButton
    public GameObject _friendUsedSprite;        ///< 우정 영웅 사용중... Sprite
    public EasyJoystick _heromovejoystick;      //character move JoyStick
    public UIButton _nomalSkillButton;

    public Animation _questClearRewardUIAnimation;

    public UILabel StaticLabel_CallFriend;

    /// <summary>
    /// StopAdvCancel and StopChallengeCancel set this to the real time of the cancel.
    /// OnBackButtonClick compares it against a 3 second window of unscaled time, which still
    /// advances while timeScale is 0.
    /// </summary>
    public float _stopCancelTime;               ///< 전투 중지 취소시 1초 지나기 전에 다시 취소할 수 없도록 하기 위해 저장하는 시간.

    const string autoSkillSave = "autoSkillSave";
    /// <summary>
    /// True once the PlayerPrefs key holds a non-zero value, which only OnClickAutoSkill writes, as
    /// 1, when auto skill turns on. Nothing shown resets the key, so after the first switch-on this
    /// stays true across sessions.
    /// </summary>
    bool isFirstAutoLevel
    {
        get{ if (PlayerPrefs.GetInt(autoSkillSave, 0) == 0){ return false; } return true; }
    }
    
    /// <summary>
    /// Reads through Instance, so it needs a live HUD; the label stays null until Start has run.
    /// </summary>
    static public UILabel ShowTimeLabel          
    {
        get { return Instance.showTimeLabel; }
    }
    private UILabel showTimeLabel = null;
    /// <summary>
    /// Seconds elapsed in the current battle, advanced once per ShowRealTime tick. OnEnable and
    /// ResetTime reset it, and it feeds the time labels, the trial cost and the challenge time
    /// factors.
    /// </summary>
    private int startTime = 0;

    public bool IsShowUI
    {
        get { return _isShowUI; }
    }

    /// <summary>
    /// Show sets this true and HideQuestUI sets it false; Hide leaves it unchanged, so IsShowUI can
    /// still read true after Hide.
    /// </summary>
    private bool _isShowUI = false ;

    private UILabel _showIntegralLabel = null;// Integral
    private UILabel _showCountDownlabel = null;// CountDown

    private UILabel _Challenge_step_Label = null ;

    /// <summary>
    /// Assigned through AdvBattleType. Update, ShowRealTime, GoBack, the stop handlers and the
    /// normal attack press handlers branch on it and never consult BattleManager, so a stale value
    /// sends them down another mode's branch.
    /// </summary>
    private BattleTypeEnum _AdvBattleType ; // 현재 위치 baseTown,AdvQuest,Challenge,TrialBattle
    
    public int GetTime
    {
        get { return startTime; }
    }
	GameObject _buttonBack;
    GameObject _dragPanel;

    /// <summary>
    /// Counter shown by ShowChallengeNextStepTime. It runs down to -1 and is then decremented once
    /// more to -2, the value checkChallengeNextStepCountDown waits for; 0 means no countdown is
    /// pending.
    /// </summary>
    private int _ChallengeCountDownTime = 0;


    /// <summary>
    /// ShowQuestWipOutResult sets it true and ShowQuestUIPanel sets it false; while it is true,
    /// GoBack takes its early return to the hero UI.
    /// </summary>
    public bool _bWipeOut = false;                  ///< 소탕 결과를 보고 있으면 false
    public int _saveLevel = 0;              ///< Hero레벨 업전 레벨 값.
    public string _saveExp = null;            ///< Hero경험치 업전 값.

    public int TrialCostTime = 0;//trial 清除时间

    public GameObject _placeInfoTrialObj;//catle info

    public GameObject[] _trialRoomProgress;//TrialRoom Progress


    public GameObject[] _advQuestProgress ;// adv info  


	public TownObjectHpBar _townObjectHpBar;
	UIButton m_ButtonChat;

    public S2C_Guild_Trial_Clear Guild_Trial_End;

    public S2C_AdvClear _advClear = null;
    public S2C_ChallengeClear _ChallengeClear = null ;
    /// <summary>
    /// Starts as five null entries until a clear packet's reward_items replaces the whole array;
    /// AdvQuestClear.Show receives it.
    /// </summary>
    public RewardItems[] RewardItemArray = new RewardItems[5];

    public int[] _itemID = new int[5];
    public int[] _itemCount = new int[5];
    public string[] _itemType = new string[5];

    /// <summary>
    /// Bonus exp and gold read from the last adventure or guild trial clear packet.
    /// S2C_AdvClear_Recv adds the gold bonus to local gold, and GoBack zeroes both at its end.
    /// </summary>
    public int VIPGetGold { get; set; }
    public int VIPGetExp { get; set; }

    public delegate void VoidDelegate();

    public VoidDelegate GuildQuestCountDownTime;
       
	/// <summary>
	/// Time scale saved before a tutorial exit prompt freezes time; StopAdvCancel,
	/// StopAdvCancelTutorial and StopAdvQuest write it back. The non-tutorial stop prompt does not
	/// save it, so those methods then restore the last saved value, 1 at start.
	/// </summary>
	private float _saveTimeScale = 1;

    /// <summary>
    /// Quest rows looked up by OnNextAdventurePlayClick: the neighbour it would move to, and the
    /// current quest.
    /// </summary>
    QuestTableData nextData;
    QuestTableData curData;
    public bool bNextAdventurePlayClick;
    /// <summary>
    /// Static flag that ReplaySameScenceBut sets before starting a same-scene replay; nothing in
    /// this class clears it.
    /// </summary>
    public static bool openReplay;

    public BattleHeroSlotUI[] _battleHeroSlotUI;

    /// <summary>
    /// Castle hero slot panel that InitCastleHeroSlot creates on first need and
    /// CloseCastleBattleSlot hides.
    /// </summary>
    public GameObject castleHero = null;

    /// <summary>
    /// Keeps the first HUD as Instance so a later copy does not replace it, then caches children by
    /// fixed hierarchy paths; a renamed child makes FindChild return null and the following
    /// GetComponent call throw. GameObject.Find searches the whole scene and only finds active
    /// objects. ShowAllHide runs last, deactivating the HUD after every lookup is done.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        _showIntegralLabel = transform.FindChild("Quest/showPotintLabel").GetComponent<UILabel>();
        _showCountDownlabel = transform.FindChild("Quest/showCountDownLabel").GetComponent<UILabel>();

        _Challenge_step_Label = GameObject.Find("Label_Challenge_step").GetComponent<UILabel>();
		
		_buttonBack = transform.FindChild("ButtonPanel/Button_Back").gameObject;
		m_ButtonChat = transform.FindChild( "ButtonPanel/Button_Chat" ).GetComponent<UIButton>();

        _dragPanel = transform.FindChild("QuestResultPanel/Panel_Success/AdvReward/DragPanel").gameObject;
        
        ShowAllHide();
    }

    /// <summary>
    /// Awake deactivates the object, so Unity defers Start until the HUD is first activated. Until
    /// then showTimeLabel is null, which ShowRealTime checks for.
    /// </summary>
    void Start()
    {
        showTimeLabel = transform.FindChild("Quest/showTimeLabel").GetComponent<UILabel>();
		if( showTimeLabel != null ) showTimeLabel.text = string.Empty ;
    }

    /// <summary>
    /// Registers this HUD's handlers with PacketManager for challenge clear, adventure clear, game
    /// state, trial end, guild trial clear and invasion boss packets. Nothing in this class calls
    /// it, so its owner must run it before those replies can arrive.
    /// </summary>
    public void AddPacket()
    {
        PacketManager.Instance.AddPacket(PacketType.Challenge_Clear, new EventHandler(S2C_ChallengeClear_Recv));
        PacketManager.Instance.AddPacket(PacketType.Adv_Clear, new EventHandler(S2C_AdvClear_Recv));
        PacketManager.Instance.AddPacket(PacketType.Adv_GameState, new EventHandler(S2C_AdvGameState));
        PacketManager.Instance.AddPacket(PacketType.Adv_Trial_End, new EventHandler(S2C_TrialClear));
        PacketManager.Instance.AddPacket(PacketType.Guild_Trial_Clear, new EventHandler(Recv_Guild_Trial_Clear));
        PacketManager.Instance.AddPacket(PacketType.invasionboss_trigger, new EventHandler(S2C_HasInvasionBoss_Recv));
    }

    /// <summary>
    /// Each activation restarts the elapsed time at 0 and resets the auto skill button label to the
    /// text OnClickAutoSkill uses for the off state, matching isAutoSkill being reset in
    /// ShowQuestUIPanel.
    /// </summary>
    void OnEnable()
    {
        startTime = 0;

		if( _autoButtonAniSkill.gameObject != null ) _autoButtonAniSkill.transform.GetComponent<UILabel>().text = InGameMessageTable.GetPropertyFromLanguage("IsAutoSkillText") ; 
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void ResetTime() { startTime = 0; }

    /// <summary>
    /// Unity reports the Android back key as Escape. Escape is ignored while a UI tutorial panel or
    /// the scenario tutorial is showing. Otherwise it acts on the topmost thing open: the stop
    /// prompt while the back button is visible and a quest plays, the fail panel's OK, the friend
    /// list, or the result screen's leave action. The rest of the method consumes the battle
    /// managers' one-shot start flags.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (TutorialUI.Instance != null && TutorialUI.Instance.gameObject.activeSelf)
            {
            }
            else if (ScenarioTutorialManager.Instance._isScenarioTutorialPlay)
            {
            }
            else
            {
                // Show turns the back button on only when the gating quest record exists, so
                // without that record Escape cannot reach the stop prompt or the fail panel's OK
                // either.
                if (_buttonBack.activeSelf)
                {
					if( QuestManager.Instance != null && QuestManager.Instance.CheckIsPlaying() )
					{
                   		OnBackButtonClick();
					}
					else if( AdvQuestFail.Instance && AdvQuestFail.Instance.gameObject.activeInHierarchy )
					{
						AdvQuestFail.Instance.OnOkButtonClick() ;
					}
                }
                else if (AdvFriendListUI.Instance != null && AdvFriendListUI.Instance.gameObject.activeSelf)
                {
                    AdvFriendListUI.Instance.Hide();
                    return;
                }
                else
                {
                    if (AdvQuestResultUI.Instance != null && AdvQuestResultUI.Instance.gameObject.activeSelf)
                    {
                        GoBack();
                    }
                }
            }
        }

        // Clearing the manager's flag before starting the tick makes the timer start once per
        // battle start. StopShowTime comes first because InvokeRepeating adds a second schedule
        // rather than replacing the first, and two schedules would advance startTime twice per
        // second.
        if (_AdvBattleType == BattleTypeEnum.kAdvQuest)
        {
            if (QuestManager.Instance.AdvStart)
            {
                QuestManager.Instance.AdvStart = false;
                StopShowTime();
                InvokeRepeating("ShowRealTime", 0f, 1f);
            }
        }
        else if (_AdvBattleType == BattleTypeEnum.kBattleChallenge)
        {
            if (ChallengeBattleManager.Instance.AdvStart)
            {
                ChallengeBattleManager.Instance.AdvStart = false;
                StopShowTime();
                InvokeRepeating("ShowRealTime", 0f, 1f);
            }

            // A new challenge step countdown copies the interval from the manager, shows the
            // countdown label and ticks once per second starting now. The flag is cleared so the
            // next frame does not restart the countdown.
            if (ChallengeBattleManager.Instance.ChallengeCountDownStart)
            {
                _ChallengeCountDownTime = ChallengeBattleManager.Instance.GetChallengeIntervalTime();
                ChallengeBattleManager.Instance.ChallengeCountDownStart = false;
                _showCountDownlabel.gameObject.SetActive(true);
                InvokeRepeating("ShowChallengeNextStepTime", 0f, 1f);
            }

        }
        else if (_AdvBattleType == BattleTypeEnum.kBatttleTrial)
        {
            if (TrialBattleManager.Instance.AdvStart)
            {
                TrialBattleManager.Instance.AdvStart = false;
                StopShowTime();
                InvokeRepeating("ShowRealTime", 0f, 1f);
            }
        }
        else if (_AdvBattleType == BattleTypeEnum.kGuildQuest)
        {
        }

        // Guild PvP and world boss form a second if chain, tested independently of the chain
        // above.
        if (_AdvBattleType == BattleTypeEnum.kGuildPvp)
        {
            if (GuildPVPBattleManager.Instance.IsShowPVPTime)
            {
                GuildPVPBattleManager.Instance.IsShowPVPTime = false;
                StopShowTime();
                InvokeRepeating("ShowRealTime", 0f, 1f);
            }
        }
        else if (_AdvBattleType == BattleTypeEnum.kWorldBoss)
        {
            if (WorldBossBattleManager.Instance.AdvStart)
            {
                WorldBossBattleManager.Instance.AdvStart = false;
                StopShowTime();
                InvokeRepeating("ShowRealTime", 0f, 1f);
            }
        }
    }
    
    /// <summary>
    /// Runs once per second through InvokeRepeating. It advances startTime, then sets a label that
    /// counts up for adventure and challenge and counts down for trial, guild PvP and world boss,
    /// where remaining = total - startTime. A 300 second trial therefore shows 290 after ten ticks.
    /// </summary>
    void ShowRealTime()
    {
        startTime++;
        if(showTimeLabel != null)
        {
            if (_AdvBattleType == BattleTypeEnum.kAdvQuest)
            {
                showTimeLabel.text = QuestManager.Instance.QuestShowTime(startTime);
            }
            else if (_AdvBattleType == BattleTypeEnum.kBattleChallenge)
            {
                showTimeLabel.text = ChallengeBattleManager.Instance.QuestShowTime(startTime);
            }
            else if (_AdvBattleType == BattleTypeEnum.kBatttleTrial)
            {
                showTimeLabel.text = TrialBattleManager.Instance.QuestShowTime((int)(MagicTrialManager.Instance.totalTime - startTime));
                TrialBattleManager.Instance.TimeOver((int)(MagicTrialManager.Instance.totalTime - startTime));
                // Trial cost records elapsed seconds, not the remaining time passed to TimeOver
                // above.
                TrialCostTime = startTime;
            }
            else if (_AdvBattleType == BattleTypeEnum.kGuildQuest)
            {
            }

            if (_AdvBattleType == BattleTypeEnum.kGuildPvp)
            {
                showTimeLabel.text = GuildPVPBattleManager.Instance.QuestShowTime(GuildPVPBattleManager.Instance.GuildPVPTotalTime - startTime);
                // When the remaining time reaches 0 or less, the PvP battle is ended and the tick
                // cancels itself, so TimeEnd runs once.
                if((GuildPVPBattleManager.Instance.GuildPVPTotalTime - startTime) <= 0)
                {
                    GuildPVPBattleManager.Instance.TimeEnd();
                    base.CancelInvoke("ShowRealTime");
                }
            }
            else if (_AdvBattleType == BattleTypeEnum.kWorldBoss)
            {
                showTimeLabel.text = WorldBossBattleManager.Instance.QuestShowTime((int)(WorldBossManager.Instance.TotalTime - startTime));
                // On the tick where startTime equals TotalTime, the world boss fail effect plays
                // and the tick cancels itself.
                if (startTime == WorldBossManager.Instance.TotalTime )
                {
                    WorldBossBattleManager.Instance.ShowChallengeFailEffect();
                    base.CancelInvoke("ShowRealTime");
                }

            }

            // Every tick pops the label from 1.5x back to normal scale over 0.3 s.
            TweenScale ts = UITweener.Begin<TweenScale>(showTimeLabel.gameObject, 0.3f);
            ts.from = new Vector3(1.5f, 1.5f, 1.0f);
            ts.to = new Vector3(1.0f, 1.0f, 1.0f);     
        }     
    }
    
    /// <summary>
    /// Shows _ChallengeCountDownTime, then decrements it. With an interval of 3 the label reads 3,
    /// 2, 1, 0, -1. On the -1 tick the repeat is cancelled and the label hidden, and the final
    /// decrement leaves -2 for checkChallengeNextStepCountDown.
    /// </summary>
    void ShowChallengeNextStepTime()
    {
        if (_showCountDownlabel != null)
        {
        
            _showCountDownlabel.text = _ChallengeCountDownTime.ToString() ;
            TweenScale ts = UITweener.Begin<TweenScale>(_showCountDownlabel.gameObject, 0.3f);
            ts.from = new Vector3(1.5f, 1.5f, 1.0f);
            ts.to = new Vector3(1.0f, 1.0f, 1.0f);

            if (_ChallengeCountDownTime == -1)
            {
                CancelInvoke("ShowChallengeNextStepTime");
                _showCountDownlabel.gameObject.SetActive(false);
            }
            
            _ChallengeCountDownTime--;
        }
    }

    /// <summary>
    /// Cancels every pending ShowChallengeNextStepTime call and leaves the counter as it is.
    /// </summary>
    public void StopStepTime()
    {
        CancelInvoke("ShowChallengeNextStepTime");
    }

    public void StopShowTime()
    {
        CancelInvoke("ShowRealTime");
    }

    /// <summary>
    /// Returns true once a countdown has finished at -2 and rearms the counter at 0, so a caller
    /// that polls sees the step end a single time.
    /// </summary>
    public bool checkChallengeNextStepCountDown()
    {
        if(_ChallengeCountDownTime == -2)
        {
            _ChallengeCountDownTime = 0;
            return true;
        }
        else
        {
            return false;
        }
    }
    
    public void ResetChallengeStepCountDown()
    {
        _ChallengeCountDownTime = 0;
    }

    /// <summary>
    /// The back button appears only when the player has a quest record for the id stored in the
    /// GamePauseButton_Disable global entry; without that record, the button cannot open the stop
    /// prompt.
    /// </summary>
    public void Show()
    {

        QuestInfo temp_tutorial = UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("GamePauseButton_Disable").Note);
        if( temp_tutorial == null )
        {
            _buttonBack.SetActive(false);
        }
        else
        {
            _buttonBack.SetActive(true);
        }

        Main.Instance.onLeftButtonDown = false;
        if (gameObject != null)
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }
        // Marks the HUD as shown and hides the town object HP bar. CloseCastleBattleSlot then sets
        // the castle panel and auto skill controls for the current battle type.
        _isShowUI = true;
        _townObjectHpBar.Hide();
        CloseCastleBattleSlot();

    }

    /// <summary>
    /// Deactivates the HUD if it is active and leaves _isShowUI unchanged, then resets the castle
    /// slot controls.
    /// </summary>
    public void Hide()
    {
        if (gameObject != null)
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
        }
        CloseCastleBattleSlot();
    }

    /// <summary>
    /// Used at Awake and when leaving a battle. It deactivates the HUD, hides the result screen,
    /// and clears PlayerManager's heroes when those singletons exist.
    /// </summary>
    public void ShowAllHide()
    {
        gameObject.SetActive(false);
        if (AdvQuestResultUI.Instance != null) AdvQuestResultUI.Instance.Hide();
        if( PlayerManager.Instance ) PlayerManager.Instance.ClearHero();
    }

    /// <summary>
    /// The friend hero is removed before the result screen opens.
    /// </summary>
    public void ShowQuestResultPanel()
    {
        PlayerManager.Instance.RemoveFriendHero();
        AdvQuestResultUI.Instance.Show();
    }

    /// <summary>
    /// Shows wipe-out rewards without a battle. _bWipeOut is set so GoBack returns to the hero UI,
    /// the in-battle panel and every other result panel are hidden, and the clear panel is filled
    /// from the three parallel arrays. The reward drag panel is moved to a fixed position and its
    /// clip offset zeroed, so the list opens at its origin.
    /// </summary>
    public void ShowQuestWipOutResult(int[] itemID, int[] itemCount, string[] itemType)
    {
		_bWipeOut = true;
        gameObject.SetActive(true);
        _questUIPanel.gameObject.SetActive(false);

        AdvQuestFail.Instance.Hide();
        BossAppearUI.Instance.Hide();
        AdvQuestResultUI.Instance.Hide();
        QuestClearRewardUI.Instance.Hide();

        AdvQuestClearPanel.Instance.Show();
        AdvQuestClear.Instance.ShowWipeOut(itemID, itemCount, itemType);
        
        _dragPanel.transform.position = new Vector3(-106, -104);
        _dragPanel.transform.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);        // drag bar clip
    }

	/// <summary>
	/// Auto skill needs both the VIP grade from VipAutoSkill and the account level from
	/// LevelAutoSkill. Either value below its threshold returns false; a value equal to the
	/// threshold passes.
	/// </summary>
	private bool canAutoSkill()
	{
		if( UserInfo.Instance.GetVipGrade() < Table<GlobalTableData>.GetProperty("VipAutoSkill").Note )
			return false ;

		if( UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("LevelAutoSkill").Note )
			return false ;

		return true ;
	}

    /// <summary>
    /// Prepares the HUD for a new battle, with BattleManager's current type choosing each branch.
    /// It shows the HUD and place info, then sets per-type visibility of labels, step sprites and
    /// progress bars. After that it resets result panels and gold, creates the buff tooltip once,
    /// sets up the friend hero button, and sets the auto and auto skill state. Attribute battles
    /// match none of the type branches.
    /// </summary>
    public void ShowQuestUIPanel()
    {
        Show();
        // Ends a friend hero countdown still running from an earlier battle.
        StopCoroutine("FriendHeroDestroy");
        UserInfo.Instance.UserInfoData.accountInfo.UpdateInvenCountBefore();

        _bWipeOut = false;
        gameObject.SetActive(true);

        PlaceInfoShow();

		m_ButtonChat.gameObject.SetActive( true ) ;

        if (QuestClearRewardUI.Instance != null)
        {
            QuestClearRewardUI.Instance.Hide();
        }

        _questUIPanel.gameObject.SetActive(true);

		// The countdown label and the gold animation start visible. Every type branch below hides
		// the countdown again, and only the guild quest branch hides the gold animation.
		_showCountDownlabel.gameObject.SetActive(true);
		_getGoldAnimation.gameObject.SetActive(true);
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
        {
            _showIntegralLabel.gameObject.SetActive(false);
            _showCountDownlabel.gameObject.SetActive(false);

            _questName.text = QuestManager.Instance.GetQuestName();

            Transform objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite01").GetComponent<Transform>();
            objchd.gameObject.SetActive(true);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite02").GetComponent<Transform>();
            objchd.gameObject.SetActive(true);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite03").GetComponent<Transform>();
            objchd.gameObject.SetActive(true);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite04").GetComponent<Transform>();
            objchd.gameObject.SetActive(true);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_infoback").GetComponent<Transform>();
            objchd.gameObject.SetActive(true);

            objchd = transform.FindChild("Quest/PlayerPos/Player_Pos").GetComponent<Transform>();
            objchd.gameObject.SetActive(true);

            _Challenge_step_Label.gameObject.SetActive(false);
            _showCountDownlabel.gameObject.SetActive(false);

            for (int i = 0; i < _advQuestProgress.Length; i++)
            {
                _advQuestProgress[i].SetActive(false);
            }
            // One progress bar exists per step count, so a quest with 3 steps turns on
            // _advQuestProgress[2]. With no steps the player marker is hidden, and FixedUpdate
            // also returns early.
            if (QuestManager.Instance.GetAllStep() > 0)
            {
                _advQuestProgress[QuestManager.Instance.GetAllStep() - 1].SetActive(true);
            }
            else
            {
                _playerPosObj.SetActive(false);
            }
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge)
        {
            _placeInfoTrialObj.SetActive(false);
            for (int i = 0; i < _advQuestProgress.Length; i++)
            {
                _advQuestProgress[i].SetActive(false);
            }

            _showIntegralLabel.gameObject.SetActive(true);
            // This text is replaced at once by updateShowIntegralLabel below.
            _showIntegralLabel.text = "Integrals: 0";
            _showCountDownlabel.gameObject.SetActive(false);

            _questName.text = ChallengeBattleManager.Instance.GetQuestName();

            Transform objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite01").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite02").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite03").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite04").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_infoback").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/PlayerPos/Player_Pos").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);

            _Challenge_step_Label.gameObject.SetActive(true);
            updateShowChallengeStepNum();

            _showCountDownlabel.gameObject.SetActive(false);

            updateShowIntegralLabel();

        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBatttleTrial)
        {
            for (int i = 0; i < _advQuestProgress.Length; i++)
            {
                _advQuestProgress[i].SetActive(false);
            }
            // AdvQuestClear's reward lists are cleared here, and again for every type after the
            // branches.
            if(AdvQuestClear.Instance ) 
            {
                AdvQuestClear.Instance.ItemClear();
            }
            _showIntegralLabel.gameObject.SetActive(false);
            _showCountDownlabel.gameObject.SetActive(false);

            // UpdateQuestName also shows the trial info panel and the current room's progress
            // marker.
            UpdateQuestName();

            Transform objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite01").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite02").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite03").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite04").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_infoback").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/PlayerPos/Player_Pos").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);

            _Challenge_step_Label.gameObject.SetActive(false);
            _showCountDownlabel.gameObject.SetActive(false);
           
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest)
        {
            _showIntegralLabel.gameObject.SetActive(false);
            _showCountDownlabel.gameObject.SetActive(false);

            Transform objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite01").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite02").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite03").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite04").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_infoback").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/PlayerPos/Player_Pos").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);

            _Challenge_step_Label.gameObject.SetActive(false);
            _questName.gameObject.SetActive(false);

            // 길드트라이얼에서는 채팅 비활성화.
            m_ButtonChat.gameObject.SetActive( false ) ;
            _showCountDownlabel.gameObject.SetActive( false );
            _getGoldAnimation.gameObject.SetActive( false );

            // Clearing the selected friend keeps the friend hero button below hidden in guild
            // quests.
            if(AdvFriendListUI.Instance != null)
            {
                AdvFriendListUI.Instance._friendHeroInfo = null;
            }

            if(showTimeLabel != null)
            {
                showTimeLabel.text = string.Empty;
            }
            for (int i = 0; i < _advQuestProgress.Length; i++)
            {
                _advQuestProgress[i].SetActive(false);
            }
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildPvp)
        {
            _showIntegralLabel.gameObject.SetActive(false);
            _showCountDownlabel.gameObject.SetActive(false);

            Transform objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite01").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite02").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite03").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite04").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_infoback").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/PlayerPos/Player_Pos").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);

            _Challenge_step_Label.gameObject.SetActive(false);
            _questName.gameObject.SetActive(false);

            m_ButtonChat.gameObject.SetActive( false ) ;
            _showCountDownlabel.gameObject.SetActive( false );

            for (int i = 0; i < _advQuestProgress.Length; i++)
            {
                _advQuestProgress[i].SetActive(false);
            }
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kWorldBoss)
        {
            for (int i = 0; i < _advQuestProgress.Length; i++)
            {
                _advQuestProgress[i].SetActive(false);
            }
            _showIntegralLabel.gameObject.SetActive(true);
            updateWorldBossIntegralLabel();
            _showCountDownlabel.gameObject.SetActive(false);

            Transform objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite01").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite02").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite03").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_info_sprite04").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/Adv_place_info/Adv_place_infoback").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);
            objchd = transform.FindChild("Quest/PlayerPos/Player_Pos").GetComponent<Transform>();
            objchd.gameObject.SetActive(false);

            _Challenge_step_Label.gameObject.SetActive(false);
            _questName.gameObject.SetActive(false);
            m_ButtonChat.gameObject.SetActive(false);
            _showCountDownlabel.gameObject.SetActive(false);
        }

        if (AdvQuestClear.Instance != null)
        {
            AdvQuestClear.Instance.ItemClear();
        }
        if (AdvQuestResultUI.Instance != null) AdvQuestResultUI.Instance.Hide();
        if (AdvQuestFail.Instance != null) AdvQuestFail.Instance.Hide();
        if (AdvQuestClearPanel.Instance != null) AdvQuestClearPanel.Instance.Hide();

        SetGetGold(0);
		// The buff tooltip is instantiated under _positionBuffToolTip the first time and reused
		// afterwards; each show only resets its potion buffs for the current battle type. If the
		// prefab or the parent is missing, the tooltip stays null and this step is skipped.
		if( _battleBuffToolTipUI == null )
		{
			if(_positionBuffToolTip != null && _prefabBuffToolTip != null)
			{
                GameObject obj = NGUITools.AddChild(_positionBuffToolTip, _prefabBuffToolTip);
                if (obj != null)
                {
                    _battleBuffToolTipUI = obj.GetComponent<BattleBuffToolTip>();
                }
			}
        }
		if( _battleBuffToolTipUI != null )
		{
        	if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
        	{
            	_battleBuffToolTipUI.SetPotionBuff(BattleBuffToolTip.BattleType.kAdv);
        	}
			else if( BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge )
			{
				_battleBuffToolTipUI.SetPotionBuff( BattleBuffToolTip.BattleType.kChallenge ) ;
			}
			else if( BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBatttleTrial )
			{
				_battleBuffToolTipUI.SetPotionBuff( BattleBuffToolTip.BattleType.kTrial ) ;
			}
			else if( BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest )
			{
				_battleBuffToolTipUI.SetPotionBuff( BattleBuffToolTip.BattleType.kGuildQuest ) ;
			}
			else if( BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildPvp )
			{
				_battleBuffToolTipUI.SetPotionBuff(BattleBuffToolTip.BattleType.kGuildPVP);
			}
            else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kWorldBoss)
            {
                _battleBuffToolTipUI.SetPotionBuff(BattleBuffToolTip.BattleType.kWorldBoss);
            }

		}

        // 우정 영웅을 선택 했을 경우만
        if (AdvFriendListUI.Instance._friendHeroInfo != null)
        {
            // The button shows the chosen friend's hero icon. The challenge, trial and world boss
            // branches further down hide it again.
            _friendHeroIcon.spriteName = HeroTable.GetProperty(AdvFriendListUI.Instance._friendHeroInfo.hero_table_id).IconID;
            _callFriendHeroButton.gameObject.SetActive(true);
            _callFriendHeroButton.transform.Find( "StaticLabel_CallFriend" ).GetComponent<UILabel>().text = InGameMessageTable.GetPropertyFromLanguage( "Text_Button_Lobby_Friend" ) ;
        }
        else
        {
            _callFriendHeroButton.gameObject.SetActive(false);
        }

        _friendHeroActiveTimer.gameObject.SetActive(false);
        _friendUsedSprite.SetActive(false);

        _autoButtonAni.gameObject.SetActive(true);

		// Auto skill is reset to off on each panel show; the adventure branch may switch it back
		// on through OnClickAutoSkill.
		isAutoSkill = false;
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
        {
			// Outside the scenario tutorial, if auto is allowed and on but the auto skill pref was
			// never written, the auto button shows off and the method returns early, leaving auto
			// skill off.
			if( ScenarioTutorialManager.Instance == null || !ScenarioTutorialManager.Instance._isScenarioTutorialPlay ) 
			{
				if( canAutoSkill() && QuestManager.Instance.IsAuto && !isFirstAutoLevel )
				{
					_autoButtonAni.Play("off");

					if (GameOptionsUI.Instance.IsJoystick)
					{
						_nomalSkillButton.isEnabled = true;
					}
					return;
				}
			}

			// This point is reached inside the scenario tutorial or once the pref is set.
			// isAutoSkill is forced false so that OnClickAutoSkill's toggle turns it on, pushes
			// the state to PlayerManager and stores the pref.
			if( canAutoSkill() && QuestManager.Instance.IsAuto )
            {
				_autoButtonAni.Play( "on" ) ;
                // With the joystick option, the manual normal attack button is enabled exactly
                // when auto is off. The same rule holds in every branch below.
                if (GameOptionsUI.Instance.IsJoystick)
                {
                    _nomalSkillButton.isEnabled = false;
                }
				isAutoSkill = false ;
				OnClickAutoSkill() ;
            }
            else
            {
				_autoButtonAni.Play( "off" ) ;
                if (GameOptionsUI.Instance.IsJoystick)
                {
                    _nomalSkillButton.isEnabled = true;
                }
            }
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge)
        {
            if (ChallengeBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
                if (GameOptionsUI.Instance.IsJoystick)
                {
                    _nomalSkillButton.isEnabled = false;
                }
            }
            else
            {
                _autoButtonAni.Play("off");
                if (GameOptionsUI.Instance.IsJoystick)
                {
                    _nomalSkillButton.isEnabled = true;
                }
            }

            _callFriendHeroButton.gameObject.SetActive(false);
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBatttleTrial)
        {
            if (TrialBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
                if (GameOptionsUI.Instance.IsJoystick)
                {
                    _nomalSkillButton.isEnabled = false;
                }
            }
            else
            {
                _autoButtonAni.Play("off");
                if (GameOptionsUI.Instance.IsJoystick)
                {
                    _nomalSkillButton.isEnabled = true;
                }
            }
            _callFriendHeroButton.gameObject.SetActive(false);
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kWorldBoss)
        {
            if (WorldBossBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
                if (GameOptionsUI.Instance.IsJoystick)
                {
                    _nomalSkillButton.isEnabled = false;
                }
				isAutoSkill = false;
            }
            else
            {
                _autoButtonAni.Play("off");
                if (GameOptionsUI.Instance.IsJoystick)
                {
                    _nomalSkillButton.isEnabled = true;
                }
            }
            _callFriendHeroButton.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// When the player does not qualify, FightRatioUI handles the press and nothing toggles.
	/// Otherwise the flag flips, PlayerManager is told, and the button animation and label switch.
	/// Switching on also writes the PlayerPrefs key that isFirstAutoLevel reads; switching off
	/// leaves the key at 1.
	/// </summary>
	public void OnClickAutoSkill()
	{
		if( !canAutoSkill() )
		{
			FightRatioUI.Instance.SetAutoSkill() ;
			return ;
		}

		isAutoSkill = !isAutoSkill;
		PlayerManager.Instance.SetAdvAutoSkill( isAutoSkill ) ;
		
		if( isAutoSkill ) 
		{
			_autoButtonAniSkill.Play( "on" ) ;
			_autoButtonAniSkill.transform.GetComponent<UILabel>().text = InGameMessageTable.GetPropertyFromLanguage("NoAutoSkillText") ; 
			PlayerPrefs.SetInt( autoSkillSave, 1);
		}
		else 
		{
			_autoButtonAniSkill.Play( "off" ) ;
			_autoButtonAniSkill.transform.GetComponent<UILabel>().text = InGameMessageTable.GetPropertyFromLanguage("IsAutoSkillText") ; 
		}
	}


	public void PlayStartAni()
	{
		StartCoroutine( PlayStartUIAni() ) ;
	}
	
	/// <summary>
	/// Plays the start animation that matches the joystick option and polls every 0.1 s until it
	/// stops. It then selects hero slot 0, hands off to the UI tutorial if one is running, and
	/// resets and redisplays auto play.
	/// </summary>
	IEnumerator PlayStartUIAni()
	{
        if (GameOptionsUI.Instance.IsJoystick)
        {
            _questUIAnimation.Play("start");
        }
        else
        {
            _questUIAnimation.Play("start_NoJoyStick");
        }
	
		while( _questUIAnimation.isPlaying ) 
		{
			yield return new WaitForSeconds( 0.1f ) ;	
		}

		Instance.ChangeHeroSlot( 0 ) ; 

		if( TutorialUI.Instance != null && TutorialUI.Instance.IsTutorial() )
		{
			TutorialUI.Instance.Play( TutorialUI.StartUIEnum.kAdvPlayUI , gameObject ) ;  
		}

        PlayerManager.Instance.ResetPlayAuto();
        UpdateAutoPlayEffect();
		yield break ;
	}

    /// <summary>
    /// Re-syncs the auto button animation with the active manager's IsAuto; guild quest and guild
    /// PvP have no branch here. For adventures it also re-sends auto skill to PlayerManager when it
    /// is on. StopAdvCancel and StopAdvCancelTutorial call this after a pause.
    /// </summary>
    public void UpdateAutoPlayEffect()
    {
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
        {
            if (QuestManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
            }
            else
            {
                _autoButtonAni.Play("off");
            }
			
			if( isAutoSkill ) 
			{
				PlayerManager.Instance.SetAdvAutoSkill( isAutoSkill ) ;
				_autoButtonAniSkill.Play( "on" ) ;
			}
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBatttleTrial)
        {
            if (TrialBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
            }
            else
            {
                _autoButtonAni.Play("off");
            }
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge)
        {
            if (ChallengeBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
            }
            else
            {
                _autoButtonAni.Play("off");
            }
        }
        else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kWorldBoss)
        {
            if (WorldBossBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
            }
            else
            {
                _autoButtonAni.Play("off");
            }
        }
    }

    /// <summary>
    /// Hides only the inner quest panel and leaves the HUD object active. It also closes the simple
    /// chat and resets the castle slot controls.
    /// </summary>
    public void HideQuestUI()
    {
        _questUIPanel.gameObject.SetActive(false);
        _isShowUI = false;
        if (ChattingUI.Instance != null)
        {
            ChattingUI.Instance.HideSimpleChat();
        }
        CloseCastleBattleSlot();
    }

    /// <summary>
    /// Flips IsAuto on the manager for the current battle type, shows or hides the auto effect's
    /// children and calls ResetPlayAuto. With the joystick option in adventure and challenge,
    /// turning auto off re-enables the normal attack button and binds both joystick axes to the
    /// play character's transform, translating along its local Z. Turning auto on disables that
    /// button and sets the button animation to play automatically.
    /// </summary>
    public void OnToggleAuto()
    {
		if( BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest )
		{
			QuestManager.Instance.IsAuto = !QuestManager.Instance.IsAuto;
			NGUITools.SetActiveChildren(_autoEffect.gameObject, QuestManager.Instance.IsAuto);
            PlayerManager.Instance.ResetPlayAuto();
            if (GameOptionsUI.Instance.IsJoystick)
            {
                if (QuestManager.Instance.IsAuto)
                {
                    _autoButtonAni.Play("on");
                    _autoButtonAni.playAutomatically = true;
                    _nomalSkillButton.isEnabled = false;

                }
                else
                {
                    _autoButtonAni.Play("off");
                    _autoButtonAni.playAutomatically = false;
                    _nomalSkillButton.isEnabled = true;

                    _heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
                    _heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
                    _heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
                    _heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
                    _heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
                    _heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
                }
            }
            else if (QuestManager.Instance.IsAuto)
            {
				_autoButtonAni.Play( "on" ) ;
            }
            else
            {
				_autoButtonAni.Play( "off" ) ;
            }
		}
		else if( BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge )
		{
			ChallengeBattleManager.Instance.IsAuto = !ChallengeBattleManager.Instance.IsAuto;

			NGUITools.SetActiveChildren(_autoEffect.gameObject, ChallengeBattleManager.Instance.IsAuto);
            PlayerManager.Instance.ResetPlayAuto();
            if (GameOptionsUI.Instance.IsJoystick)
            {
                if (ChallengeBattleManager.Instance.IsAuto)
                {
                    _autoButtonAni.Play("on");
                    _autoButtonAni.playAutomatically = true;
                    _nomalSkillButton.isEnabled = false;

                }
                else
                {
                    _autoButtonAni.Play("off");
                    _autoButtonAni.playAutomatically = false;
                    _nomalSkillButton.isEnabled = true;

                    _heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
                    _heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
                    _heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
                    _heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
                    _heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
                    _heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
                }
            }
            else if (ChallengeBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play( "on" ) ;
            }
            else
            {
                _autoButtonAni.Play( "off" ) ;
            }
		}
		else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBatttleTrial)
		{
			TrialBattleManager.Instance.IsAuto = !TrialBattleManager.Instance.IsAuto;

			NGUITools.SetActiveChildren(_autoEffect.gameObject, TrialBattleManager.Instance.IsAuto);
            PlayerManager.Instance.ResetPlayAuto();
            // In trial, guild quest, guild PvP and world boss, the joystick path shows off and
            // rebinds the joystick whatever the new IsAuto value is.
            if (GameOptionsUI.Instance.IsJoystick)
            {
				_autoButtonAni.Play("off");
				_autoButtonAni.playAutomatically = false;
                _nomalSkillButton.isEnabled = true;

                _heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
                _heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
                _heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
                _heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
                _heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
                _heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
            }
            else if (TrialBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
            }
            else
            {
                _autoButtonAni.Play("off");
            }
		}
		else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest)
		{
			GuildQuestBattleManager.Instance.IsAuto = !GuildQuestBattleManager.Instance.IsAuto;

			NGUITools.SetActiveChildren(_autoEffect.gameObject, GuildQuestBattleManager.Instance.IsAuto);
            PlayerManager.Instance.ResetPlayAuto();
			if(GameOptionsUI.Instance.IsJoystick)
			{
				_autoButtonAni.Play("off");
                _autoButtonAni.playAutomatically = false;
                _nomalSkillButton.isEnabled = true;

				_heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
				_heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
				_heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
				_heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
				_heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
				_heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
			}
			else if( GuildQuestBattleManager.Instance.IsAuto )
			{
				_autoButtonAni.Play( "on" ) ;
			}
			else
			{
				_autoButtonAni.Play( "off" ) ;
			}
		}
		else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildPvp)
		{
			GuildPVPBattleManager.Instance.IsAuto = !GuildPVPBattleManager.Instance.IsAuto;

			NGUITools.SetActiveChildren(_autoEffect.gameObject, GuildPVPBattleManager.Instance.IsAuto);
            PlayerManager.Instance.ResetPlayAuto();
			if(GameOptionsUI.Instance.IsJoystick)
			{
				_autoButtonAni.Play("off");
                _autoButtonAni.playAutomatically = false;
                _nomalSkillButton.isEnabled = true;

				_heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
				_heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
				_heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
				_heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
				_heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
				_heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
			}
			else if( GuildPVPBattleManager.Instance.IsAuto )
			{
				_autoButtonAni.Play( "on" ) ;
			}
			else
			{
				_autoButtonAni.Play( "off" ) ;
			}
		}
		else if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kWorldBoss)
		{
			WorldBossBattleManager.Instance.IsAuto = !WorldBossBattleManager.Instance.IsAuto;

			NGUITools.SetActiveChildren(_autoEffect.gameObject, WorldBossBattleManager.Instance.IsAuto);
            PlayerManager.Instance.ResetPlayAuto();
            if (GameOptionsUI.Instance.IsJoystick)
            {
                _autoButtonAni.Play("off");
                _autoButtonAni.playAutomatically = false;
                _nomalSkillButton.isEnabled = true;

                _heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
                _heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
                _heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
                _heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
                _heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
                _heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
            }
            else if (WorldBossBattleManager.Instance.IsAuto)
            {
                _autoButtonAni.Play("on");
            }
            else
            {
                _autoButtonAni.Play("off");
            }
		}
    }

    /// <summary>
    /// Skill slots 1 to 4 share this shape: guild quest routes through SingleUseSkill, every other
    /// type through UseSkill.
    /// </summary>
    public void OnSkill1()
    {
        if(BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest)
        {
            PlayerManager.Instance.SingleUseSkill(1);
        }
        else
        {
            PlayerManager.Instance.UseSkill(1);
        }
    }

    public void OnSkill2()
    {
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest)
        {
            PlayerManager.Instance.SingleUseSkill(2);
        }
        else
        {
            PlayerManager.Instance.UseSkill(2);
        }
    }

    public void OnSkill3()
    {
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest)
        {
            PlayerManager.Instance.SingleUseSkill(3);
        }
        else
        {
            PlayerManager.Instance.UseSkill(3);
        }
    }

    public void OnSkill4()
    {
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest)
        {
            PlayerManager.Instance.SingleUseSkill(4);
        }
        else
        {
            PlayerManager.Instance.UseSkill(4);
        }
    }

    public void OnAccessorySkillClick()
    {
        PlayerManager.Instance.UseSkillAccessorySkill();
    }

    /// <summary>
    /// While auto is off, holding the normal attack button sets the manager's IsAutoNomal and
    /// releasing it clears the flag; with auto on the press does nothing. Guild quest and guild PvP
    /// have no branch here.
    /// </summary>
    public void OnNomalSkillPress()
    {
		if (_AdvBattleType == BattleTypeEnum.kAdvQuest)
		{
			if(QuestManager.Instance.IsAuto == false)
			{
				QuestManager.Instance.IsAutoNomal = true;
			}
		}
		else if( _AdvBattleType == BattleTypeEnum.kBattleChallenge )
		{
			if(ChallengeBattleManager.Instance.IsAuto == false)
			{
				ChallengeBattleManager.Instance.IsAutoNomal = true ;
			}
			
		}
		else if( _AdvBattleType == BattleTypeEnum.kBatttleTrial )
		{
			if(TrialBattleManager.Instance.IsAuto == false)
			{
                TrialBattleManager.Instance.IsAutoNomal = true;
            }
		}
        else if (_AdvBattleType == BattleTypeEnum.kWorldBoss)
        {
            if (WorldBossBattleManager.Instance.IsAuto == false)
            {
                WorldBossBattleManager.Instance.IsAutoNomal = true;
            }
        }
    }

    public void OnNomalSkillRelease()
    {
		if (_AdvBattleType == BattleTypeEnum.kAdvQuest)
		{
			if(QuestManager.Instance.IsAuto == false)
			{
				QuestManager.Instance.IsAutoNomal = false;
			}
		}
		else if( _AdvBattleType == BattleTypeEnum.kBattleChallenge )
		{
			if(ChallengeBattleManager.Instance.IsAuto == false)
			{
				ChallengeBattleManager.Instance.IsAutoNomal = false ;
			}
			
		}
		else if( _AdvBattleType == BattleTypeEnum.kBatttleTrial )
		{
			if(TrialBattleManager.Instance.IsAuto == false)
			{
                TrialBattleManager.Instance.IsAutoNomal = false;
            }
		}
        else if (_AdvBattleType == BattleTypeEnum.kWorldBoss)
        {
            if (WorldBossBattleManager.Instance.IsAuto == false)
            {
                WorldBossBattleManager.Instance.IsAutoNomal = false;
            }
        }
    }

    /// <summary>
    /// Leaves the battle screen. After a wipe-out it returns straight to the hero UI, guild trial
    /// or adventure state, and exits early, skipping the VIP reset and character stop at the end.
    /// Otherwise each battle type hides the HUD, restores auto from _tempAuto and loads its town
    /// scene. The adventure, attribute, challenge and trial branches first return while a clear is
    /// still being processed, meaning the clear flag is set but the result screen is not yet
    /// visible.
    /// </summary>
    public void GoBack()
    {
        AdvQuestResultUI.Instance.ClearInstanceList();

        if (_bWipeOut)
        {
            Hide();
            HeroUIManager.Instance.ShowWipeOut();
            HeroUITeam.Instance.Setup();
           
            if (QuestManager.Instance.IsGuildTrialMode != true)
            {
                HeroUIStateAdv.Instance.Show();
            }
            else
            {
                HeroUIStateGuildTrial.Instance.Show();
            }
            TopInfoUI.Instance.Show();
            return;
        }

        if (_AdvBattleType == BattleTypeEnum.kAdvQuest)
        {
            if (QuestManager.Instance._bQuestClear && !AdvQuestResultUI.Instance.gameObject.activeSelf)
                return;
            // After a clear, the lobby's last index moves to the next quest id when that table row
            // exists. For example, clearing 104 with a 105 row stores 105 in the common or elite
            // slot; other quest types store nothing.
            if (QuestManager.Instance._bQuestClear && QuestLobbyUI.Instance)
            {
                if (Table<QuestTableData>.GetProperty(QuestManager.Instance.CurQuestID + 1) != null)
                {
                    if (QuestManager.Instance.questType == QuestType.Common)
                    {
                        QuestLobbyUI.Instance.SetLastCommonIndex(QuestManager.Instance.CurQuestID + 1);
                    }
                    else if (QuestManager.Instance.questType == QuestType.Elite)
                    {
                        QuestLobbyUI.Instance.SetLastEliteIndex(QuestManager.Instance.CurQuestID + 1);
                    }

                }
            }

            ShowAllHide();

            if (_tempAuto)
            {
                QuestManager.Instance.IsAuto = _tempAuto;
            }

            gameObject.SetActive(false);
            if (QuestManager.Instance.IsGuildTrialMode)
            {
                TownInfo.Instance.LoadTownWithGuildTrialLobby();
            }
            else
            {
                TownInfo.Instance.LoadTownWithAdvLobby();
            }
        }
        else if( _AdvBattleType == BattleTypeEnum.kAttributeBattle )
        {
            if(QuestManager.Instance._bQuestClear && !AdvQuestResultUI.Instance.gameObject.activeSelf )
                return ;

            if( QuestManager.Instance._bQuestClear && QuestLobbyUI.Instance )
            {
                if( Table<QuestTableData>.GetProperty( QuestManager.Instance.CurQuestID + 1 ) != null )
                {
                    if( QuestManager.Instance.questType == QuestType.Common )
                    {
                        QuestLobbyUI.Instance.SetLastCommonIndex( QuestManager.Instance.CurQuestID + 1 ) ;
                    }
                    else if( QuestManager.Instance.questType == QuestType.Elite )
                    {
                        QuestLobbyUI.Instance.SetLastEliteIndex( QuestManager.Instance.CurQuestID + 1 ) ;
                    }

                }
            }

            ShowAllHide() ;

            if( _tempAuto )
            {
                QuestManager.Instance.IsAuto = _tempAuto ;
            }

            gameObject.SetActive( false ) ;
            TownInfo.Instance.LoadTownWithAttributeBattlePlay() ;
            AttributeBattleUI.Instance.Setup() ;
        }
		else if ( _AdvBattleType == BattleTypeEnum.kBattleChallenge )
		{
			if( ChallengeBattleManager.Instance._bQuestClear && !AdvQuestResultUI.Instance.gameObject.activeSelf )
				return ;

            ShowAllHide();
            
			if( _tempAuto )
			{
				ChallengeBattleManager.Instance.IsAuto = _tempAuto;
			}

            gameObject.SetActive(false);
			// Challenge, trial, guild quest and world boss push user info to the server before
			// loading their town UI; the adventure and attribute branches do not.
			UserInfo.Instance.SendUserInfo(false);
			TownInfo.Instance.LoadTownWithTrialUI();
		}
		else if ( _AdvBattleType == BattleTypeEnum.kBatttleTrial )
		{
			if( TrialBattleManager.Instance._bQuestClear && !AdvQuestResultUI.Instance.gameObject.activeSelf )
				return ;

            ShowAllHide();

			if( _tempAuto )
			{
                TrialBattleManager.Instance.IsAuto = _tempAuto;
			}

            gameObject.SetActive(false);
			UserInfo.Instance.SendUserInfo(false);
			TownInfo.Instance.LoadTownWithTrialUI();
		}
		else if ( _AdvBattleType == BattleTypeEnum.kGuildQuest )
		{
            ShowAllHide();

            gameObject.SetActive(false);
			UserInfo.Instance.SendUserInfo(false);
			TownInfo.Instance.LoadTownWithGuildQuestUI();
		}
		else if ( _AdvBattleType == BattleTypeEnum.kWorldBoss)
		{
			ShowAllHide();

			gameObject.SetActive(false);
			UserInfo.Instance.SendUserInfo(false);
			TownInfo.Instance.LoadTownWithWorldBossUI();
		}
        
        // Runs for every exit that is not a wipe-out, including battle types that match no branch
        // above.
        if( Instance != null )
        {
        	Instance.VIPGetExp = 0 ;
            Instance.VIPGetGold = 0;
        }

        CharacterManager.Instance.SetAllStop();

    }

    /// <summary>
    /// Starts the trial reward sequence in ShowRewardTrial.
    /// </summary>
    public void DisplayTrialRoomReward()
    {
            StartCoroutine(ShowRewardTrial());
 
    }

    /// <summary>
    /// First-clear sequence started from S2C_AdvClear_Recv. It shows the first-clear reward and,
    /// unless the quest counts as failed, waits for its animation in 0.1 s polls. It then clears
    /// the fail flag, restores auto, hides the reward UI and shows the normal reward items. The
    /// items are read from _advClear after the wait, so a new clear packet arriving meanwhile
    /// changes what is shown.
    /// </summary>
    IEnumerator ShowFirstRewardGoBack()
    {
        QuestClearRewardUI.Instance.Show();

        if (QuestManager.Instance.IsQuestFail == false)
        {
            _questClearRewardUIAnimation.Play("QuestClearReward_A");
            while (_questClearRewardUIAnimation.IsPlaying("QuestClearReward_A"))
            {
                yield return new WaitForSeconds(0.1f);
            }
        }

        QuestManager.Instance.IsQuestFail = false;
		if( _tempAuto )
		{
			QuestManager.Instance.IsAuto = _tempAuto;
		}
		QuestClearRewardUI.Instance.Hide();

        AdvQuestClear.Instance.PrcGetShard();
        RewardItemArray = _advClear.reward_items;
        AdvQuestClear.Instance.Show(RewardItemArray);

        yield break;
    }
    
    /// <summary>
    /// Uses PlayerManager's current index: that slot returns to normal scale and every other active
    /// slot shrinks. Inactive slots are skipped, then the table re-lays out for the new sizes.
    /// </summary>
    public void ResponUpdateHeroSlot()
    {
        int cur = PlayerManager.Instance.CurPlayCharacterIdx;
        for (int i = 0; i < _partyHeroSlot.Length; ++i)
        {
            if (_partyHeroSlot[i].gameObject.activeSelf == false)
                continue;
            if (cur == i)
            {
                _partyHeroSlot[i].ScaleNormal();
            }
            else
            {
                _partyHeroSlot[i].ScaleDown();
            }
        }

        _partyHeroSlotTable.Reposition();
    }

    /// <summary>
    /// Trial variant of the reward wait. It always plays and waits for the animation, restores
    /// QuestManager's auto flag from _tempAuto, and hides the reward UI.
    /// </summary>
    IEnumerator ShowRewardTrial()
    {
        QuestClearRewardUI.Instance.ShowTrialReward();

        _questClearRewardUIAnimation.Play("QuestClearReward_A");
        while (_questClearRewardUIAnimation.IsPlaying("QuestClearReward_A"))
        {
            yield return new WaitForSeconds(0.1f);
        }
		if( _tempAuto )
		{
			QuestManager.Instance.IsAuto = _tempAuto;
		}
		QuestClearRewardUI.Instance.Hide();

        yield break;
    }

    /// <summary>
    /// Forwards a press to Main only while a live play character exists and is active.
    /// </summary>
    private void OnQuestMouseDown()
    {
        if( Main.Instance != null && PlayerManager.Instance != null && PlayerManager.Instance.GetPlayCharacter()
            && PlayerManager.Instance.GetPlayCharacter().IsActive() )
        {
            Main.Instance.OnMouseDown();
        }
    }

    /// <summary>
    /// Turns on the first heroCount slots and turns off the rest. With 3 slots and heroCount 2,
    /// slots 0 and 1 show and slot 2 hides; a count above the slot count shows them all.
    /// </summary>
    public void SetQuestHeroSlotActive(int heroCount)
    {
        for (int i = 0; i < _partyHeroSlot.Length; ++i)
        {
            if (i < heroCount)
            {
                _partyHeroSlot[i].gameObject.SetActive(true);
            }
            else
            {
                _partyHeroSlot[i].gameObject.SetActive(false);
            }
        }
    }

    public void GuildQuestChangeHeroSlot(int selectIdx)
    {
        ChangeHeroSlot(selectIdx, true);
    }

    /// <summary>
    /// Selects the hero at selectIdx. The chosen active slot scales up, other active slots scale
    /// down, the table re-lays out, and PlayerManager switches character, using the guild quest
    /// variant when isguildquest is set. With the joystick option in adventure, challenge and
    /// trial, the joystick is unbound before the switch and bound to the new play character after
    /// it while auto is off.
    /// </summary>
    public void ChangeHeroSlot(int selectIdx , bool isguildquest = false)
    {

		if( GameOptionsUI.Instance.IsJoystick )
		{
			if( BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest )
			{
				// The joystick is detached before the switch so it stops driving the previous
				// character's transform.
				if(!QuestManager.Instance.IsAuto)
				{
					_heromovejoystick.XAxisTransform = null;
					_heromovejoystick.YAxisTransform = null;
				}
				
		        for (int i = 0; i < _partyHeroSlot.Length; ++i)
		        {
		            if (_partyHeroSlot[i].gameObject.activeSelf == false)
		                continue;
		            if (selectIdx == i)
		            {
		                _partyHeroSlot[i].ScaleUp();
		            }
		            else
		            {
		                _partyHeroSlot[i].ScaleDown(); 
		            }
		        }

		        _partyHeroSlotTable.Reposition();
                if( isguildquest ) PlayerManager.Instance.GuildQuestChangeCharacter(selectIdx);
		        else PlayerManager.Instance.ChangeCharacter( selectIdx ) ;

				if(!QuestManager.Instance.IsAuto)
				{
					_heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
					_heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
					_heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
					_heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
					_heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
					_heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
				}
			}
		}



        // This common pass runs for every battle type and option, after any joystick block above.
        // In joystick adventures the scaling and ChangeCharacter therefore run a second time with
        // the same index.
        for (int i = 0; i < _partyHeroSlot.Length; ++i)
        {
            if (_partyHeroSlot[i].gameObject.activeSelf == false)
                continue;
            if (selectIdx == i)
            {
                _partyHeroSlot[i].ScaleUp();
            }
            else
            {
                _partyHeroSlot[i].ScaleDown();
            }
        }

        _partyHeroSlotTable.Reposition();

        if( isguildquest ) PlayerManager.Instance.GuildQuestChangeCharacter(selectIdx);
        else PlayerManager.Instance.ChangeCharacter(selectIdx);

		// Challenge and trial repeat the selection once more with the joystick option. The guard
		// also reads QuestManager.IsAuto, so it and the mode's own manager must both be off for
		// the joystick to be rebound.
		if(GameOptionsUI.Instance.IsJoystick && !QuestManager.Instance.IsAuto && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge)
		{
           	if(!ChallengeBattleManager.Instance.IsAuto)
			{
				_heromovejoystick.XAxisTransform = null;
				_heromovejoystick.YAxisTransform = null;
			}
			
			for (int i = 0; i < _partyHeroSlot.Length; ++i)
           	{
               	if (_partyHeroSlot[i].gameObject.activeSelf == false)
                   	continue;

                if (selectIdx == i)
   	            {
       	            _partyHeroSlot[i].ScaleUp();
           	    }
                else
   	            {
       	            _partyHeroSlot[i].ScaleDown();
           	    }
           	}

            _partyHeroSlotTable.Reposition();

            if( isguildquest )  PlayerManager.Instance.GuildQuestChangeCharacter(selectIdx);
            else PlayerManager.Instance.ChangeCharacter(selectIdx);

			if(!ChallengeBattleManager.Instance.IsAuto)
			{
				_heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
				_heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
				_heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
				_heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
				_heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
				_heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
			}
		}


		if(GameOptionsUI.Instance.IsJoystick && !QuestManager.Instance.IsAuto && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBatttleTrial)
		{
           	if(!TrialBattleManager.Instance.IsAuto)
			{
				_heromovejoystick.XAxisTransform = null;
				_heromovejoystick.YAxisTransform = null;
			}
			
			for (int i = 0; i < _partyHeroSlot.Length; ++i)
           	{
               	if (_partyHeroSlot[i].gameObject.activeSelf == false)
                   	continue;

                if (selectIdx == i)
   	            {
       	            _partyHeroSlot[i].ScaleUp();
           	    }
                else
   	            {
       	            _partyHeroSlot[i].ScaleDown();
           	    }
           	}

            _partyHeroSlotTable.Reposition();

            if( isguildquest )  PlayerManager.Instance.GuildQuestChangeCharacter(selectIdx);
            else PlayerManager.Instance.ChangeCharacter(selectIdx);

			if(!TrialBattleManager.Instance.IsAuto)
			{
				_heromovejoystick.XAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
				_heromovejoystick.YAxisTransform = PlayerManager.Instance.GetPlayCharacter().transform;
				_heromovejoystick.XTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
				_heromovejoystick.xAI = EasyJoystick.AxisInfluenced.Z;
				_heromovejoystick.YTI = EasyJoystick.PropertiesInfluenced.TranslateLocal;
				_heromovejoystick.yAI = EasyJoystick.AxisInfluenced.Z;
			}
		}
    }

    /// <summary>
    /// heroIdx indexes _partyHeroSlot directly and is passed on to the slot.
    /// </summary>
    public void SetPartyHeroSlot(HeroCharacter hero, int heroIdx)
    {
        _partyHeroSlot[heroIdx].SetHero(hero, heroIdx);
    }

    /// <summary>
    /// Handles the challenge clear reply. It hides the waiting overlay, then ignores the packet
    /// unless the challenge has reached its end state. Success and fail both open the result
    /// screen. Any other result code opens nothing but still pushes user info, saves IsAuto into
    /// _tempAuto for GoBack and ends the battle.
    /// </summary>
    public void S2C_ChallengeClear_Recv(CPacket packet)
    {
        ConnectUI.Instance.Hide() ;

        if( ChallengeBattleManager.Instance.GetChallengeState() != ChallengeState.kEnd )
            return ;

        S2C_ChallengeClear clear = packet.GetBsonPacket<S2C_ChallengeClear>() ;

        _ChallengeClear = clear ;

        switch( (ChallengeClearResult)_ChallengeClear.ChallengeClearResult )
        {
            case ChallengeClearResult.kChallengeClearSuccess :    // clear success
            {
                AdvQuestResultUI.Instance.Show();
            }
            break ;
        case ChallengeClearResult.kChallengeClearFail: // clear fail
            AdvQuestResultUI.Instance.Show();
            break;
        }

        UserInfo.Instance.SendUserInfo(false);

        _tempAuto = ChallengeBattleManager.Instance.IsAuto;
        BattleManager.Instance.EndBattle();
	}

    /// <summary>
    /// Trial end reply. On success, SetTrialAwardCount fills the reward lists before the result
    /// screen opens. The Max code shows the cap message and returns before EndBattle. Unknown codes
    /// fall through to the shared tail, which pushes user info, keeps auto, ends the battle and
    /// sets Main's respawn point.
    /// </summary>
    void S2C_TrialClear(CPacket packet)
    {
        S2C_TrialEnd clear = packet.GetBsonPacket<S2C_TrialEnd>();
        switch ((TrialClearResult)clear.result)
        {
            case TrialClearResult.kTrialClearSuccess:    // clear success
                {
                    SetTrialAwardCount();
                    AdvQuestResultUI.Instance.Show(); 
                }
                break;
            case TrialClearResult.kTrialClearFail: // clear fail
                AdvQuestResultUI.Instance.Show();
                break;
            case TrialClearResult.kTrialClearMax: // error
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("AdventureClearHeroExpOrGoldMax"));
                return;
            default: // error
                break;
        }

        UserInfo.Instance.SendUserInfo(false);

        _tempAuto = TrialBattleManager.Instance.IsAuto;
        BattleManager.Instance.EndBattle();
        
        Main.Instance.responePosition = "Portal_S_1";
    }

    /// <summary>
    /// Builds AdvQuestClear's four parallel reward lists from the completed rooms, only while its
    /// count is still 0, so a second call adds nothing. A room's three item slots are read when the
    /// first is non-zero. A new item id appends an entry and a repeated id adds to the existing
    /// count, so item 7 x2 from one room and x3 from another yields one entry of 5. Heroes are
    /// appended one entry each with count 1 and are never merged.
    /// </summary>
    public void SetTrialAwardCount()
    {
        if (AdvQuestClear.Instance._getItemCount == 0)
        {
            listAwardTemp.Clear();
            for (int j = 0; j < MagicTrialManager.Instance.ComplishedRoomList.Count; ++j)
            {
                int roomID = MagicTrialManager.Instance.ComplishedRoomList[j];
                // Array.Find returns null for a room id missing from the table, and such rooms are
                // skipped.
                MagicTrialTableData magicTrialTableData = Array.Find<MagicTrialTableData>(Table<MagicTrialTableData>.DataList, rhs => rhs.RoomID == roomID);
                if (magicTrialTableData != null && listAwardTemp.Contains(magicTrialTableData.RoomID) == false)
                {
                    listAwardTemp.Add(magicTrialTableData.RoomID);
                    if (magicTrialTableData.ItemRewardList[0] != 0)
                    {
                        // Indices 0 to 2 are read regardless of later zeros, so the reward and
                        // count lists need at least three entries; zero ids are skipped.
                        for (int i = 0; i < 3; ++i)
                        {
                            int itemID = magicTrialTableData.ItemRewardList[i];
                            if (itemID != 0 && AdvQuestClear.Instance.getItemIDList.Contains(itemID) == false)
                            {
                                AdvQuestClear.Instance._getItemCount++;
                                AdvQuestClear.Instance.getItemTypeList.Add("item");
                                AdvQuestClear.Instance.getItemIDList.Add(itemID);
                                AdvQuestClear.Instance.getItemCountList.Add(magicTrialTableData.ItemRewardCountList[i]);
                            }
                            else if (itemID != 0)
                            {
                                int temp = AdvQuestClear.Instance.getItemIDList.IndexOf(itemID);
                                AdvQuestClear.Instance.getItemCountList[temp] += magicTrialTableData.ItemRewardCountList[i];
                            }
                        }
                    }

                    if (magicTrialTableData.HeroRewardList[0] != 0)
                    {
                        for (int i = 0; i < 3; ++i)
                        {
                            int heroID = magicTrialTableData.HeroRewardList[i];
                            if (heroID != 0)
                            {
                                AdvQuestClear.Instance._getItemCount++;
                                AdvQuestClear.Instance.getItemTypeList.Add("hero");
                                AdvQuestClear.Instance.getItemIDList.Add(heroID);
                                AdvQuestClear.Instance.getItemCountList.Add(1);
                            }
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Result 0 opens the invasion boss UI; other results do nothing.
    /// </summary>
    public void S2C_HasInvasionBoss_Recv(CPacket packet)
    {
        S2C_ReqHasInvasionBoss hasInvasion = packet.GetBsonPacket<S2C_ReqHasInvasionBoss>();
        if (hasInvasion.result == 0)
        {
            AdvQuestInvasionBossUI.Instance.Show();
        }
    }

	/// <summary>
	/// Adventure clear reply, ignored unless the quest has reached its end state. It stores the
	/// packet, credits exp to town heroes, reads the VIP bonuses and restores normal time scale.
	/// Then, per result, it updates gold, quest records and shards in local user data and opens the
	/// matching reward or result screen.
	/// </summary>
	public void S2C_AdvClear_Recv(CPacket packet)
	{
        ConnectUI.Instance.Hide() ;

        if( QuestManager.Instance.GetQuestState() != QuestState.kEnd )
            return ;

        S2C_AdvClear clear = packet.GetBsonPacket<S2C_AdvClear>() ;

        _advClear = clear;

        // Every town hero whose uid is not one of the first three ids of the selected party gets
        // clear.getExp added locally; party members are skipped.
        for (int i = 0; i < HeroInven.Instance.townHeroList.Count; i++)
        {
            if (HeroInven.Instance.townHeroList[i].uid == HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][0]
                || HeroInven.Instance.townHeroList[i].uid == HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][1]
                || HeroInven.Instance.townHeroList[i].uid == HeroInven.Instance.HeroInvenData.party[HeroInven.Instance.HeroInvenData.selectPartyNumber][2])
            {
            }
            else
            {
                HeroInven.Instance.townHeroList[i].exp += clear.getExp;
            }
        }

        if (_advClear != null)
        {
            VIPGetExp = _advClear.vip_bonus_exp;
            VIPGetGold = _advClear.vip_bonus_gold;
        }
        // Resets timeScale to 1 in case a tutorial stop prompt had frozen time.
        Time.timeScale = 1;
        switch ((AdvClearResult)clear.advClearResult)
		{
			case AdvClearResult.kAdvClearSuccess : 	// clear success
			{
                QuestManager.Instance.isSuccess = true;
				// First clears outside guild trial go through the first-clear coroutine, which
				// shows the item rewards after its animation; otherwise the items show at once.
				if( _advClear != null && _advClear.first_clear && !QuestManager.Instance.IsGuildTrialMode)
				{
					StartCoroutine(ShowFirstRewardGoBack());
				}
				else
				{
				    AdvQuestClear.Instance.PrcGetShard();
				    RewardItemArray = _advClear.reward_items;
				    AdvQuestClear.Instance.Show(RewardItemArray);
				}

                if (clear.eventGartherItemCount > 0)
                    GetCollectItemUI.Instance.Show(EventGatherType.kAdventure, clear.eventGartherItemCount);
        
                PlayerManager.Instance.RemoveFriendHero();
                // Gold credited locally is the base plus the VIP bonus, e.g. 500 + 50 = 550; the
                // fail branch credits the same sum.
                UserInfo.Instance.UserInfoData.gold += _advClear.getGold + VIPGetGold;

                // A table Type of 0 marks a common quest; any other value takes the elite rules
                // below.
                bool bIsCommon = Table<QuestTableData>.GetProperty(QuestStagePanel.Instance.GetCurStartQuestIndex).Type == 0;
                QuestInfo info = UserInfo.Instance.UserInfoData.GetQuestInfo(QuestStagePanel.Instance.GetCurStartQuestIndex);
                // With no record yet, a new one is appended by copying into an array one longer.
                // Elite quests also get resetCount from the VIP row, and wipeOutTimes one below
                // the EliteTime_UpperLimit value, so a limit of 3 leaves 2.
                if (info == null)
                {
                    // 새로 만들어서 추가.
                    QuestInfo newInfo = new QuestInfo();
                    newInfo.questID = QuestStagePanel.Instance.GetCurStartQuestIndex;
                    newInfo.starLevels = clear.starRating;

                    // 일반/엘리트
                    if (bIsCommon)
                    {
                        // 일반
                        // 아무 것도 저장할 것이 없다.
                    }
                    else
                    {
                        // 엘리트
                        // 처음 플레이 했기 때문에 WipeOut은 소탕카드 최대값 - 1 로 한다.
                        VipTableData vipd = VipTable.GetPropertyFromGrade(UserInfo.Instance.GetVipGrade());
                        newInfo.resetCount = vipd.ElitePVEBuyCount;

                        newInfo.wipeOutTimes = Table<GlobalTableData>.GetProperty("EliteTime_UpperLimit").Note - 1;
                    }

                    // 배열 크기 증가.
                    QuestInfo[] infos = new QuestInfo[UserInfo.Instance.UserInfoData.questInfos.Length + 1];
                    for (int i = 0; i < infos.Length - 1; ++i)
                    {
                        infos[i] = UserInfo.Instance.UserInfoData.questInfos[i];
                    }
                    infos[infos.Length - 1] = newInfo;
                    UserInfo.Instance.UserInfoData.questInfos = infos;
                }
                else
                {
                    // 이미 해당 스테이지를 했었던 경우.
                    if (clear.starRating > info.starLevels)
                    {
                        // Stars only rise here: a replay with fewer stars keeps the best rating.
                        info.starLevels = clear.starRating;
                    }

                    // 엘리트의 경우.
                    if(bIsCommon == false)
                    {
                        // WipeOut 횟수 하나 감소.
                        --info.wipeOutTimes;
                        // 0 미만으로 내려가지 않게 조절.
                        if (info.wipeOutTimes < 0)
                        {
                            info.wipeOutTimes = 0;
                        }
                    }
                }

                // A shard dropped this run adds 1 to the area's entry, found through the quest's
                // list id. An area with no entry gets a new one with count 1, appended by array
                // copy.
                if(QuestStagePanel.Instance.advStart.shardDropCount != 0)
                {
                    int areaNumber = QuestListTable.GetDataFromQuestId(QuestStagePanel.Instance.GetCurStartQuestIndex).ID;
                    AreaBossShard temp = Array.Find<AreaBossShard>(UserInfo.Instance.UserInfoData.areaBossShard, rsh => rsh.areaIndex == areaNumber);
                    if(temp != null)
                    {
                        temp.shardCount++;
                    }
                    else
                    {
                        int arraySize = UserInfo.Instance.UserInfoData.areaBossShard.Length;
                        temp = new AreaBossShard();
                        temp.shardCount = 1;
                        temp.getCountNormal = 0;
                        temp.getCountBoss = 0;
                        temp.areaIndex = areaNumber;

                        AreaBossShard[] infos = new AreaBossShard[arraySize + 1];
                        for (int i = 0; i < infos.Length - 1; ++i)
                        {                            
                            infos[i] = UserInfo.Instance.UserInfoData.areaBossShard[i];
                        }
                        infos[infos.Length - 1] = temp;
                        UserInfo.Instance.UserInfoData.areaBossShard = infos;
                    }
                }

                if (TopInfoUI.Instance != null)
                {
                    TopInfoUI.Instance.UpdateTopInfo();
                }

                if (AccountUI.Instance != null)
                {
                    AccountUI.Instance.SetAdvAfterLevel();
                    AccountUI.Instance.CheckAccountLevelUp();
                }
			}
			break ;
			case AdvClearResult.kAdvClearFail : // clear fail
			{
                QuestManager.Instance.isSuccess = false;
                UserInfo.Instance.UserInfoData.gold += _advClear.getGold + VIPGetGold;

                if (TopInfoUI.Instance != null)
                {
                    TopInfoUI.Instance.UpdateTopInfo();
                }
				
                	AdvQuestResultUI.Instance.Show();
			}
			break;
			// Invalid session and Max show the cap message, the server error code shows its own
			// message, and an invalid message returns silently. All four return before EndBattle
			// and HideButtonBack, so the battle is not ended here.
			case AdvClearResult.kAdvClearInvalidSession :
			case AdvClearResult.kAdvClearMax : // error
			{
				MessageBoxUI.Instance.PushMessageBox( InGameMessageTable.GetPropertyFromLanguage( "AdventureClearHeroExpOrGoldMax" ) ) ;
				return ;
			}
	        case AdvClearResult.kAdvClearServerError:   //error
	        {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InAppPurchaseUnkownErr"));
	            return;
	        }
	        case AdvClearResult.kInvalidMessage: // error
	            {
	                return;
	            }
		}

		// Reached for success, fail and any result code not listed above.
		_tempAuto = QuestManager.Instance.IsAuto;
		BattleManager.Instance.EndBattle();
        HideButtonBack();
	}

    /// <summary>
    /// The title is the trial name followed by the room name. All progress markers are hidden, then
    /// the one at RoomLevel - 1 is shown, so room level 2 lights index 1; a level of 0 or beyond
    /// the array throws.
    /// </summary>
    public void UpdateQuestName()
    {
		_questName.text = TrialBattleManager.Instance.GetQuestName() + MagicTrialManager.Instance.CurrentTrialTable.RoomName;
        if (_placeInfoTrialObj.activeSelf == false)
        {
            _placeInfoTrialObj.SetActive(true);
        }

        for (int i = 0; i < _trialRoomProgress.Length; i++)
        {
            if (_trialRoomProgress[i].activeSelf)
            {
                _trialRoomProgress[i].SetActive(false);
            }
        }

        _trialRoomProgress[MagicTrialManager.Instance.CurrentTrialTable.RoomLevel - 1].SetActive(true);
    }

    /// <summary>
    /// Out-of-range indices and missing slots report false instead of throwing.
    /// </summary>
    public bool IsPartySlotWaitCoolTime(int idx)
    {
        if(idx >= 0 && idx < _partyHeroSlot.Length)
        {
            if(_partyHeroSlot[idx] != null)
            {
                return _partyHeroSlot[idx].IsWaitCoolTime();
            }
        }
        return false;
    }


    /// <summary>
    /// #,##0 groups thousands, so 12345 shows as 12,345 and 0 as 0. The gain animation replays on
    /// every call, including the reset to 0 in ShowQuestUIPanel.
    /// </summary>
    public void SetGetGold(int gold)
    {
        _getGoldLabel.text = gold.ToString("#,##0");
		_getGoldAnimation.Play( "ani_GetGoldSprite_get" ) ;
    }

    public void HeroSlotEffectHide()
    {
        for (int i = 0; i < _partyHeroSlot.Length; i++)
        {
            _partyHeroSlot[i].HideEffect();
        }
    }

    /// <summary>
    /// Callback target for message boxes that name this object and BuyKey; it forwards to UserInfo.
    /// </summary>
    public void BuyKey()
    {
        UserInfo.Instance.BuyKey();
    }

    /// <summary>
    /// Replays the current quest. The entry checks run only when the stage panel, friend list,
    /// account UI and validation singletons all exist, and a failing check shows its message and
    /// returns. After the checks, a first clear plays the reward sequence before reloading.
    /// Otherwise the replay loads at once, unless clear processing is still under way.
    /// </summary>
    public void OnReplayGameClick()
    {
        if (QuestStagePanel.Instance != null && AdvFriendListUI.Instance != null && AccountUI.Instance != null && HeroUIValidation.Instance != null)
        {
			if(!QuestManager.Instance.IsGuildTrialMode)
			{
				// 플레이할 수 없는 조건 체크.
                switch (QuestManager.Instance.questType)
                {
                    case QuestType.Common:
                        if (HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.kStartAdv) == false)
                        {
                            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kNotEnoughPP"), gameObject, "BuyKey", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                            return;
                        }
                        break;
                    case QuestType.Elite:
                        if (HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.KStartAdvElite) == false)
                        {
                            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kNotEnoughPP"), gameObject, "BuyKey", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                            return;
                        }

                        QuestInfo elite_info = UserInfo.Instance.UserInfoData.GetQuestInfo(QuestManager.Instance.CurQuestID);

                        // Elite replays are refused when the record shows no wipe-outs left; a
                        // quest with no record passes.
                        if (elite_info != null && elite_info.wipeOutTimes <= 0)
                        {
                            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NotEnoughAdventureTime"));
                            return;
                        }
                        break;
                    case QuestType.Attribute:
                        // Attribute dungeons compare the row's NeedItemNum with adv_play_point;
                        // equal counts pass.
                        int requireKey = Table<AttributeDungeonTableData>.GetProperty( QuestManager.Instance._curQuestTableData.ID ).NeedItemNum ;
                        if( requireKey > UserInfo.Instance.UserInfoData.adv_play_point ) // 모험의 열쇠 부족하면
                        {
                            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kNotEnoughPP"), UserInfo.Instance.gameObject, "BuyKey", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                            return;
                        }
                        break;
                }
			}
			else 
			{
				// Guild trials are refused once the attempt count for the current trial reaches
				// the GuildTrainTime limit.
				if( GuildTrialInfo.Instance.GetTimesById( GuildTrialInfo.Instance.CurTrialID ) >= Table<GlobalTableData>.GetProperty("GuildTrainTime").Note )
				{
					MessageBoxUI.Instance.PushMessageBox( InGameMessageTable.GetPropertyFromLanguage( "GuildTrainNoTime" ) ) ;
					return ;
				}
			}
        }
			
			

        if (_advClear != null && _advClear.first_clear)
        {
            StartCoroutine(ShowFirstRewardReplay());
        }
        else
        {
            // 아직 클리어 처리 중이라면 무시
            if (QuestManager.Instance._bQuestClear && AdvQuestResultUI.Instance.gameObject.activeSelf == false)
                return;

            TownInfo.Instance.LoadTownWithAdvReplay();

            ShowAllHide();

            UserInfo.Instance.SendUserInfo(false);

            if (_tempAuto)
            {
                QuestManager.Instance.IsAuto = _tempAuto;
            }

            gameObject.SetActive(false);
        }

        // Runs on both branches, including the coroutine branch where the reload happens later.
        CharacterManager.Instance.SetAllStop();
    }

    /// <summary>
    /// Waits like ShowFirstRewardGoBack, then replays the current quest: it loads the replay town,
    /// hides the HUD, pushes user info and restores auto.
    /// </summary>
    IEnumerator ShowFirstRewardReplay()
    {
        AdvQuestResultUI.Instance.Hide();
        QuestClearRewardUI.Instance.Show();

        if (QuestManager.Instance.IsQuestFail == false)
        {
            _questClearRewardUIAnimation.Play("QuestClearReward_A");
            while (_questClearRewardUIAnimation.IsPlaying("QuestClearReward_A"))
            {
                yield return new WaitForSeconds(0.1f);
            }
        }

        QuestManager.Instance.IsQuestFail = false;

        TownInfo.Instance.LoadTownWithAdvReplay();

        ShowAllHide();

        UserInfo.Instance.SendUserInfo(false);

        if (_tempAuto)
        {
            QuestManager.Instance.IsAuto = _tempAuto;
        }

        gameObject.SetActive(false);
        yield break;
    }

    /// <summary>
    /// Next-play variant. After the reward animation it loads the next quest only when the lobby's
    /// last played index has a following table row or the fail panel is showing; otherwise it shows
    /// the no-quest message and stays.
    /// </summary>
    IEnumerator ShowFirstRewardNextReplay()
    {
        AdvQuestResultUI.Instance.Hide();
        QuestClearRewardUI.Instance.Show();

        if (QuestManager.Instance.IsQuestFail == false)
        {
            _questClearRewardUIAnimation.Play("QuestClearReward_A");
            while (_questClearRewardUIAnimation.IsPlaying("QuestClearReward_A"))
            {
                yield return new WaitForSeconds(0.1f);
            }
        }

        QuestManager.Instance.IsQuestFail = false;

        if (Table<QuestTableData>.GetProperty(QuestLobbyUI.Instance.LastPlayIndex + 1) != null || (AdvQuestResultUI.Instance != null && AdvQuestResultUI.Instance._failPanel.activeSelf))
        {
            TownInfo.Instance.LoadTownWithAdvNextPlay();

            ShowAllHide();

            UserInfo.Instance.SendUserInfo(false);

            if (_tempAuto)
            {
                QuestManager.Instance.IsAuto = _tempAuto;
            }

            gameObject.SetActive(false);
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("AdvNextAreaPlayNotFountQuest"));
        }

        yield break;
    }


    /// <summary>
    /// Shows the buy-key prompt, with UserInfo as callback target, and returns false when the
    /// common or elite start cost cannot be paid, or when the attribute dungeon needs more keys
    /// than adv_play_point. Other quest types pass.
    /// </summary>
    public bool CheckPayment()
    {
        switch (QuestManager.Instance.questType)
        {
            case QuestType.Common:
                if (HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.kStartAdv) == false)
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kNotEnoughPP"), UserInfo.Instance.gameObject, "BuyKey", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                    return false;
                }
                break;
            case QuestType.Elite:
                if (HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.KStartAdvElite) == false)
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kNotEnoughPP"), UserInfo.Instance.gameObject, "BuyKey", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                    return false;
                }
                break;
            case QuestType.Attribute:
                int requireKey = Table<AttributeDungeonTableData>.GetProperty( QuestManager.Instance._curQuestTableData.ID ).NeedItemNum ;
                if( requireKey > UserInfo.Instance.UserInfoData.adv_play_point ) // 모험의 열쇠 부족하면
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kNotEnoughPP"), UserInfo.Instance.gameObject, "BuyKey", InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                    return false;
                }
                break;
            default:
                return true;
               
        }
        return true;
    }

    /// <summary>
    /// Moves to a neighbouring quest: after a clear it targets CurQuestID + 1, after a fail
    /// CurQuestID - 1, so 104 goes to 105 or 103. If both rows exist, share a scene and this is not
    /// a guild trial, the id changes in place, the lobby index and monster table update, and the
    /// friend list opens without leaving the scene. A missing neighbour shows the no-quest message,
    /// and any other case leaves through the next-play town load.
    /// </summary>
    public void OnNextAdventurePlayClick()
    {
		if( !QuestManager.Instance.IsGuildTrialMode )
		{
			if( CheckPayment() == false )
				return ;
		}
		else
		{
			// Guild trials check the attempt count of the following trial id.
			int tempID = GuildTrialInfo.Instance.CurTrialID + 1 ;
			if( GuildTrialInfo.Instance.GetTimesById( tempID ) >= Table<GlobalTableData>.GetProperty("GuildTrainTime").Note)
			{
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildTrainNoTime"));
				return;
			}
		}

		if( QuestManager.Instance._bQuestClear )
		{
        	curData = Table<QuestTableData>.GetProperty(QuestManager.Instance.CurQuestID);
        	nextData = Table<QuestTableData>.GetProperty(QuestManager.Instance.CurQuestID + 1);
		}
		else 
		{
			curData = Table<QuestTableData>.GetProperty(QuestManager.Instance.CurQuestID);
			nextData = Table<QuestTableData>.GetProperty(QuestManager.Instance.CurQuestID - 1 );
		}

        if (curData != null && nextData != null && nextData.QuestSceneName.Equals(curData.QuestSceneName) &&  QuestManager.Instance.IsGuildTrialMode != true)
        {
			if( QuestManager.Instance._bQuestClear )
			{
            	QuestManager.Instance.CurQuestID++;
				// Only the cleared path sets this flag.
				bNextAdventurePlayClick = true;
			}
			else
			{
				QuestManager.Instance.CurQuestID--;
			}

            if (QuestManager.Instance.questType == QuestType.Common)
            {
                QuestLobbyUI.Instance.SetLastCommonIndex(QuestManager.Instance.CurQuestID);
            }
            else
            {
                QuestLobbyUI.Instance.SetLastEliteIndex(QuestManager.Instance.CurQuestID);
            }


            MonsterTable.Instance.ReadFile("MonsterTable_" + QuestManager.Instance._curQuestTableData.QuestMonstTableID);
            // Payment is checked a second time, after the id has moved.
            if (CheckPayment() == false) { return; }
            ShowFriendList();

        }
        else if (nextData == null && QuestManager.Instance.IsGuildTrialMode != true)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("AdvNextAreaPlayNotFountQuest"));
        }
        else
        {
            // 결과창에 걸린 이벤트 제거.
            AdvQuestResultUI.Instance.ClearInstanceList();
            
            // Result screen listeners are cleared and all characters stopped before either leave
            // path.
            CharacterManager.Instance.SetAllStop();
            if (_advClear != null && _advClear.first_clear)
            {
                StartCoroutine(ShowFirstRewardNextReplay());
            }
            else if (Table<QuestTableData>.GetProperty(QuestLobbyUI.Instance.LastPlayIndex + 1) != null || (AdvQuestResultUI.Instance != null && AdvQuestResultUI.Instance._failPanel.activeSelf) || QuestManager.Instance.IsGuildTrialMode)
            {
                if (QuestManager.Instance._bQuestClear && AdvQuestResultUI.Instance.gameObject.activeSelf == false)
                    return;

                TownInfo.Instance.LoadTownWithAdvNextPlay();

                ShowAllHide();

                if (_tempAuto)
                {
                    QuestManager.Instance.IsAuto = _tempAuto;
                }

                TopInfoUI.Instance.Show();
                gameObject.SetActive(false);
            }
            else
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("AdvNextAreaPlayNotFountQuest"));
            }
        }
    }
    
    /// <summary>
    /// Hides the result screen and opens the friend list for CurQuestID.
    /// </summary>
    public void ShowFriendList()
    {
        AdvQuestResultUI.Instance.gameObject.SetActive(false);
        AdvFriendListUI.Instance.Show(QuestManager.Instance.CurQuestID);
    }

    /// <summary>
    /// Callback of the guild quest quit prompt. It leaves through GoBack, stops the step countdown,
    /// hides the guild response UI, resets guild battle data and ends the battle.
    /// </summary>
    void OnGuildBackButtonClick()
    {
        GoBack();
        StopStepTime();

		GuildQuestBattleResponUI.Instance.Hide();

		GuildQuestBattleInfo.Instance.ResetData();

        BattleManager.Instance.EndBattle();

    }

    /// <summary>
    /// Back button and Escape handler, with the checks taken in order. An open chat closes, and an
    /// open exit prompt is cancelled, using the tutorial variant when time is frozen. In a scenario
    /// tutorial, time freezes and the exit-game prompt opens; a playing UI tutorial does the same
    /// unless its panel is visible. Otherwise, more than 3 s after the last cancel, the stop prompt
    /// opens; within 3 s only an already open prompt is closed.
    /// </summary>
    public void OnBackButtonClick()
    {
        if (ChattingUI.Instance != null && ChattingUI.Instance.IsShow )
        {
            ChattingUI.Instance.Hide();
        }
		else if( ExitMessageBoxUI.Instance.gameObject.activeInHierarchy )
		{
			if( Time.timeScale == 0 ) StopAdvCancelTutorial() ;
			else StopAdvCancel() ;
		}
        else if (ScenarioTutorialManager.Instance != null && ScenarioTutorialManager.Instance._isScenarioTutorialPlay)
        {
            // Time scale is saved before freezing so StopAdvCancelTutorial can restore it.
            _saveTimeScale = Time.timeScale ;
            Time.timeScale = 0;
            ExitMessageBoxUI.Instance.PushMessageBox(
                InGameSystemMessage.GetPropertyFromLanguage("ExitGame")
                , Main.Instance.gameObject
                , "OnExitGame"
                , InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok")
                , gameObject, "StopAdvCancelTutorial"
                , InGameMessageTable.GetPropertyFromLanguage("AdvQuestStopCancel")
            );
        }
		else if( TutorialUI.Instance != null && TutorialUI.Instance.IsPlaying )
		{
			if(TutorialUI.Instance.gameObject.activeInHierarchy)
			{
				return;
			}
			_saveTimeScale = Time.timeScale ;
            Time.timeScale = 0;
            ExitMessageBoxUI.Instance.PushMessageBox(
                InGameSystemMessage.GetPropertyFromLanguage("ExitGame")
                , Main.Instance.gameObject
                , "OnExitGame"
                , InGameMessageTable.GetPropertyFromLanguage("_staticButtonLabel_Ok")
                , gameObject, "StopAdvCancelTutorial"
                , InGameMessageTable.GetPropertyFromLanguage("AdvQuestStopCancel")
            );
		}
        else if (Time.realtimeSinceStartup - _stopCancelTime > 3)
        {
            if (BattleManager.Instance && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
            {
                if (QuestManager.Instance._bQuestClear && AdvQuestResultUI.Instance.gameObject.activeSelf == false)
                    return;
            }
			// Guild quests ask with their own prompt, whose confirm calls OnGuildBackButtonClick
			// and which has no cancel callback.
			if( BattleManager.Instance && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kGuildQuest)
			{
				ExitMessageBoxUI.Instance.PushMessageBox( InGameMessageTable.GetPropertyFromLanguage("GuildTranscriptQuitTip")
					, gameObject
					,"OnGuildBackButtonClick" );
				return;
			}

            if (ExitMessageBoxUI.Instance.gameObject.activeInHierarchy)
            {
                StopAdvCancel();
            }
            else
            {
                // Before asking, the quest is paused and every character set to wait; StopAdvQuest
                // finishes the battle or StopAdvCancel undoes the pause.
                QuestManager.Instance.SetPause(true);
                CharacterManager.Instance.SetAllCharacterState(CharacterStateType.eWait);
                ExitMessageBoxUI.Instance.PushMessageBox(
                    InGameMessageTable.GetPropertyFromLanguage("AdvQuestStopQuestion")
                    , gameObject
                    , "StopAdvQuest"
                    , InGameMessageTable.GetPropertyFromLanguage("AdvQuestStopOK")
                    , gameObject
                    , "StopAdvCancel"
                    , InGameMessageTable.GetPropertyFromLanguage("AdvQuestStopCancel")
                );
            }

        }
        else if (ExitMessageBoxUI.Instance.gameObject.activeInHierarchy)
        {
            StopAdvCancel();
        }

    }

	/// <summary>
	/// Closes the prompt, restores the saved time scale and re-syncs the auto display. Unlike
	/// StopAdvCancel, it does not touch the timer or the pause state.
	/// </summary>
	public void StopAdvCancelTutorial()
	{
		ExitMessageBoxUI.Instance.Hide();
		Time.timeScale = _saveTimeScale ; 
		UpdateAutoPlayEffect() ;
	}

    /// <summary>
    /// Confirm of the stop prompt. It restores time scale and tells the current mode to give up: a
    /// fail packet for adventure, guild trial, challenge and trial, a PvP end packet, or the world
    /// boss fail effect. Adventure outside guild trial also marks the result as skipped by button
    /// and hides the back button. All characters stop afterwards.
    /// </summary>
    public void StopAdvQuest()
    {
		Time.timeScale = _saveTimeScale ;
        if (_AdvBattleType == BattleTypeEnum.kAdvQuest)
        {
			if(QuestManager.Instance.IsGuildTrialMode != true)
			{
            	AdvQuestResultUI.Instance.skipFromBtn = true;
            	HideButtonBack();
	            QuestManager.Instance.SendAdvQuestFail();
			}
			else
			{
				QuestManager.Instance.SendGuildTrialFail();
            }
        }
		else if( _AdvBattleType == BattleTypeEnum.kBattleChallenge )
		{
			ChallengeBattleManager.Instance.SendChallengeFail() ;
		}
		else if( _AdvBattleType == BattleTypeEnum.kBatttleTrial )
		{
            TrialBattleManager.Instance.SendChallengeFail();
		}
		else if( _AdvBattleType == BattleTypeEnum.kGuildPvp )
		{
			GuildPVPBattleManager.Instance.Send_Guild_PVP_End() ;
		}
        else if (_AdvBattleType == BattleTypeEnum.kWorldBoss)
        {
            WorldBossBattleManager.Instance.ShowChallengeFailEffect();
        }

        CharacterManager.Instance.SetAllStop();
    }

    /// <summary>
    /// Cancel of the stop prompt. startTime steps back one because InvokeRepeating with zero delay
    /// calls ShowRealTime at once, which adds it back: 42 becomes 41 and the immediate tick shows
    /// 42 again. Adventure and attribute battles also unpause and report the unpause to the server.
    /// Characters return to their previous states, and a waiting friend hero goes idle.
    /// </summary>
    public void StopAdvCancel()
    {
		ExitMessageBoxUI.Instance.Hide();
		Time.timeScale = _saveTimeScale ;
        _stopCancelTime = Time.realtimeSinceStartup;
        startTime--;
        StopShowTime();
        InvokeRepeating("ShowRealTime", 0f, 1f);
		if (_AdvBattleType == BattleTypeEnum.kAdvQuest || _AdvBattleType == BattleTypeEnum.kAttributeBattle )
        {
            QuestManager.Instance.SetPause(false);
			GameStateToServer(false);
        }
        else if (_AdvBattleType == BattleTypeEnum.kBattleChallenge)
		{
			ChallengeBattleManager.Instance.SetPause(false);
		}
        else if (_AdvBattleType == BattleTypeEnum.kBatttleTrial)
		{
			TrialBattleManager.Instance.SetPause(false);
		}
        else if (_AdvBattleType == BattleTypeEnum.kWorldBoss)
        {
            WorldBossBattleManager.Instance.SetPause(false);
        }
        CharacterManager.Instance.SetAllCharacterPrevState();
        CharacterManager.Instance.SetAllCharacterWaitFree();

        if (PlayerManager.Instance.FriendHero != null && PlayerManager.Instance.FriendHero._currentState != null && PlayerManager.Instance.FriendHero._currentState.StateType == CharacterStateType.eWait)
            PlayerManager.Instance.FriendHero.ChangeState(CharacterStateType.eIdle);

        Instance.UpdateAutoPlayEffect() ;
    }

	/// <summary>
	/// Challenge-only stop: sends the fail packet and stops all characters without touching the
	/// time scale.
	/// </summary>
	public void StopChallenge() // in Challenge
	{
		ChallengeBattleManager.Instance.SendChallengeFail() ;	
		CharacterManager.Instance.SetAllStop();
	}

	/// <summary>
	/// Challenge-only cancel with the same startTime step-back as StopAdvCancel; the step countdown
	/// resumes only if its label is still visible.
	/// </summary>
	public void StopChallengeCancel() // in Challenge
	{
		_stopCancelTime = Time.realtimeSinceStartup ;
        startTime--;
        InvokeRepeating("ShowRealTime", 0f, 1f);

		ChallengeBattleManager.Instance.SetPause(false);

        CharacterManager.Instance.SetAllCharacterPrevState();
        CharacterManager.Instance.SetAllCharacterWaitFree();

        if (PlayerManager.Instance.FriendHero != null && PlayerManager.Instance.FriendHero._currentState != null && PlayerManager.Instance.FriendHero._currentState.StateType == CharacterStateType.eWait)
            PlayerManager.Instance.FriendHero.ChangeState(CharacterStateType.eIdle);

        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge)
        {
            if(_showCountDownlabel.gameObject.activeSelf == true )
            {
                InvokeRepeating("ShowChallengeNextStepTime", 0f, 1f);
            }
        }
	}

    /// <summary>
    /// Skipped during the scenario tutorial. Adventures show the progress bar that matches the step
    /// count and other types show the general place info; the player marker and quest name show in
    /// both cases.
    /// </summary>
    public void PlaceInfoShow()
    {
		if( ScenarioTutorialManager.Instance && ScenarioTutorialManager.Instance._isScenarioTutorialPlay )
		{
			return ;
		}

        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
        {
            if (QuestManager.Instance.GetAllStep() > 0)
                _advQuestProgress[QuestManager.Instance.GetAllStep() - 1].SetActive(true);
        }
        else
        {
            _placeInfoObj.SetActive(true);
        }
        _playerPosObj.SetActive(true);
        _questName.gameObject.SetActive(true);
    }

    public void PlaceInfoHide() // in Quest Challenge
    {
        _placeInfoTrialObj.SetActive(false);
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
        {
            if (QuestManager.Instance.GetAllStep() > 0)
                _advQuestProgress[QuestManager.Instance.GetAllStep() - 1].SetActive(false);
        }
        else
        {
            _placeInfoObj.SetActive(false);
        }
        
        _playerPosObj.SetActive(false);
        _questName.gameObject.SetActive(false);
    }

    /// <summary>
    /// Moves the adventure player marker between step markers. With step x positions 0 and 100 and
    /// a NextStepDistanceRatio of 0.25, the marker sits at 0 + 100 * (1 - 0.25) = 75. When the
    /// progress bar is hidden or the play character is missing or dead, distance stays 0 and the
    /// marker snaps to x 0. _currentStep must be at least 1 and below _stepPosObj.Length.
    /// </summary>
    void FixedUpdate()
    {
        if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
        {
            int currentStep = QuestManager.Instance._currentStep;
            float distance = 0f;
            if (QuestManager.Instance.GetAllStep() == 0)
                return;
            if (_advQuestProgress[QuestManager.Instance.GetAllStep() - 1].activeSelf == true && PlayerManager.Instance && PlayerManager.Instance.GetPlayCharacter() && !PlayerManager.Instance.GetPlayCharacter().IsDead)
            {
                distance = _stepPosObj[currentStep - 1].transform.localPosition.x + ((_stepPosObj[currentStep].transform.localPosition.x - _stepPosObj[currentStep - 1].transform.localPosition.x) * (1 - QuestManager.Instance.NextStepDistanceRatio()));
            }
            _playerPosObj.transform.localPosition = new Vector3(distance, _playerPosObj.transform.localPosition.y, _playerPosObj.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Runs only when PlayerManager spawns the friend hero and the quest is playing. It reports the
    /// friend's uid to the server, shows the in-use sprite and timer, and starts the countdown. The
    /// duration is the reward row's FriendHeroTime plus the VIP AddFriendCallTime divided by 100 in
    /// integer arithmetic, so 30 + 250/100 = 32 seconds.
    /// </summary>
    public void CallFriendHero()
    {
        if (PlayerManager.Instance.CallFriendHero() && QuestManager.Instance.GetQuestState() == QuestState.kPlaying)
        {
            CPacket packet = new CPacket();
            C2S_Adv_UseFriend use = new C2S_Adv_UseFriend();
            use.uid = AdvFriendListUI.Instance._friendHeroInfo.uid;
            packet.AddBsonPacket(use, PacketType.Adv_UseFriend);
            ClientSocket.Instance.SendPacket(packet);

            _friendUsedSprite.SetActive(true);
            _friendHeroActiveTimer.gameObject.SetActive(true);
            AdventureRewardTableData temp = Table<AdventureRewardTableData>.GetProperty(QuestManager.Instance._currentQuestIdx);
            _friendHeroDestroyTimer = temp.FriendHeroTime + UserInfo.Instance.GetVipTableData().AddFriendCallTime / 100;

            _friendHeroActiveTimer.text = _friendHeroDestroyTimer.ToString();
            // Started by name so that ShowQuestUIPanel's StopCoroutine with the same string can
            // stop it.
            StartCoroutine("FriendHeroDestroy");
        }
    }

    int _friendHeroDestroyTimer = 0;

    /// <summary>
    /// Counts _friendHeroDestroyTimer down once per second, skipping ticks while the battle is
    /// paused, then removes the friend hero and hides the timer. The joystick path also does the
    /// removal when the timer is already 0. The other path also holds the count during the boss
    /// appearance and does nothing when the timer is already 0.
    /// </summary>
    IEnumerator FriendHeroDestroy()
    {
        if (GameOptionsUI.Instance.IsJoystick)
        {
            _friendUsedSprite.SetActive(true);
            _friendHeroActiveTimer.gameObject.SetActive(true);

            _friendHeroActiveTimer.text = _friendHeroDestroyTimer.ToString();

            while (_friendHeroDestroyTimer > 0)
            {
                yield return new WaitForSeconds(1.0f);
                if (BattleManager.Instance && !BattleManager.Instance.IsPause())
                {
                    _friendHeroDestroyTimer -= 1;
                }
                _friendHeroActiveTimer.text = _friendHeroDestroyTimer.ToString();
            }

            PlayerManager.Instance.RemoveFriendHero();
            _friendHeroActiveTimer.gameObject.SetActive(false);
            yield break;
        }

        if (_friendHeroDestroyTimer > 0)
        {
            while (_friendHeroDestroyTimer > 0)
            {
                yield return new WaitForSeconds(1.0f);
                if (BattleManager.Instance && !BattleManager.Instance.IsPause() && !QuestManager.Instance._isBossAppearPlaing)
                {
                    _friendHeroDestroyTimer -= 1;
                }
                _friendHeroActiveTimer.text = _friendHeroDestroyTimer.ToString();
            }

            PlayerManager.Instance.RemoveFriendHero();
            _friendHeroActiveTimer.gameObject.SetActive(false);
        }
        yield break;
    }

    /// <summary>
    /// Hides the movement joystick before opening chat. If the chat UI does not exist, a not-ready
    /// message shows and the joystick stays hidden.
    /// </summary>
    public void OnClickChatting()
    {
        if (_heromovejoystick != null)
        {
            _heromovejoystick.gameObject.SetActive(false);
        }
        if (ChattingUI.Instance != null)
        {
            ChattingUI.Instance.Show();
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("StaticLabel_InPreparation"));
        }
	}

	/// <summary>
	/// Assigning this changes which manager Update, ShowRealTime, GoBack and the stop handlers
	/// consult, from their next call on.
	/// </summary>
	public BattleTypeEnum AdvBattleType
	{
		set{ _AdvBattleType = value ;}
		get{ return _AdvBattleType ; }
	}

	/// <summary>
	/// Time factor for challenge scoring. Steps outside 1..CurChallengeMaxStep give 0. Otherwise
	/// the six inclusive time windows of the step's row are tested in order against startTime, and
	/// the first match wins. With window 1 at 0-60 s and factor 3, a step finished at 45 s returns
	/// 3. Overlapping windows favour the lower-numbered one, and a time that falls in no window
	/// gives 0.
	/// </summary>
	public int getCurIntegralRatio( int curStep)
	{
		if (curStep <= ChallengeDataInfo.Instance.CurChallengeMaxStep && curStep > 0)
		{
			ChallengeIntegralTableData challengeIntegralTableData = ChallengeDataInfo.Instance.getChallengeIntegralTableDataByStep(curStep);

			if (challengeIntegralTableData.TimeMin1 <= startTime && startTime <= challengeIntegralTableData.TimeMax1)
			{
				return challengeIntegralTableData.TimeFactor1;
			}
			else if (challengeIntegralTableData.TimeMin2 <= startTime && startTime <= challengeIntegralTableData.TimeMax2)
			{
				return challengeIntegralTableData.TimeFactor2;
			}
			else if (challengeIntegralTableData.TimeMin3 <= startTime && startTime <= challengeIntegralTableData.TimeMax3)
			{
				return challengeIntegralTableData.TimeFactor3;
			}
			else if (challengeIntegralTableData.TimeMin4 <= startTime && startTime <= challengeIntegralTableData.TimeMax4)
			{
				return challengeIntegralTableData.TimeFactor4;
			}
			else if (challengeIntegralTableData.TimeMin5 <= startTime && startTime <= challengeIntegralTableData.TimeMax5)
			{
				return challengeIntegralTableData.TimeFactor5;
			}
			else if (challengeIntegralTableData.TimeMin6 <= startTime && startTime <= challengeIntegralTableData.TimeMax6)
			{
				return challengeIntegralTableData.TimeFactor6;
			}
			else
			{
				return 0;
			}
		}
		return 0;
	}

	/// <summary>
	/// The label is the localized caption, a colon and the grouped integral, e.g. 12,345.
	/// </summary>
	public void updateShowIntegralLabel()
	{
        _showIntegralLabel.text = InGameMessageTable.GetPropertyFromLanguage("Challenge_InteRral_Show")+":"+ChallengeBattleManager.Instance.CurChallengeIntegral.ToString("#,##0");
    }

    public void updateWorldBossIntegralLabel()
    {
        _showIntegralLabel.text = InGameMessageTable.GetPropertyFromLanguage("TotalDamage") + ":" + WorldBossBattleManager.Instance.WorldBossDamage.ToString("#,##0");
    }

	public void updateShowChallengeStepNum()
	{
        _Challenge_step_Label.text = ChallengeBattleManager.Instance.GetChallengeStepName();
    }

	/// <summary>
	/// Same value as GetTime: the seconds counted by ShowRealTime.
	/// </summary>
	public int getCurChallengeTime()
	{
		return startTime;
	}

    /// <summary>
    /// Handler registered for Adv_GameState; it takes no action on the reply.
    /// </summary>
    public void S2C_AdvGameState(CPacket packet)
    {
    }
    
    /// <summary>
    /// Result 0 hides the clear panel and opens the result screen; result 1 shows the
    /// not-enough-ruby message; other values do nothing.
    /// </summary>
    public void S2C_AdvPickCardCost(CPacket packet)
    {
        S2C_AdvPickCardCost msg = packet.GetBsonPacket<S2C_AdvPickCardCost>();
        if (msg.result == 0)
        {
            AdvQuestClear.Instance.Hide();
            ShowQuestResultPanel();
        }
        else if (msg.result == 1)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kAdvSecondGetItemNotEnoughRuby"));
        }
    }

	/// <summary>
	/// Sends the pause flag with SendPacketWaitRequest, the same waiting send StartAdventure uses;
	/// StopAdvCancel sends false.
	/// </summary>
	private void GameStateToServer( bool isPause )
    {
        CPacket packet = new CPacket();
        C2S_GameState control = new C2S_GameState();
        control.isPause = isPause;
        packet.AddBsonPacket(control, PacketType.Adv_GameState);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

	/// <summary>
	/// Binds the HP bar to the character before showing it.
	/// </summary>
	public void UpdateTownObjectHpBar( Character chr )
	{
		_townObjectHpBar.SetCharacter( chr ) ;
		_townObjectHpBar.Show() ;
	}

    /// <summary>
    /// Adds exp to the account. When the sum reaches nextLevelExp the level rises by one: the old
    /// threshold becomes prevLevelExp, the new one comes from the next level's row, exp restarts at
    /// 0 rather than at the excess, and the row's key reward is added. At most one level is gained
    /// per call.
    /// </summary>
    private void AddUserExp(int exp)
    {
        int exp_sum = UserInfo.Instance.UserInfoData.accountInfo.exp + exp;
        UserInfo.Instance.UserInfoData.accountInfo.exp = exp_sum;
        if (exp_sum >= UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp)
        {
            int level = UserInfo.Instance.UserInfoData.accountInfo.level;
            ++level;

            AccountLevelTableData level_table = AccountLevelTable.GetAccountLevelTableDataFromLevel(level);

            // 유저 정보 Level Up.
            UserInfo.Instance.UserInfoData.accountInfo.prevLevelExp = UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp;
            UserInfo.Instance.UserInfoData.accountInfo.nextLevelExp = level_table.LevelUpEXP;
            UserInfo.Instance.UserInfoData.accountInfo.level = level;
            UserInfo.Instance.UserInfoData.accountInfo.exp = 0;

            UserInfo.Instance.UserInfoData.adv_play_point += level_table.GetKeyCount;
            // If keys are still below the auto-charge cap and no charge is counting, both charge
            // timers are set to 360.
            if (UserInfo.Instance.UserInfoData.adv_play_point < UserInfo.Instance.GetAutoChargeMaxKey())
            {
                if (UserInfo.Instance.UserInfoData.adv_play_point_next_charge_seconds == 0)
                {
                    UserInfo.Instance.UserInfoData.adv_play_point_charge_time = 360;
                    UserInfo.Instance.UserInfoData.adv_play_point_next_charge_seconds = 360;
                }
            }
        }
    }

    /// <summary>
    /// Applies adventure rewards to local inventories, reading reward_items from index 0 up to
    /// starRating - 1, so the array must hold at least starRating entries. Heroes with a uid are
    /// added under that uid. Items with a uid raise an existing stack by 1 or add a new stack of 1.
    /// Gold adds its itemCount directly, and other types are ignored.
    /// </summary>
    void UpdateItemHeroList()
    {
        ItemTableData itemTable = null;
        HeroTableData heroTable = null;
        ItemInfo itemInfo = null;
        HeroInfo heroInfo = null;

        for (int i = 0; i < _advClear.starRating; i++)
        {
            if (_advClear.reward_items[i].itemType.Equals("hero"))
            {
                if (_advClear.reward_items[i].uid != 0)
                {
                    heroTable = HeroTable.GetProperty(_advClear.reward_items[i].itemID);

                    heroInfo = new HeroInfo();
                    heroInfo.hero_table_id = heroTable.ID;
					HeroInven.Instance.InfoLists.Add( _advClear.reward_items[i].uid, heroInfo) ;
                }
            }
            else if (_advClear.reward_items[i].itemType.Equals("item"))
            {
                if (_advClear.reward_items[i].uid != 0)
                {
                    itemTable = ItemTable.GetProperty(_advClear.reward_items[i].itemID);

                    itemInfo = ItemInven.Instance.GetItem(itemTable.ID);

                    if (itemInfo == null)
                    {
                        itemInfo = new ItemInfo();
                        itemInfo.stack_count += 1;
                        itemInfo.item_table_id = itemTable.ID;

                        ItemInven.Instance.AddItem(_advClear.reward_items[i].uid, itemInfo);
                    }
                    else
                    {
                        itemInfo.stack_count += 1;
                    }
                }
            }
            else if (_advClear.reward_items[i].itemType.Equals("gold"))
            {
                UserInfo.Instance.UserInfoData.gold += _advClear.reward_items[i].itemCount;
            }
        }
    }
    

    public void HeroSlotUIAllClose()
    {
        for (int i = 0; i < _battleHeroSlotUI.Length; i++)
        {
            _battleHeroSlotUI[i].SetClose();
        }
    }

    /// <summary>
    /// World boss and challenge hide the auto skill button and its effect, then return and leave
    /// the castle panel as it is. Every other type, or a missing BattleManager, hides the castle
    /// panel if it exists and shows the auto skill controls.
    /// </summary>
    void CloseCastleBattleSlot()
    {
        if (BattleManager.Instance)
        {
            if (BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kWorldBoss || BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge)
            {
                _autoButtonAniSkill.gameObject.SetActive(false);
                _autoEffectSkill.gameObject.SetActive(false);
                return;
            }
        }
        if (castleHero)
        {
            castleHero.SetActive(false);
        }
        _autoButtonAniSkill.gameObject.SetActive(true);
        _autoEffectSkill.gameObject.SetActive(true);

    }


    public void SetCastleBattleHeroSlot(int index, HeroInfo heroInfo)
    {
        _battleHeroSlotUI[index].SetHeroInfo(heroInfo, 0);
    }


    /// <summary>
    /// Fills castle slots from heroes placed on town objects; it is skipped during the scenario
    /// tutorial and for guild quest battles. The first time, the panel prefab is loaded and added
    /// under the HUD at a fixed local position, and its children become _battleHeroSlotUI in child
    /// order.
    /// </summary>
    public void InitCastleHeroSlot(bool isGuildQuestBattle = false)
    {
        if (ScenarioTutorialManager.Instance._isScenarioTutorialPlay)
        {
            return;
        }

        if (isGuildQuestBattle == false)
        {
            if (_battleHeroSlotUI == null || _battleHeroSlotUI.Length == 0)
            {
                string castleHeroTableStr = "Resources/Arts/Town/Objects/CastleHeroTable";
                castleHero = ResourceManager.Instance.RetrieveObject<GameObject>(castleHeroTableStr);
                castleHero = NGUITools.AddChild(gameObject, castleHero);
                castleHero.transform.localPosition = new Vector3(450, 280, 0);

                _battleHeroSlotUI = new BattleHeroSlotUI[castleHero.transform.childCount];
                for (int i = 0; i < castleHero.transform.childCount; i++)
                {
                    _battleHeroSlotUI[i] = castleHero.transform.GetChild(i).GetComponent<BattleHeroSlotUI>();
                }
            }

            // 배틀 슬롯 활성화
            if (castleHero)
            {
                castleHero.SetActive(true);
            }

            // Walks town object types from kTree up to, but not including, kCastle; each type gets
            // kMaxTownObjectHero slots at ((type - 1) * 2) + i, so a type with value 3 fills slots
            // 4 and 5. A zero id or a missing placement table clears the slot with null. An id
            // with no HeroInfo leaves the slot untouched.
            for (TownObjectTypeEnum index = TownObjectTypeEnum.kTree; index < TownObjectTypeEnum.kCastle; index = index + 1)
            {
                int[] partyTable = HeroInven.Instance.GetPlaceHerosFromTownObjectType(index);

                for (int i = 0; i < kMaxTownObjectHero; ++i)
                {
                    if (partyTable != null && partyTable[i] != 0)
                    {
                        HeroInfo heroInfo = HeroInven.Instance.GetHeroInfo(partyTable[i]);

                        if (heroInfo != null)
                        {
                            SetCastleBattleHeroSlot((((int)index - 1) * kMaxTownObjectHero) + i, heroInfo);
                        }
                    }
                    else 
                    {
                        SetCastleBattleHeroSlot((((int)index - 1) * kMaxTownObjectHero) + i, null);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resets cooldowns on each assigned skill button and on the accessory button; null entries are
    /// skipped.
    /// </summary>
    public void ResetSkillButton()
    {
        for (int i = 0; i < _skillButton.Length; i++)
        {
            if (_skillButton[i] != null)
            {
                _skillButton[i].ResetCoolTime();
            }
        }
        if (_accessorySkillButton != null)
        {
            _accessorySkillButton.ResetCoolTime();
        }
    }

    /// <summary>
    /// Guild trial clear reply. The packet is stored before the end-state check, so even a packet
    /// ignored for the wrong state replaces Guild_Trial_End. Success shows the reward items,
    /// refreshes the account level and re-requests guild trial info. Any other code shows a message
    /// with the raw code. In both cases auto is saved, the battle ends and the back button hides.
    /// </summary>
    void Recv_Guild_Trial_Clear(CPacket packet)
    {
        Guild_Trial_End  = packet.GetBsonPacket<S2C_Guild_Trial_Clear>();

        ConnectUI.Instance.Hide();

        if (QuestManager.Instance.GetQuestState() != QuestState.kEnd)
            return;

		if (Guild_Trial_End  != null)
		{
			VIPGetExp = Guild_Trial_End.vip_bonus_exp;
			VIPGetGold = Guild_Trial_End.vip_bonus_gold;
		}
		int result = Guild_Trial_End.advClearResult;
		switch (result)
		{
		case (int)AdvClearResult.kAdvClearSuccess:
		{
            // 아이템 획득 창 화면에 출력.
            RewardItemArray = Guild_Trial_End.reward_items ;
            AdvQuestClear.Instance.Show(RewardItemArray);
			if (AccountUI.Instance != null)
			{
				AccountUI.Instance.SetAdvAfterLevel();
				AccountUI.Instance.CheckAccountLevelUp();
			}
			GuildTrialInfo.Instance.Send_C2S_Guild_Trial_Info(); //길드트라이얼 타임 Update
		}
		break ;
		default:
		{
			MessageBoxUI.Instance.PushMessageBox( "guild trial clear error code :" + Guild_Trial_End.advClearResult ) ;
		}
		break ;
		}
		_tempAuto = QuestManager.Instance.IsAuto;
		BattleManager.Instance.EndBattle();
		HideButtonBack();

		return;
	}

	/// <summary>
	/// Hides the back button if it exists and is shown; otherwise it has no effect.
	/// </summary>
	public void HideButtonBack()
	{
		if( _buttonBack != null && _buttonBack.activeSelf )
		{
			_buttonBack.SetActive(false);
		}
	}

	/// <summary>
	/// Checks payment, then opens the friend list to replay the current quest.
	/// </summary>
	public void RePlayCurQuest()
	{
		if( CheckPayment() == false )
			return ;

		ShowFriendList();
	}

    /// <summary>
    /// Replays in the same scene without going through the town. After the payment or guild attempt
    /// check, it clears result listeners, raises openReplay, and either asks the guild trial UI to
    /// start or sends Adv_Start itself. Partner heroes and monster objects are destroyed before
    /// ShowAllHideForReplay empties heroePartners; in the other order the list would already be
    /// empty and those objects would stay in the scene.
    /// </summary>
    public void ReplaySameScenceBut()
    {
        // Guild Or Adventure
        if (QuestManager.Instance.IsGuildTrialMode != true)
        {
            // 플레이할 수 없는 조건 체크.
            if (CheckPayment() == false)
                return;
        }
        else
        {
            if (GuildTrialInfo.Instance.GetTimesById(GuildTrialInfo.Instance.CurTrialID) >= Table<GlobalTableData>.GetProperty("GuildTrainTime").Note)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("GuildTrainNoTime"));
                return;
            }
        }

        AdvQuestResultUI.Instance.ClearInstanceList();

        openReplay = true;
        if (QuestManager.Instance.IsGuildTrialMode == true)
        {
            HeroUIStateGuildTrial.Instance.Send_C2S_Guild_Trial_Start();
        }
        else
        {
            // 재화 남은게 하나라도 있으면, 이벤트 카드가 선택하지 않은 상태로 넘어오기 위해,
            // 선택 카드가 없다면, 선택 하지 않은 상태로 넘어가도록 버튼 이벤트 강제 호출.

            if (HeroUIStateAdv.Instance != null)
            {
                HeroUIStateAdv.Instance.selectNoCard();
            }

            StartAdventure();
        }
        ClearHeroTeam();
        ClearMonster();
        ShowAllHideForReplay();
        ConnectUI.Instance.Show();
        UserInfo.Instance.SendUserInfo(false);
        CharacterManager.Instance.SetAllStop();
    }
    /// <summary>
    /// Hides the HUD and the hero UI, clears the player's heroes and the partner list, and pushes
    /// user info.
    /// </summary>
    public void ShowAllHideForReplay()
    {
        gameObject.SetActive(false);
        HeroUIStateAdv.Instance.HideAfterPacket();
        PlayerManager.Instance.ClearHero();
        PlayerManager.Instance.heroePartners.Clear();
        UserInfo.Instance.SendUserInfo(false);
    }
   
    /// <summary>
    /// Destroys each partner object; the list itself is left for ShowAllHideForReplay to clear.
    /// </summary>
    void ClearHeroTeam()
    {
        if (PlayerManager.Instance.heroePartners.Count > 0)
        {
            for (int i = 0; i < PlayerManager.Instance.heroePartners.Count; i++)
            {
                Destroy(PlayerManager.Instance.heroePartners[i]);
            }
        }
    }

    /// <summary>
    /// Destroys the quest objects held in ObjTemp; the list itself is not cleared here.
    /// </summary>
    void ClearMonster()
    {
        if (QuestManager.Instance.ObjTemp.Count > 0)
        {
            for (int i = 0; i < QuestManager.Instance.ObjTemp.Count; i++)
            {
                Destroy(QuestManager.Instance.ObjTemp[i]);
            }
        }
    }

    /// <summary>
    /// Hides the trial info and shard panels, then sends Adv_Start with the current quest id, the
    /// non-zero potion ids chosen in HeroUIStateAdv, its auto skill choice and the friend uid. The
    /// wait overlay shows until the reply.
    /// </summary>
    public void StartAdventure()
    {
        if (AdvQuestUI.Instance._placeInfoTrialObj.activeSelf )
        {
            AdvQuestUI.Instance._placeInfoTrialObj.SetActive(false);
        }

        if (AdvShardPanelUI.Instance && AdvShardPanelUI.Instance.gameObject.activeSelf)
        {
            AdvShardPanelUI.Instance.gameObject.SetActive(false);
        }

        int[] selectPotionIdxs = null;
        // FindAll drops zero entries so unused potion slots are not sent; for example [12, 0, 7]
        // sends [12, 7].
        if (HeroUIStateAdv.Instance != null)
            selectPotionIdxs = System.Array.FindAll(HeroUIStateAdv.Instance.GetSelectPortion(), portion => portion != 0);

        ConnectUI.Instance.Show();
        CPacket packet = new CPacket();
        C2S_AdvStart start = new C2S_AdvStart();
        start.advIdx = QuestManager.Instance.CurQuestID;
        start.portion_uids = selectPotionIdxs;
        start.is_auto_skill = HeroUIStateAdv.Instance.IsAutoSkill;
        start.use_frined_uid = AdvFriendListUI.Instance.WithFriendUID;
        packet.AddBsonPacket(start, PacketType.Adv_Start);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }
}
