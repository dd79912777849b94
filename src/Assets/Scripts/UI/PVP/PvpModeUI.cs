/*
 * Runs a singleton mode-select screen that lists the knight duel, arena, resource, challenge,
 * world boss, attribute and town battle entries. Awake registers the first instance and hides it,
 * and Start fills localized labels, registers two packet handlers and drops entries that global
 * table flags switch off. Show is the entry point each time the screen opens: it applies display
 * flags, level locks and reward icons, picks today's attribute dungeon, then activates the object.
 * Entry clicks either send a join-check packet whose reply opens the mode, or check the level
 * locally and hand off to other UI singletons. The background pages left or right through moveX,
 * which MoveBG clamps to 0 or -1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PvpModeUI : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to run Awake; later instances leave it unchanged and are not
    /// hidden.
    /// </summary>
    public static PvpModeUI Instance = null;

    public UILabel _staticLabel_PvpMode_PvpTeam;
    public UILabel _staticLabel_PvpMode_PvpArena;
    public UILabel _staticLabel_PvpMode_PvpRes;

    public UILabel _staticLabel_PvpMode_PvpTeamInfo;
    public UILabel _staticLabel_PvpMode_PvpArenaInfo;
    public UILabel _staticLabel_PvpMode_PvpResInfo;

    public UILabel _staticLabel_PvpMode_PvpTeamJoin;
    public UILabel _staticLabel_PvpMode_PvpArenaJoin;
    public UILabel _staticLabel_PvpMode_PvpResJoin;

    /// <summary>
    /// Last join-check replies from the server, kept after each Recv handler decodes them.
    /// </summary>
    public S2C_CheckTeamBattleJoin _teamBattleJoin;
    public S2C_CheckArenaJoin _arenaJoin;
    public S2C_CheckTownBattleJoin _townBattleJoin;

    public GameObject _sprite_PvpTeam_Lock;
    public GameObject _sprite_PvpArena_Lock;
    public GameObject _sprite_PvpRes_Lock;

    /// <summary>
    /// Lock-open effect, hidden in Start and passed to the lobby's lock animation in Show.
    /// </summary>
    public GameObject _effLockOpen;

    public GameObject movePanel;
    public GameObject butNext;
    public GameObject butPre;
    /// <summary>
    /// Page index of movePanel: 0 is the first page and -1 the second; MoveBG tweens the panel to
    /// moveX * 1280.
    /// </summary>
    public int moveX;

    public GameObject PvpTeamBattle_NewSign;
    public GameObject PvpResources_NewSign;
    public GameObject PvpKnightObj;
    public GameObject PvpResourceObj;
    public GameObject PvpArenaObj;

    public UITable modeTable;


    public UILabel Lbl_PvpKnight;
    public UILabel Lbl_PvpArena;
    public UILabel Lbl_PvpResource;
    public UILabel Lbl_Challenge;
    public UILabel Lbl_ComingSoon;

    public UISprite Sprite_PvpKnight;
    public UISprite Sprite_PvpArena;
    public UISprite Sprite_PvpResource;
    public UISprite Sprite_Challenge;
    public UILabel Lbl_Knight_Ticket;
    public UILabel Lbl_Arena_Ticket;
    public UILabel Lbl_AttributeTitle;

    public GameObject Obj_Knight;
    public GameObject Obj_Arena;
    public GameObject Obj_Resource;
    public GameObject Obj_Challange;
    public GameObject Obj_Boss;
    public GameObject Obj_AttributeBattle;

    public GameObject Obj_TownBattle;
    public GameObject Obj_ModeUI;

    public UILabel Lbl_TownBattle;
    /// <summary>
    /// Indexed per entry: 0 knight, 1 arena, 2 resource, 3 challenge, 4 world boss, 6 town battle;
    /// CheckIsLocked always hides 5.
    /// </summary>
    public UILabel[] lbl_Locks;
    public UITable Tab_Mode;

    public bool Is_Attr;

	/// <summary>
	/// When true, Show opens the attribute battle straight away. Nothing in this class resets it.
	/// </summary>
	public bool isFromBanner = false;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // Deactivating here means Start runs only when the object is first activated, which
            // happens at the end of the first Show call.
            gameObject.SetActive(false);
            Hide();
        }
    }

    void OnEnable()
    {
        // During the tutorial, the tutorial step for this screen plays instead of repositioning
        // the table, unless the PVP lock animation flag is set.
        if (TutorialUI.Instance != null && TutorialUI.Instance.IsTutorial() && !MessageBoxUI.Instance._isLockAniPlayPvp)
        {
            TutorialUI.Instance.Play(TutorialUI.StartUIEnum.kPvpModeUI, this.gameObject);
        }
        else
        {
            modeTable.repositionNow = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Replies to MagicTrialUI's challenge data request arrive here and open ChallengeUI.
        PacketManager.Instance.AddPacket(PacketType.challenge_datainfo, new EventHandler(Recv_S2C_ChallengeDataInfo));
        Lbl_PvpKnight.text = InGameMessageTable.GetPropertyFromLanguage("KnightDuel");
        Lbl_PvpArena.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpMode_PvpArena");
        Lbl_PvpResource.text = InGameMessageTable.GetPropertyFromLanguage("ResSystemName");
        Lbl_Challenge.text = InGameMessageTable.GetPropertyFromLanguage("Challenge_AdventureTitle");
        Lbl_ComingSoon.text = InGameMessageTable.GetPropertyFromLanguage("Challenge_WorldBoss");

        Lbl_Knight_Ticket.text = PvpTeamManager.Instance.KnightDuel_Info.ticket_count.ToString();
        Lbl_Arena_Ticket.text = PvpArenaManager.Instance._pvpArenaInfo.pvp_arena_play_point.ToString();

        _staticLabel_PvpMode_PvpTeam.text = InGameMessageTable.GetPropertyFromLanguage("KnightDuel");
        _staticLabel_PvpMode_PvpArena.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpMode_PvpArena");
        _staticLabel_PvpMode_PvpTeamInfo.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpMode_PvpTeamInfo");
        _staticLabel_PvpMode_PvpArenaInfo.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpMode_PvpArenaInfo");
        _staticLabel_PvpMode_PvpTeamJoin.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpMode_PvpTeamJoin");
        _staticLabel_PvpMode_PvpArenaJoin.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpMode_PvpArenaJoin");

        // The resource entry reuses the team info and join texts.
        _staticLabel_PvpMode_PvpResInfo.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpMode_PvpTeamInfo");
        _staticLabel_PvpMode_PvpResJoin.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_PvpMode_PvpTeamJoin");
        _staticLabel_PvpMode_PvpRes.text = InGameMessageTable.GetPropertyFromLanguage("ResSystemName");
        moveX = 0;
        // Registers the reply handler for SendCheckArenaJoin, so the arena entry can open only
        // after Start has run.
        PacketManager.Instance.AddPacket(PacketType.Account_Check_Arena,
                                         RecvCheckArenaJoin);

        if (_effLockOpen != null)
        {
            if (_effLockOpen.gameObject.activeSelf == true)
            {
                _effLockOpen.gameObject.SetActive(false);
            }
        }

        if (ClientSocket.Instance.IsSEA == true)
        {
            PvpResources_NewSign.transform.localPosition = new Vector3(431f, 216f, 0);
        }

        #region UICONTROL
        // A display flag of 0 removes the entry and both page buttons. The screen then stays on a
        // single page.
        if (Table<GlobalTableData>.GetProperty("IsDisplayKnight").Note == 0)
        {
            butNext.SetActive(false);
            butPre.SetActive(false);

            PvpKnightObj.SetActive(false);
            Sprite_PvpKnight.gameObject.SetActive(false);
        }

        if (Table<GlobalTableData>.GetProperty("IsDisplayStrongholdBattle").Note == 0)
        {
            butNext.SetActive(false);
            butPre.SetActive(false);

            PvpResourceObj.SetActive(false);

            Sprite_PvpResource.gameObject.SetActive(false);
        }

        // Lays out the remaining entries: with knight shown, arena sits at x 0; otherwise arena
        // moves to -600 and resource, if shown, takes x 0.
        if (PvpKnightObj.activeSelf == true)
        {
            PvpArenaObj.transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            PvpArenaObj.transform.localPosition = new Vector3(-600, 0, 0);

            if (PvpResourceObj.activeSelf == true)
            {
                PvpResourceObj.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        #endregion

        // Every reward label gets the same localized text.
        for (int i = 0; i < RewardLabels.Length; i++)
        {
            RewardLabels[i].text = InGameMessageTable.GetPropertyFromLanguage("Reward_Item");
        }
        modeTable.repositionNow = true;
    }

    public GameObject Obj_NotOpen;
    public UILabel Label_NotOpenInfo;

    /// <summary>
    /// Mirrors the Resoures_Open flag; Show sets it before calling CanOpenMod.
    /// </summary>
    public bool BisOpen = false;

    /// <summary>
    /// Shows the "not open" overlay with a wait message while BisOpen is false, and hides it
    /// otherwise.
    /// </summary>
    public void CanOpenMod()
    {
        if (BisOpen == false)
        {
            Obj_NotOpen.gameObject.SetActive(true);

            Label_NotOpenInfo.text = InGameMessageTable.GetPropertyFromLanguage("Please_Wait");
        }
        else
        {
            Obj_NotOpen.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves one page right, e.g. moveX 0 becomes -1 and the panel tweens to x -1280. A second
    /// click gives -2, which MoveBG clamps back to -1.
    /// </summary>
    public void ClickNextBg()
    {
        moveX--;
        StartCoroutine(MoveBG());
    }

    public void ClickPreBg()
    {
        moveX++;
        StartCoroutine(MoveBG());
    }

    /// <summary>
    /// Clamps moveX first, updates the buttons, then tweens from the current position over 0.5
    /// seconds. The loop polls the tween's enabled flag every 0.01 seconds until the tween stops.
    /// </summary>
    IEnumerator MoveBG()
    {
        // Logs the unclamped value.
        NativeDebug.LogError(moveX);

        if (moveX >= 0)
        {
            moveX = 0;
        }
        else if (moveX <= -1)
        {
            moveX = -1;
        }

        SetMoveButState();

        var tp = UITweener.Begin<TweenPosition>(movePanel.gameObject, 0.5f);
        tp.from = movePanel.gameObject.transform.localPosition;
        tp.to = new Vector3(moveX * 1280, 0, 0);

        while (tp.enabled == true)
        {
            yield return new WaitForSeconds(0.01f);
        }

        yield break;
    }

    /// <summary>
    /// Enables both buttons, then hides the one that would leave the range: butPre on page 0,
    /// butNext on page -1.
    /// </summary>
    public void SetMoveButState()
    {
        butPre.SetActive(true);
        butNext.SetActive(true);

        if (moveX >= 0)
        {
            butPre.SetActive(false);
        }
        else if (moveX <= -1)
        {
            butNext.SetActive(false);
        }
    }

    /// <summary>
    /// Must run before the screen is seen, since it builds all per-entry state that Start does not
    /// set.
    /// </summary>
    public void Show()
    {
        // Lock sprites compare the account level with TranscriptOpenLevel, PvpArenaAccountLevel
        // and ResOpenLevel.
        if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("TranscriptOpenLevel").Note)
        {
            _sprite_PvpTeam_Lock.SetActive(false);
        }
        else
        {
            _sprite_PvpTeam_Lock.SetActive(true);
        }

        if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("PvpArenaAccountLevel").Note)
        {
            _sprite_PvpArena_Lock.SetActive(false);
        }
        else
        {
            _sprite_PvpArena_Lock.SetActive(true);
        }

        if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("ResOpenLevel").Note)
        {
            _sprite_PvpRes_Lock.SetActive(false);
        }
        else
        {
            _sprite_PvpRes_Lock.SetActive(true);
        }

        // For each display flag, 0 hides the entry and 1 shows it and fills its reward icons. Any
        // other value leaves the object as it was.
        if (GlobalTable.GetNote("IsDisplayDekaron") == 0)
        {
            Obj_Challange.SetActive(false);
        }
        else if (GlobalTable.GetNote("IsDisplayDekaron") == 1)
        {
            Obj_Challange.SetActive(true);
            // Reward icons come from the quest-reward table by quest type. The icon_Managers slots
            // used are 0 attribute, 1 arena, 2 boss, 3 knight, 4 challenge and 5 resource.
            var _iconTable = QuestRewardShowTable.GetPropertyFromQuestType(4);
            var _iconList = new List<int>();

            _iconList.AddRange(_iconTable.RewardItemID);

            icon_Managers[4].Setup(_iconList);
        }

        if (GlobalTable.GetNote("IsDisplayFreeBattle") == 0)
        {
            Obj_Arena.SetActive(false);
        }
        else if (GlobalTable.GetNote("IsDisplayFreeBattle") == 1)
        {
            Obj_Arena.SetActive(true);
            var _iconTable = QuestRewardShowTable.GetPropertyFromQuestType(13);
            var _iconList = new List<int>();

            _iconList.AddRange(_iconTable.RewardItemID);

            icon_Managers[1].Setup(_iconList);
        }

        if (GlobalTable.GetNote("IsDisplayWorldBoss") == 0)
        {
            Obj_Boss.SetActive(false);
        }
        else if (GlobalTable.GetNote("IsDisplayWorldBoss") == 1)
        {
            Obj_Boss.SetActive(true);
            var _iconTable = QuestRewardShowTable.GetPropertyFromQuestType(8);
            var _iconList = new List<int>();

            _iconList.AddRange(_iconTable.RewardItemID);

            icon_Managers[2].Setup(_iconList);
        }

        // With Resoures_Open at 0 the overlay is shown, but the resource reward icons are still
        // filled.
        if (GlobalTable.GetNote("Resoures_Open") == 0)
        {
            BisOpen = false;
            CanOpenMod();

            var _iconTable = QuestRewardShowTable.GetPropertyFromQuestType(15);
            var _iconList = new List<int>();

            _iconList.AddRange(_iconTable.RewardItemID);

            icon_Managers[5].Setup(_iconList);
        }
        else
        {
            BisOpen = true;
            CanOpenMod();

            // The resource entry is switched on here only when its display flag is also 1.
            if (GlobalTable.GetNote("IsDisplayStrongholdBattle") == 1)
            {
                Obj_Resource.SetActive(true);

                var _iconTable = QuestRewardShowTable.GetPropertyFromQuestType(15);
                var _iconList = new List<int>();

                _iconList.AddRange(_iconTable.RewardItemID);

                icon_Managers[5].Setup(_iconList);
            }
        }

        if (GlobalTable.GetNote("IsDisplayPlunderBattle") == 0)
        {
            Obj_TownBattle.SetActive(false);
        }
        else if (GlobalTable.GetNote("IsDisplayPlunderBattle") == 1)
        {
            Obj_TownBattle.SetActive(false);
        }

        // The knight entry is not toggled here; Start already hides it when the flag is 0.
        if (GlobalTable.GetNote("IsDisplayKnight") == 1)
        {
            var _iconTable = QuestRewardShowTable.GetPropertyFromQuestType(14);
            var _iconList = new List<int>();

            _iconList.AddRange(_iconTable.RewardItemID);

            icon_Managers[3].Setup(_iconList);
        }

        // System.DayOfWeek runs from Sunday 0 to Saturday 6. That number picks the dungeon and its
        // reward row.
        System.DayOfWeek thetoday = GameUtil.GetDayOfWeek();

        AttributeDungeonTableData _data = AttributeDungeonTable.GetFromDay((int)thetoday);

        // A null row means no attribute dungeon is set for today, so the entry is hidden.
        if (_data != null)
        {
            // The attribute panel is set up for today here and hidden again below, so it is ready
            // but stays closed until OnClickAttributeBattle.
            AttributeBattleUI.Instance.Setup((int)thetoday);

            Lbl_AttributeTitle.text = _data.Name;
            Obj_AttributeBattle.SetActive(true);

            var _iconTable = QuestRewardShowTable.GetPropertyFromTypeDetail((int)QuestType.Attribute, (int)thetoday);
            var _iconList = new List<int>();
            _iconList.AddRange(_iconTable.RewardItemID);
            icon_Managers[0].Setup(_iconList);
        }
        else
        {
            Obj_AttributeBattle.SetActive(false);
        }

        // Obj_ModeUI is restored because HideToAttribute switches it off.
        Obj_ModeUI.SetActive(true);
        gameObject.SetActive(true);

        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpMode);

        // The lock-open animation gets the PVP lock animation flag and the effect object.
        TownLobbyUI.Instance.PlayLockOpenAnimation(MessageBoxUI.Instance._isLockAniPlayPvp, _effLockOpen, false);

        // Runs after the entries are toggled, so buttons on hidden entries are still updated.
        CheckIsLocked();

        Lbl_TownBattle.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_TownBattle");

        Tab_Mode.repositionNow = true;

        if (AttributeBattleUI.Instance != null)
        {
            AttributeBattleUI.Instance.Hide();
        }

		if(isFromBanner)
		{
			OnClickAttributeBattle();
		}
    }

    /// <summary>
    /// For each entry, a level below the table value disables its UIButton and shows its lock label
    /// with the required level. For example, at level 20 with Knight_Level 25, the knight button is
    /// disabled and lbl_Locks[0] shows the formatted text with 25.
    /// </summary>
    public void CheckIsLocked()
    {
        if (UserInfo.Instance.UserInfoData.accountInfo.level < GlobalTable.GetNote("Knight_Level"))
        {
            Obj_Knight.GetComponent<UIButton>().isEnabled = false;
            lbl_Locks[0].gameObject.SetActive(true);

            lbl_Locks[0].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("fubenOpen_Level"), GlobalTable.GetNote("Knight_Level"));
        }
        else
        {
            Obj_Knight.GetComponent<UIButton>().isEnabled = true;
            lbl_Locks[0].gameObject.SetActive(false);
        }

        if (UserInfo.Instance.UserInfoData.accountInfo.level < GlobalTable.GetNote("PvpArenaAccountLevel"))
        {
            Obj_Arena.GetComponent<UIButton>().isEnabled = false;
            lbl_Locks[1].gameObject.SetActive(true);

            lbl_Locks[1].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("fubenOpen_Level"), GlobalTable.GetNote("PvpArenaAccountLevel"));
        }
        else
        {
            Obj_Arena.GetComponent<UIButton>().isEnabled = true;
            lbl_Locks[1].gameObject.SetActive(false);
        }

        if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("ResOpenLevel").Note)
        {
            // When the resource mode is closed, the Obj_NotOpen overlay is shown, so the level
            // label is hidden. The button is disabled either way.
            if (GlobalTable.GetNote("Resoures_Open") == 0)
            {
                lbl_Locks[2].gameObject.SetActive(false);
            }
            else
            {
                lbl_Locks[2].gameObject.SetActive(true);
            }

            Obj_Resource.GetComponent<UIButton>().isEnabled = false;

            lbl_Locks[2].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("fubenOpen_Level"), GlobalTable.GetNote("ResOpenLevel"));
        }
        else
        {
            Obj_Resource.GetComponent<UIButton>().isEnabled = true;
            lbl_Locks[2].gameObject.SetActive(false);
        }

        if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("ChellangeOpenLevel").Note)
        {
            Obj_Challange.GetComponent<UIButton>().isEnabled = false;
            lbl_Locks[3].gameObject.SetActive(true);

            lbl_Locks[3].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("fubenOpen_Level"), GlobalTable.GetNote("ChellangeOpenLevel"));
        }
        else
        {
            Obj_Challange.GetComponent<UIButton>().isEnabled = true;
            lbl_Locks[3].gameObject.SetActive(false);
        }

        if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("WorldBossLevel").Note)
        {
            Obj_Boss.GetComponent<UIButton>().isEnabled = false;
            lbl_Locks[4].gameObject.SetActive(true);

            lbl_Locks[4].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("fubenOpen_Level"), GlobalTable.GetNote("WorldBossLevel"));
        }
        else
        {
            Obj_Boss.GetComponent<UIButton>().isEnabled = true;
            lbl_Locks[4].gameObject.SetActive(false);
        }



        if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("PlunderAccountLevel").Note)
        {
            Obj_TownBattle.GetComponent<UIButton>().isEnabled = false;
            lbl_Locks[6].gameObject.SetActive(true);

            lbl_Locks[6].text = string.Format(InGameMessageTable.GetPropertyFromLanguage("fubenOpen_Level"), GlobalTable.GetNote("PlunderAccountLevel"));
        }
        else
        {
            Obj_TownBattle.GetComponent<UIButton>().isEnabled = true;
            lbl_Locks[6].gameObject.SetActive(false);
        }

        lbl_Locks[5].gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns to the first page, animated.
    /// </summary>
    public void SetOrlPos()
    {
        moveX = 0;
        StartCoroutine(MoveBG());
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike Hide, this also switches off Obj_ModeUI. Show switches it back on.
    /// </summary>
    public void HideToAttribute()
    {
        Obj_ModeUI.SetActive(false);
        Hide();
    }

    /// <summary>
    /// The reply goes to RecvCheckTeamBattleJoin; that handler is not registered in this class.
    /// </summary>
    public void OnPvpTeamClick()
    {
        AccountUI.Instance.SendCheckTeamBattleJoin();
    }

    /// <summary>
    /// Checked on the client only: at or above ResOpenLevel the screen closes and the resource
    /// query is sent; below it a message shows the required level.
    /// </summary>
    public void OnPvpTeamResourcesClick()
    {
        if (UserInfo.Instance.UserInfoData.accountInfo.level >= Table<GlobalTableData>.GetProperty("ResOpenLevel").Note)
        {
            Instance.Hide();
            TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);
            TopInfoUI.Instance.SetTitleLabel(InGameMessageTable.GetPropertyFromLanguage("ResSystemName"));
            PvpTeamManager.Instance.Send_C2S_PvpTeamResourcesQuery();
        }
        else
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("LimitAccountLevel"), Table<GlobalTableData>.GetProperty("ResOpenLevel").Note));
        }
    }

    public void OnPvpArenaClick()
    {
        SendCheckArenaJoin();
    }

    public void InPvpTeamMode()
    {
        PvpTeamManager.Instance.ShowPvpTeamUI();
    }

    public void InPvpArenaClick()
    {
        PvpArenaManager.Instance.ShowPvpArenaUI();
    }

    /// <summary>
    /// Hides the connecting overlay first. A result of 1 opens the team UI; any other result shows
    /// the server's limitLevel in a message.
    /// </summary>
    public void RecvCheckTeamBattleJoin(CPacket packet)
    {
        ConnectUI.Instance.Hide();
        if (packet != null)
        {
            _teamBattleJoin = packet.GetBsonPacket<S2C_CheckTeamBattleJoin>();

            if (_teamBattleJoin.result == 1)
            {
                InPvpTeamMode();
            }
            else
            {
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("LimitAccountLevel"), _teamBattleJoin.limitLevel));
            }
        }
        else
        {
            Debug.Log("Empty Receive Packet");
        }
    }

    /// <summary>
    /// Sends an empty request body; RecvCheckArenaJoin, registered in Start, handles the reply.
    /// </summary>
    public void SendCheckArenaJoin()
    {
        CPacket packet = new CPacket();

        C2S_CheckArenaJoin body = new C2S_CheckArenaJoin();

        packet.AddBsonPacket(body, PacketType.Account_Check_Arena);

        ClientSocket.Instance.SendPacket(packet);
    }

    /// <summary>
    /// A result of 1 opens the arena UI; any other result shows the server's limitLevel.
    /// </summary>
    public void RecvCheckArenaJoin(CPacket packet)
    {
        if (packet != null)
        {
            _arenaJoin = packet.GetBsonPacket<S2C_CheckArenaJoin>();

            if (_arenaJoin.result == 1)
            {
                InPvpArenaClick();
            }
            else
            {
                MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("LimitAccountLevel"), _arenaJoin.limitLevel));
            }
        }
        else
        {
            Debug.Log("Empty Receive Packet");
        }
    }

    public void SendCheckTownBattleJoin()
    {
        CPacket packet = new CPacket();

        C2S_CheckTownBattleJoin body = new C2S_CheckTownBattleJoin();

        packet.AddBsonPacket(body, PacketType.Account_Check_TownBattle);

        ClientSocket.Instance.SendPacket(packet);
    }

    /// <summary>
    /// Only stores the decoded reply; no UI is opened from it here.
    /// </summary>
    public void RecvCheckTownBattleJoin(CPacket packet)
    {
        if (packet != null)
        {
            _townBattleJoin = packet.GetBsonPacket<S2C_CheckTownBattleJoin>();
        }
        else
        {
            Debug.Log("Empty Receive Packet");
        }
    }

    public void OnClickKnightDuel()
    {
        CheckKnightModeIn();
    }

    /// <summary>
    /// Below Knight_Level a message is shown and nothing opens. From the town lobby, the lobby is
    /// hidden and this screen is shown; from anywhere else, the knight duel UI opens directly.
    /// </summary>
    public void CheckKnightModeIn()
    {
        if (UserInfo.Instance.UserInfoData.accountInfo.level < GlobalTable.GetNote("Knight_Level"))
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("PvPLimitAccountLevel"), GlobalTable.GetNote("Knight_Level")));
            return;
        }

        if (TownLobbyUI.Instance.gameObject.activeSelf)
        {
            TownLobbyUI.Instance.Hide();

            Show();
        }
        else
        {
            InKnightMode();
        }
    }

    public void InKnightMode()
    {
        PvpTeamManager.Instance.ShowKnightDuelUI();
    }

    /// <summary>
    /// Checks ChellangeOpenLevel, then requests challenge data. The reply arrives in
    /// Recv_S2C_ChallengeDataInfo, which also shows ChallengeUI.
    /// </summary>
    public void OnChallengeEnterClick()
    {
        if (UserInfo.Instance.UserInfoData.accountInfo.level < Table<GlobalTableData>.GetProperty("ChellangeOpenLevel").Note)
        {
            MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ValueAccountLevelLimit"), Table<GlobalTableData>.GetProperty("ChellangeOpenLevel").Note));
            return;
        }

        MagicTrialUI.Instance.SendChallengeData();

        Hide();
        // Creates AdvQuestUI only if none exists. The joystick option picks the prefab, and
        // AddPacket is called on the new instance.
        if (AdvQuestUI.Instance == null)
        {
            GameObject obj;
            if (GameOptionsUI.Instance.IsJoystick)
            {
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
            }
            else
            {
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);
            }
            obj.GetComponent<AdvQuestUI>().AddPacket();

        }
        // ChallengeUI is shown at once, before the data reply arrives.
        ChallengeUI.Instance.Show();
        Hide();
    }

    //挑战data
    void Recv_S2C_ChallengeDataInfo(CPacket packet)
    {
        ChallengeDataInfo.Instance.ChallengeDataInfoInServer = packet.GetBsonPacket<S2C_ChallengeDataInfo>();
        // Negative challenge counts from the server are stored as 0, e.g. -3 becomes 0; values of
        // 0 or more are kept.
        ChallengeDataInfo.Instance.ChallengeDataInfoInServer.ChallengeTimes = ChallengeDataInfo.Instance.ChallengeDataInfoInServer.ChallengeTimes < 0 ? 0 : ChallengeDataInfo.Instance.ChallengeDataInfoInServer.ChallengeTimes;
        ChallengeUI.Instance.Show();
        Hide();
    }

    /// <summary>
    /// Closes this screen along with Obj_ModeUI, opens the attribute panel, and creates AdvQuestUI
    /// the same way as the challenge entry.
    /// </summary>
    public void OnClickAttributeBattle()
    {
        HideToAttribute();
        AttributeBattleUI.Instance.Show();
        if (AdvQuestUI.Instance == null)
        {
            GameObject obj;
            if (GameOptionsUI.Instance.IsJoystick)
            {
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.AdvQuestUIRes);
            }
            else
            {
                obj = NGUITools.AddChild(UIManager.Instance.gameObject, LinkObjects.Instance.advQuestWithNoJoyStick);
            }
            obj.GetComponent<AdvQuestUI>().AddPacket();

        }
    }

    public void OnClickWorldBossUI()
    {
        MagicTrialUI.Instance.WorldBossEnterClick();
    }
    public void OnClickTownBattle()
    {
        TownBattleModeUI.Instance.OnTownBattlePVPClick();
    }

    /// <summary>
    /// Every element is set to the Reward_Item text in Start.
    /// </summary>
    public UILabel[] RewardLabels;

    /// <summary>
    /// Slots are fixed per entry by Show: 0 attribute, 1 arena, 2 boss, 3 knight, 4 challenge, 5
    /// resource.
    /// </summary>
    public Icon_Manage[] icon_Managers;
}
