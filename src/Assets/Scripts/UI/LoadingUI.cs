/*
 * Shows a full-screen loading panel while Unity switches scenes, then hands control to whichever
 * game screen the requested state names. LoadScene fills the panel with a random hero card and
 * tip. Some states need no new scene: they only toggle town objects and run WaitStart at once.
 * Every other state goes through LoadStart, which clears pools, may purge resources and starts an
 * async level load that Update polls until it is done. WaitStart then switches on _state to the
 * managers and UI for that mode, often rewrites _state to kTownLobby, waits for quest data where
 * needed, and hides the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using LitJson;

/// <summary>
/// Kept as a single instance: the first copy to run Awake claims the static slot, and others reach
/// it through Instance.
/// </summary>
public class LoadingUI : MonoBehaviour
{
    /// <summary>
    /// These scene names are compared with the sceneName passed to LoadScene; only some of them
    /// mark the game as out of battle there.
    /// </summary>
    public const string UI_SCENE = "UIScene";
    public const string PVP_TEAM_SCENE = "Pvp_001";
    public const string kLOBBY_BRIDGE_SCENE = "LobbyBridge";
    public const string kLOBBY_SCENE = "lobby";
    public const string kPVP_ARENA_SCENE = "Scuffle";
    public const string kHERO_BG_SCENE = "HeroBG";
    public const string kTOWN_MAIN = "town_main";
    /// <summary>
    /// Holds the same scene name as kPVP_ARENA_SCENE, so both constants load the same scene.
    /// </summary>
    public const string kGUILD_QUEST_SCENE = "Scuffle";

    public const string kDRAW_SCENE = "Draw"; //! JapanDraw

    /// <summary>
    /// The state passed to LoadScene decides whether a real scene load happens, and later which
    /// branch of WaitStart runs once loading ends.
    /// </summary>
    public enum LoadingUIState
    {
        kNone = 0,
        
        kLobbyBridge = 1,
        kLobby       = 2,
        kAdvLobby    = 3,
        kAdvQuest    = 4,
        kPvpTeam     = 5,
        kPvpResourcesTeam = 6,
        kKnight      = 7,
        kKnightUI    = 8,
        kTestAdvQuest = 9,
        kTownLobby    = 10,
        kTownBattle   = 11,
        kPvpArena     = 12,
        kAdvReplay    = 13,
        kAdvNextPlay  = 14,
        kHeroBG       = 15,
        kAdvReady     = 16,
        kPvpTeamReady = 17,
        kPvpTeamLobby = 18,
        kPvpResLobby  = 19,
        kPvpArenaLobby = 20,
        kPvpArenaReady = 21,
        kTownBattleReady = 22,
        kSomeoneHeroBG = 23,
        kSomeoneTownBG = 24,
        kPlaceHeroTownObject = 25,
        kPlaceHeroTownCastle = 26,
        kTownLobbyToHero = 27,
        kChallengeLobby     = 28,
        kBattleChallenge    = 29,
        kChallengeRedy      =30,        
        kTutorialTownBattle = 31,
        kTutorialQuestBattle = 32,
        kTownPve = 33,
        kTrialLobby         = 34,
        kTrialReady         = 35,
        kBattleTrial        = 36,
        kGuildQuest         = 37,
        kGuildQuestLobby    = 38,
        kGuildPvp           = 39,
        kGuildPvpLobby      = 40,
        kWorldBoss          = 41,
        kWorldBossLobby     = 42,
        kGuildTrialLobby    = 43,
        kTransriptBoss      = 44,
        kTransriptBossLobby = 45,

        kGuildNewWar        = 46,
        kGuildWarUI         = 47,

        kJapanDraw          = 48,

        kAttributeBattle    = 49,
    }

    #region Member Field

    /// <summary>
    /// Background sprite, shown on each full load unless a town battle moves straight into another
    /// town battle or town PvE.
    /// </summary>
    public UISprite _BG;
    /// <summary>
    /// Set by LoadStart, polled by Update until isDone, and set back to null at the start of
    /// WaitStart.
    /// </summary>
    private AsyncOperation _asyncOperation;
    /// <summary>
    /// Written by LoadScene and read by LoadStart when it starts the async load.
    /// </summary>
    public string _loadSceneName;
    /// <summary>
    /// True only between LoadStart starting the async load and the Update that sees it finish; the
    /// no-load paths in LoadScene force it false.
    /// </summary>
    private bool _bLoading;
    public bool _bQuestScene = false;
    public bool _bPvpScene = false;
    public bool _bPvpTeamScene = false;

    /// <summary>
    /// Set by the first Awake; later copies see it non-null and destroy themselves.
    /// </summary>
    private static LoadingUI _instance = null;
    /// <summary>
    /// Only rows with ViewCheck set are kept, and SetLoadingHeroUI picks one of them at random for
    /// each load.
    /// </summary>
    private List<LoadingTableData> _loadingTableDataList = new List<LoadingTableData>();

    //** 영웅명
    public UILabel _heroName;
    public UILabel _staticLabel_LoadingHeroGrade;
    public UILabel _staticLabel_LoadingHeroType;
    public UILabel _label_LoadingHeroType;
    public UILabel _staticLabel_LoadingHeroGetInfo;
    public UILabel _label_LoadingHeroGetInfo;
    public UILabel _label_LoadingTip;
    public UISprite _sprite_HeroSprite;
    public UISprite[] _stars;
    public UITable _starTable;

    /// <summary>
    /// Progress bar for monster creation, filled by WaitCreatMonsters and reset to zero by
    /// SetMonsterSlider.
    /// </summary>
    public UISlider _monsterSlider;    //몬스터slider

    public GameObject _heroUI;
    /// <summary>
    /// Last non-empty quest tip; SetLoadingQuestTip shows it again when a later call passes an
    /// empty string.
    /// </summary>
    private string questInfo;

    /// <summary>
    /// Tip table length cached once in Awake and used as the exclusive upper bound when picking a
    /// random tip.
    /// </summary>
    private int _tipStringLength;

    #endregion

    public static LoadingUI Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// A duplicate returns right after destroying its own GameObject, so the table scan and label
    /// setup run only for the surviving instance.
    /// </summary>
    private void Awake()
    {
        if (_instance != null)
        {
            Destroy(this.gameObject);
            return;
        }

        _instance = this;
        // The panel starts hidden; LoadScene turns it on and Hide turns it off again.
        this.gameObject.SetActive(false);

        // Builds the pool of displayable hero cards once; if no row has ViewCheck set, the list
        // stays empty and SetLoadingHeroUI has nothing to index.
        for(int i = 0; i < Table<LoadingTableData>.Count; i ++)
        {
            if (Table<LoadingTableData>.DataList[i].ViewCheck)
            {
                _loadingTableDataList.Add(Table<LoadingTableData>.DataList[i]);
            }
        }

        _staticLabel_LoadingHeroGrade.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_LoadingHeroGrade");
        _staticLabel_LoadingHeroType.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_LoadingHeroType");
        _staticLabel_LoadingHeroGetInfo.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_LoadingHeroGetInfo");
        _tipStringLength = TipStringTable.Instance.Table.Length;
    }
    /// <summary>
    /// Set true only on the full scene-load path of LoadScene and cleared after WaitStart hides the
    /// panel; the no-load paths never set it.
    /// </summary>
    bool _isLoading = false;
    public bool IsLoading
    {
        get { return _isLoading; }
    }

    /// <summary>
    /// After WaitStart runs, many lobby-type states read back as kTownLobby, because their branches
    /// overwrite _state.
    /// </summary>
    public LoadingUIState State
    {
        get { return _state; }
    }
    private LoadingUIState _state;
    /// <summary>
    /// Panel setup and the non-battle flag happen first for every state. Then three no-load checks
    /// are tried in order, and only if all fail does the full load via LoadStart begin. questInfo
    /// is used only for the adventure states.
    /// </summary>
    public void LoadScene(string sceneName, LoadingUIState state, string questInfo = "")
    {
        // StopAllCoroutines cancels any LoadStart, WaitStart or slider coroutine still running
        // from an earlier call, so two loads never dispatch at once.
        SetMonsterSlider(false);
        StopAllCoroutines();
        this.gameObject.SetActive(true);

        // The connection indicator stays up until WaitStart hides it, whether or not a scene load
        // happens.
        ConnectUI.Instance.Show();

        // A new hero card and tip are drawn even on the no-load paths.
        SetLoadingHeroUI();
        _loadSceneName = sceneName;

        // Only the listed lobby, town, hero and draw scenes clear the in-battle flag; any other
        // scene name leaves it unchanged.
        switch (sceneName)
        {
            case UI_SCENE:
            case kLOBBY_BRIDGE_SCENE:
            case kLOBBY_SCENE:
            case kHERO_BG_SCENE:
            case kTOWN_MAIN:
            case kDRAW_SCENE:
                BattleManager.Instance.IsInBattleSecene = false;
                break;
            default:
                break;
        }

        // Hero background states switch the town view and dispatch at once; _state is written
        // before WaitStart so its switch sees the new state.
        if (state == LoadingUIState.kHeroBG || state == LoadingUIState.kSomeoneHeroBG)
        {
            TownPositionInfo.Instance.ShowHeroBG();
            _state = state;
            StartCoroutine("WaitStart");

            _bLoading = false;
            return;
        }

        // If the town lobby object is already active in the hierarchy, returning to the town lobby
        // only shows it again instead of reloading the scene.
        if (state == LoadingUIState.kTownLobby && TownPositionInfo.Instance != null &&
            TownPositionInfo.Instance.TownLobbyObj != null && TownPositionInfo.Instance.TownLobbyObj.activeInHierarchy)
        {
            TownPositionInfo.Instance.ShowTownLobby();

            _state = state;
            StartCoroutine("WaitStart");

            _bLoading = false;
            return;
        }


        // Compares the new state with the previous _state before it is overwritten. For example,
        // previous kHeroBG and new kTownLobby matches here and only re-shows the lobby. While the
        // previous state is kSomeoneHeroBG, any new state takes this path, and each ready state
        // always does.
        if ((state == LoadingUIState.kTownLobby && _state == LoadingUIState.kHeroBG) ||
            (state == LoadingUIState.kTownLobby && _state == LoadingUIState.kSomeoneHeroBG) ||
            (state == LoadingUIState.kTownLobby && _state == LoadingUIState.kTownLobby) ||
            _state == LoadingUIState.kSomeoneHeroBG ||
            state == LoadingUIState.kTownBattleReady ||
            state == LoadingUIState.kAdvReady ||
            state == LoadingUIState.kPvpTeamReady ||
            state == LoadingUIState.kPvpArenaReady ||
            state == LoadingUIState.kSomeoneTownBG ||
            state == LoadingUIState.kChallengeRedy ||
            state == LoadingUIState.kTrialReady)
        {
            TownPositionInfo.Instance.ShowTownLobby();

            _state = state;
            StartCoroutine("WaitStart");


            _bLoading = false;
            return;
        }

        // From here a real scene load follows, so IsLoading reports true until WaitStart finishes.
        _isLoading = true;
        // Town battle to town battle or town PvE keeps the hero card and background as they were;
        // every other full load turns both on.
        if ((_state == LoadingUIState.kTownBattle) && (state == LoadingUIState.kTownBattle || state == LoadingUIState.kTownPve))
        {
        }
        else
        {
            _heroUI.SetActive(true);
            _BG.gameObject.SetActive(true);
        }

        // Adventure states replace the random tip with quest text; this runs after
        // SetLoadingHeroUI so it overwrites the tip chosen there.
        if (state == LoadingUIState.kAdvQuest || state == LoadingUIState.kAdvLobby || state == LoadingUIState.kAdvReplay || state == LoadingUIState.kAdvNextPlay)
        {
            SetLoadingQuestTip(questInfo);
        }
        // _state must be set before LoadStart, because WaitStart reads it after the load ends.
        _state = state;
        StartCoroutine("LoadStart");
    }

    private void Start()
    {
        _Label_Loading.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("LoadingTips"));
    }

    /// <summary>
    /// Polls the async load each frame. Clearing _bLoading in the same step makes WaitStart and the
    /// slider start only once per load.
    /// </summary>
    private void Update()
    {
        if (_bLoading)
        {
            if (_asyncOperation != null && _asyncOperation.isDone)
            {
                StartCoroutine("WaitStart");
                StartAddUislider();
                _bLoading = false;
            }
        }
    }
    /// <summary>
    /// Always resets the bar to zero, then shows or hides it, so each show starts from an empty
    /// bar.
    /// </summary>
    public void SetMonsterSlider(bool trigger) {
        _monsterSlider.value = 0;
        _monsterSlider.gameObject.SetActive(trigger);
    }


    /// <summary>
    /// Runs only when QuestManager has asked for the monster bar. The activeSelf check is needed
    /// because Unity cannot start a coroutine on an inactive GameObject.
    /// </summary>
    void StartAddUislider()
    {
        if (QuestManager.Instance.startMonsterSlider)
        {
            SetMonsterSlider(true);
            if (this.gameObject.activeSelf)
            {
                StartCoroutine("WaitCreatMonsters");
            }
        }

    }



    /// <summary>
    /// Clears the request flag first so one request starts one bar. Each frame the bar shows
    /// current over max, and any ratio of 0.75 or more is shown as full: with max 8, current 5
    /// gives 0.625 and current 6 gives 0.75, shown as 1. Deactivating the panel stops this loop
    /// along with the component's other coroutines.
    /// </summary>
    IEnumerator WaitCreatMonsters()
    {
         // 몬스터창 시간 
        QuestManager.Instance.startMonsterSlider = false;
        // Stored as float so the division below gives a fraction instead of integer division.
        float maxMonsters = QuestManager.Instance.maxMonstersNum;
        while (QuestManager.Instance.currentMonstersNum != maxMonsters)
        {           
            _monsterSlider.value = QuestManager.Instance.currentMonstersNum/maxMonsters;
            if (_monsterSlider.value >= 0.75)
                _monsterSlider.value = 1f;
            yield return 0;
        }
        yield return 0;
    }

    /// WaitForSeconds
    IEnumerator WaitSecondsClose()
    {
        NativeDebug.LogError("WaitSecondsClose");
        yield return new WaitForSeconds(0.1f);
        SetMonsterSlider(false);
        NativeDebug.LogError("WaitSecondsClose");
    }

    #region THIS CODE IS LOADING UI SET

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the card index runs from 0 to
    /// Count-1, and the list must hold at least one row.
    /// </summary>
    private void SetLoadingHeroUI()
    {
        int randomNumber = UnityEngine.Random.Range(0, _loadingTableDataList.Count);
        LoadingTableData loadingTableData = _loadingTableDataList[randomNumber];

        _heroName.text = loadingTableData.Name;
        _label_LoadingHeroType.text = loadingTableData.HeroType;
        _label_LoadingHeroGetInfo.text = loadingTableData.GetHero;
        _sprite_HeroSprite.spriteName = loadingTableData.ImageCode;

        // The tip index runs from 1 to length-1, so entry 0 of the tip table is never picked; a
        // table length of 10 gives 1 to 9.
        int randomTipNumber = UnityEngine.Random.Range(1, _tipStringLength);
        _label_LoadingTip.text = TipStringTable.GetProperty(randomTipNumber).Text;

        // Shows the first Grade stars and hides the rest; Grade 3 with five stars turns on indices
        // 0 to 2.
        for (int i = 0; i < _stars.Length; i ++)
        {
            _stars[i].gameObject.SetActive(i < loadingTableData.Grade);
        }

        // The table is repositioned after star visibility changes so the shown stars are laid out
        // again.
        _starTable.Reposition();
    }

    /// <summary>
    /// A null or empty argument leaves the stored questInfo unchanged, so the label shows the
    /// previous quest's text again.
    /// </summary>
    private void SetLoadingQuestTip(string info)
    {
        if (!(string.IsNullOrEmpty(info)))
        {
            questInfo = info;
        }
        _label_LoadingTip.text = questInfo;
    }
    #endregion

    /// <summary>
    /// Clears the object pool on each full load. Once the resource map holds more entries than the
    /// MaxResourceCountToGC note, it also clears loaded resources, unloads unused assets, and after
    /// one frame switches to the scene named Empty and forces a GC. Only then does it start the
    /// async load.
    /// </summary>
    IEnumerator LoadStart()
    {

        bool bGC = false;
        ObjectPool.pool.Clear();

        if (ResourceManager.Instance.m_resourceMap.Count > GlobalTable.GetNote("MaxResourceCountToGC"))
        {
            ResourceManager.Instance.ClearRes();
            Resources.UnloadUnusedAssets();
            bGC = true;
        }

        AdvQuestUI.openReplay = false;
        // Waiting for the end of the frame puts the purge and the replay flag reset one frame
        // before any level switch.
        yield return new WaitForEndOfFrame();

        if (bGC)
        {
            Application.LoadLevel("Empty");
            System.GC.Collect();
        }

        // _bLoading is raised after the operation exists, so Update never polls a null operation
        // for this load.
        _asyncOperation = Application.LoadLevelAsync(_loadSceneName);
        _bLoading = true;
    }

    /// <summary>
    /// Localized loading caption, filled once in Start.
    /// </summary>
    public UILabel _Label_Loading;
    /// <summary>
    /// Runs after a finished scene load or at once on the no-load paths. It hides the connection
    /// indicator, pushes the loading packet, then starts the mode that _state names. Afterwards it
    /// hides the panel, waiting first for quest data only in kAdvQuest. Branches that end in a
    /// lobby set _state to kTownLobby, which the checks in LoadScene use on the next call.
    /// </summary>
    IEnumerator WaitStart()
    {
        ConnectUI.Instance.Hide();

        _asyncOperation = null;
        PacketManager.Instance.PushLoadingPacket();
        // States without a case here only fall through to the wait and the hide below.
        switch (_state)
        {
            case LoadingUIState.kLobbyBridge:
                TownInfo.Instance.Send_C2S_TownInfo(true);
                break;
            case LoadingUIState.kLobby:
                TownInfo.Instance.Send_C2S_TownInfo(true);
                break;
            case LoadingUIState.kAdvQuest:
                QuestManager.Instance.LoadQuestData();
                break;
            case LoadingUIState.kBattleChallenge:
                ChallengeBattleManager.Instance.ChallengeSceneLoadComplete();
                break;
            // Starts team PvP with its music and battle UI. The lobby-side panels are hidden only
            // when the enemy uid differs from the player's own kakaoid.
            case LoadingUIState.kPvpTeam:
                BattleStartUI.Instance.Show();
                
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpTeamBGM").StringNote);
                PvpTeamManager.Instance.PvpTeamStart();
                PvpTeamBattleUI.Instance.Show();
                
                if(PvpTeamManager.Instance != null &&
                    UserInfo.Instance.UserInfoData.kakaoid != PvpTeamManager.Instance._enemy_uid)
                {
                    if (PvpTeamInfoUI.Instance != null)
                        PvpTeamInfoUI.Instance.Hide();
                    
                    if (PvpTeamMyReward.Instance != null)
                        PvpTeamMyReward.Instance.Hide();
                    
                    if (PvpTeamRewardList.Instance != null)
                        PvpTeamRewardList.Instance.Hide();

                    // 히어로불꺼
                    if (HeroBG.Instance != null)
                        HeroBG.Instance.Hide();                    

                    // 상점내 : 영웅광장
                    if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleLobby &&
                            TownBattleLobbyUI.Instance != null)
                        TownBattleLobbyUI.Instance.Hide();

                    // 상점내 : 영웅광장 - 랭킹페이지( 광장우상단 랭킹 121)
                    if (TownBattleRankUI.Instance != null)
                        TownBattleRankUI.Instance.Hide();

                    TopInfoUI.Instance.Hide();
                }

                break;

            // Guild war always hides the lobby, reward, resource and result panels, with no check
            // of the enemy uid.
            case LoadingUIState.kGuildNewWar:
                BattleStartUI.Instance.Show();

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpTeamBGM").StringNote);
                PvpTeamManager.Instance.GuildWarStart();
                PvpTeamBattleUI.Instance.ShowGuildWar();

                if (PvpTeamInfoUI.Instance != null)
                    PvpTeamInfoUI.Instance.Hide();

                if (PvpTeamMyReward.Instance != null)
                    PvpTeamMyReward.Instance.Hide();

                if (PvpTeamRewardList.Instance != null)
                    PvpTeamRewardList.Instance.Hide();

                // 리소스바꾸기
                if (BattleResourcesManager.Instance != null)
                    BattleResourcesManager.Instance.Hide();

                // 승패 ResultUI 바꾸기
                if (PvpTeamResultUI.Instance != null)
                    PvpTeamResultUI.Instance.Hide();

                TopInfoUI.Instance.Hide();
                break;

            case LoadingUIState.kGuildWarUI: // 길드전 도전창으로 갈때
                GuildWar.Instance.Show();

                // 제단 도전 결과창 
                if (AltarUI.Instance != null)
                    AltarUI.Instance.Hide();

                // When _isWin is 0, one of two localized messages is pushed; which one depends on
                // whether an AltarUI exists and has Is_Occupy set.
                if (PvpTeamManager.Instance._isWin == 0)
                {
                    if (AltarUI.Instance == null || AltarUI.Instance.Is_Occupy == 0)
                    {
                        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NewGuildWar_AttackUI_Win"));
                    }
                    else
                        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NewGuildWar_ AttackMsg_Win"));
                }
                
                if (PvpTeamResultUI.Instance != null)
                    PvpTeamResultUI.Instance.Hide();
                break;

            // Same steps as kPvpTeam, but starts resource PvP and its variant of the battle UI.
            case LoadingUIState.kPvpResourcesTeam:
                BattleStartUI.Instance.Show();

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpTeamBGM").StringNote);
                PvpTeamManager.Instance.PvpResStart();
                PvpTeamBattleUI.Instance.ShowRes();

                if (PvpTeamManager.Instance != null &&
                    UserInfo.Instance.UserInfoData.kakaoid != PvpTeamManager.Instance._enemy_uid)
                {
                    if (PvpTeamInfoUI.Instance != null)
                        PvpTeamInfoUI.Instance.Hide();

                    if (PvpTeamMyReward.Instance != null)
                        PvpTeamMyReward.Instance.Hide();

                    if (PvpTeamRewardList.Instance != null)
                        PvpTeamRewardList.Instance.Hide();

                    // 히어로불꺼
                    if (HeroBG.Instance != null)
                        HeroBG.Instance.Hide();

                    // 상점내 : 영웅광장
                    if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleLobby &&
                            TownBattleLobbyUI.Instance != null)
                        TownBattleLobbyUI.Instance.Hide();

                    // 상점내 : 영웅광장 - 랭킹페이지( 광장우상단 랭킹 121)
                    if (TownBattleRankUI.Instance != null)
                        TownBattleRankUI.Instance.Hide();

                    TopInfoUI.Instance.Hide();
                }

                break;
            // Same steps as kPvpTeam for the knight duel mode.
            case LoadingUIState.kKnight:
                BattleStartUI.Instance.Show();

                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpTeamBGM").StringNote);
                PvpTeamManager.Instance.KnightStart();
                PvpTeamBattleUI.Instance.ShowKnight();

                if (PvpTeamManager.Instance != null &&
                    UserInfo.Instance.UserInfoData.kakaoid != PvpTeamManager.Instance._enemy_uid)
                {
                    if (PvpTeamInfoUI.Instance != null)
                        PvpTeamInfoUI.Instance.Hide();

                    if (PvpTeamMyReward.Instance != null)
                        PvpTeamMyReward.Instance.Hide();

                    if (PvpTeamRewardList.Instance != null)
                        PvpTeamRewardList.Instance.Hide();

                    // 히어로불꺼
                    if (HeroBG.Instance != null)
                        HeroBG.Instance.Hide();

                    // 상점내 : 영웅광장
                    if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleLobby &&
                            TownBattleLobbyUI.Instance != null)
                        TownBattleLobbyUI.Instance.Hide();

                    // 상점내 : 영웅광장 - 랭킹페이지( 광장우상단 랭킹 121)
                    if (TownBattleRankUI.Instance != null)
                        TownBattleRankUI.Instance.Hide();

                    TopInfoUI.Instance.Hide();
                }

                break;
            // Returns to the knight duel lobby; _state becomes kTownLobby so the next LoadScene
            // treats this as a town lobby.
            case LoadingUIState.kKnightUI:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                PvpTeamManager.Instance.ShowKnightDuelUI();
                KnightDuelUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpTeamLobby);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kKnightDuelUI);
                TopInfoUI.Instance.Show();
                break;

            case LoadingUIState.kTestAdvQuest:
                TestMain.Instance.LoadedBackGround();
                break;
                
            // Restores the town panel that was open before. The first match wins: the friend list
            // when the enemy uid is non-empty and not the player's own, the daily town battle
            // after viewing enemy info, the PvP tab and ranking in battle mode, nothing for battle
            // lobby or PvE, and otherwise the plain town lobby top bar.
            case LoadingUIState.kTownLobby:
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TownLobbyUI.Instance.TownSceneLoadComplete();

                //** 타운 전체볼때, 친구리스트가는것을 방지 **
                if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kFriendUI &&
                    PvpTeamManager.Instance._enemy_uid != string.Empty &&
                    PvpTeamManager.Instance._enemy_uid != UserInfo.Instance.UserInfoData.kakaoid)
                {
                    TownLobbyUI.Instance.OnFriendButtonClick();
                }
                else if (TopInfoUI.Instance._preState == TopInfoUI.TopInfoUIState.kHeroUITownBattleMapEnemyInfo)
                {
                    TownLobbyUI.Instance.OnTownBattleLobbyClick();
                    TownBattleModeUI.Instance.OnNextButtonClick();
                    TownBattleModeUI.Instance.OnTownDailyBattleClick();
                }
                else if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleMode)
                {
                    TownLobbyUI.Instance.OnTownBattleLobbyClick();
                    if (TownBattleModeUI.Instance != null)
                        TownBattleModeUI.Instance.OnTownBattlePVPClick();
                    if (TownBattleInfoUI.Instance != null)
                        TownBattleInfoUI.Instance.RankShow();
                }
                else if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattleLobby ||
                         TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kTownBattlePve)
                {
                }
                else
                {
                    TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kTownLobby);
                }
                break;

            // kTownBattle and kTownPve differ only in which completion call TownBattleManager
            // receives.
            case LoadingUIState.kTownBattle:
                ConnectUI.Instance.Hide();
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownBattleBGM").StringNote);
                TopInfoUI.Instance.Hide();
                TownBattleUI.Instance.Show();
                TownBattleManager.Instance.TownBattleSceneLoadComplete();
                break;

            case LoadingUIState.kTownPve:
                ConnectUI.Instance.Hide();
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownBattleBGM").StringNote);
                TopInfoUI.Instance.Hide();
                TownBattleUI.Instance.Show();
                TownBattleManager.Instance.TownBattlePveSceneLoadComplete();
                break;

            // The battle-start banner appears only when the arena ready data has is_start set; the
            // rest of the arena setup runs either way.
            case LoadingUIState.kPvpArena:
                if (PvpArenaManager.Instance._pvpArenaReady.is_start)
                {
                    BattleStartUI.Instance.Show();
                }
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("PvpArenaBGM").StringNote);
                TopInfoUI.Instance.Hide();
                PvpArenaUI.Instance.ChangeState(PvpArenaUI.PvpArenaUIState.kPvpArenaPlay);
                PvpArenaManager.Instance.PvpArenaSceneLoadComplete();
                break;

            // Guild trial mode replays through QuestManager; any other replay goes through the
            // quest lobby.
            case LoadingUIState.kAdvReplay:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                if (QuestManager.Instance.IsGuildTrialMode)
                {
                    QuestManager.Instance.GuildTrialReplay();
                }
                else
                {
                    QuestLobbyUI.Instance.AdvReplay();
                }
                break;

            case LoadingUIState.kAdvNextPlay:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TownLobbyUI.Instance.OnGotoAdventureLobbyWithNextAreaPlay();
                break;

            // isChoosePrevButton is reset before use, so the previous-area jump happens once;
            // later loads open the normal adventure lobby.
            case LoadingUIState.kAdvLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);

                if (TownInfo.Instance.isChoosePrevButton && TownInfo.Instance != null)
                {
                    TownInfo.Instance.isChoosePrevButton = false;
                    TownLobbyUI.Instance.OnGotoAdventureLobbyWithPrevAreaPlay();
                }
                else
                {
                    TownLobbyUI.Instance.OnAdventureLobbyClick();
                }
                
                break;

            // _state stays kHeroBG, so a following LoadScene with kTownLobby takes the no-load
            // path in LoadScene.
            case LoadingUIState.kHeroBG:
                if (HeroUIManager.Instance != null)
                    HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kTeam);
                break;

            case LoadingUIState.kAdvReady:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateAdv);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIAdv);
                break;

            case LoadingUIState.kPvpTeamLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                PvpTeamUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpTeamLobby);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);
                break;
            case LoadingUIState.kPvpResLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                PvpTeamUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpResLobby);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);
                break;
            case LoadingUIState.kPvpTeamReady:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStatePvpTeam);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);
                break;

            case LoadingUIState.kPvpArenaLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpArena);
                break;

            case LoadingUIState.kPvpArenaReady:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStatePvpArena);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIPvpArena);
                break;

            // With a HeroUIStateTownBattle instance, the hero UI reopens on its saved battle type;
            // without one, it falls back to the generic town battle state.
            case LoadingUIState.kTownBattleReady:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                if (HeroUIStateTownBattle.Instance != null)
                    HeroUIManager.Instance.Show(HeroUIStateTownBattle.Instance.TownBattleType);
                else
                    HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateTownBattle);
                break;

            // _state stays kSomeoneHeroBG, so the next LoadScene takes the no-load path whatever
            // state it passes.
            case LoadingUIState.kSomeoneHeroBG:
                if (SomeoneUI.Instance != null)
                    SomeoneUI.Instance.StatusShowHeros();
                break;

            case LoadingUIState.kSomeoneTownBG:
                if (SomeoneUI.Instance != null)
                {
                    SomeoneUI.Instance.StatusRecoveryMemorise();
                }
                break;
            // The building uid comes from the info panel currently shown; a castle placement opens
            // the castle panel, and any other type reopens the object panel.
            case LoadingUIState.kPlaceHeroTownObject:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TownLobbyUI.Instance.Show();
                int buildingUid = TownObjectInfoUI.Instance._info.uid;
                TownObjectInfo info = TownInfo.Instance.GetTownObjectInfo(TownObjectInfoUI.Instance._info.uid);
                HeroInven.PlacementEnum placeType = HeroInven.Instance.GetTypeFromBuildingUid(buildingUid);

                if (placeType == HeroInven.PlacementEnum.kCastle)
                {
                    TownCastleInfoUI.Instance.Show(info);
                }
                else
                {
                    TownObjectInfoUI.Instance.Show(info);
                }

                break;
            case LoadingUIState.kPlaceHeroTownCastle:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TownLobbyUI.Instance.Show();
                // The castle is looked up by placement type, and its panel opens only if that
                // lookup returns an object.
                TownObjectInfo castleInfo = TownInfo.Instance.GetTownObjectInfo(HeroInven.Instance.GetBuildingUidFromType(HeroInven.PlacementEnum.kCastle));
                if (castleInfo != null)
                {
                    TownCastleInfoUI.Instance.Show(castleInfo);
                }
                break;
            case LoadingUIState.kChallengeRedy:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateChallenge);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIChallengeTeam);
                break;
            case LoadingUIState.kTrialReady:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateMagicTrial);
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroMagicTrialTeam);
                break;
            case LoadingUIState.kTrialLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TownLobbyUI.Instance.OnTrialButtonClick();
                break;
            case LoadingUIState.kTownLobbyToHero:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TownLobbyUI.Instance.OnClickHeroManagement();
                break;

            case LoadingUIState.kTutorialTownBattle:
                ScenarioTutorialManager.Instance.OnLoadSceneTownBattle();
                break;

            case LoadingUIState.kTutorialQuestBattle:
                ScenarioTutorialManager.Instance.OnLoadSceneQuestBattle();
                break;

            case LoadingUIState.kBattleTrial:
                TrialBattleManager.Instance.MagicTrialSceneLoadComplete();
                break;

            case LoadingUIState.kGuildQuest:
                TopInfoUI.Instance.Hide();
                GuildQuestBattleManager.Instance.LoadQuestComplete();
                break;
            // Which boss completion runs depends on worldBossSubState; that property must be set
            // before LoadScene, because nothing in this method sets it.
            case LoadingUIState.kWorldBoss:
                if (_worldBossSubState == WorldBossSubState.kNormal)
                {
                    WorldBossBattleManager.Instance.WorldBossSceneLoadComplete();
                }

                else if (_worldBossSubState == WorldBossSubState.kInvasion)
                {
                    WorldBossBattleManager.Instance.InvasionBossSceneLoadComplete();
                }
                break;
            case LoadingUIState.kGuildQuestLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TopInfoUI.Instance.Show();
                // A CurQuestIdx of -1 skips reopening the guild quest ready screen; only the top
                // bar is shown.
                if (GuildQuestBattleInfo.Instance.CurQuestIdx != -1)
                {
                    HeroUIManager.Instance.Show(HeroUIConst.ContentType.kGuildQuestReady);
                }
                break;
            case LoadingUIState.kGuildPvp:
                TopInfoUI.Instance.Hide();
                GuildPVPBattleManager.Instance.LoadGuildPVPBattleComplete();
                break;
            case LoadingUIState.kGuildPvpLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TopInfoUI.Instance.Show();
                GuildUIWithJoin.Instance.OnClickGuildPvpButton();
                break;
            case LoadingUIState.kGuildTrialLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                TopInfoUI.Instance.Show();
                HeroUIManager.Instance.Show(HeroUIConst.ContentType.kGuildTrail);
                break;
            case LoadingUIState.kWorldBossLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                // kNormal opens the world boss entry, kInvasion shows the invasion boss panel, and
                // either way the state returns to kTownLobby.
                if (Instance.worldBossSubState == WorldBossSubState.kNormal)
                {
                    MagicTrialUI.Instance.WorldBossEnterClick();
                }
                else if (Instance.worldBossSubState == WorldBossSubState.kInvasion)
                {
                    InvasionBossUI.Instance.Show();
                }
                break;
            case LoadingUIState.kTransriptBossLobby:
                _state = LoadingUIState.kTownLobby;
                SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("TownLobbyBGM").StringNote);
                // The challenge data is sent before the boss button handler runs, then the top bar
                // is shown.
                MagicTrialUI.Instance.SendChallengeData();
                MagicTrialUI.Instance.OnClickTransBossBtn();
                TopInfoUI.Instance.Show();
                break;
            case LoadingUIState.kTransriptBoss:
                TopInfoUI.Instance.Hide();
                TranscriptBossBattleManager.Instance.LoadSceneComplete();
                break;
            case LoadingUIState.kAttributeBattle:
                AttributeBattleUI.Instance.Show();
                TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kAttributeBattleUI);
                TopInfoUI.Instance.Show();
                break;

        }

        // Only kAdvQuest keeps the panel up, checking once per frame until QuestManager reports
        // the quest load is complete; every other state hides right away.
        while (_state == LoadingUIState.kAdvQuest && !QuestManager.Instance.IsLoadQusetComplete)
        {
            yield return new WaitForEndOfFrame();
        }
        // The panel is hidden before IsLoading turns false, so a caller that sees false finds the
        // panel already gone.
        Hide();
        _isLoading = false;
    }

    /// <summary>
    /// Deactivating the GameObject also stops any coroutine still running on this component, such
    /// as the monster bar loop.
    /// </summary>
    private void Hide()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
    /// <summary>
    /// kNormal is the first value, so an unset sub-state defaults to the normal world boss.
    /// </summary>
    public enum WorldBossSubState
    {
        kNormal,
        kInvasion,
    }

    /// <summary>
    /// Read by WaitStart in the kWorldBoss and kWorldBossLobby branches to choose between the
    /// normal and invasion paths.
    /// </summary>
    public WorldBossSubState worldBossSubState
    {
        get { return _worldBossSubState; }
        set
        {
            _worldBossSubState = value;
        }
    }
    WorldBossSubState _worldBossSubState;


}
