/*
 * Drives the PvP arena preparation panel: it shows the four potion slots with owned counts, and
 * switches its start and cancel buttons to match the arena manager's room state. Show runs
 * OnPvpArenaStartClick, which activates the panel and team view and then calls Setup. Setup builds
 * the potion cards once and refreshes counts and selections on every call. SelectPortionText,
 * GetSelectPortion, GetPortionIcons and GetPotionToolTip all read the shared _portions array, so
 * they rely on Setup having run. A one-second repeating invoke counts down the time left to accept
 * a challenge and cancels the challenge when it reaches zero.
 */
using UnityEngine;
using System;

public class HeroUIStatePvpArena : HeroUIStateBase
{
	/// <summary>
	/// Single live instance, set by the first Awake; later copies destroy their own game object.
	/// </summary>
	public static HeroUIStatePvpArena Instance;

	public UILabel[]		_staticLabels;

	public HeroUIStateTeam	_uiStateTeam;
	public GameObject		_uiPvpArena;

	public UISprite[]		_selectArrows;
	public UILabel			_selectExplain;

	public bool[]			_selectPortions = new bool[4];

	/// <summary>
	/// One entry per potion slot, indexed by the PORTION_* constants, created on the first Setup
	/// call and reused afterwards.
	/// </summary>
	public HeroUIStateAdv.Portion[] _portions;
    public GameObject		_portionPrefab;
    public GameObject[]		_portionPositions;
    /// <summary>
    /// Per-slot anchors whose world positions are turned into screen points for tooltips.
    /// </summary>
    public GameObject[]     _potionToolTipPositions;

    public UILabel          _label_pvpTeam_manager;

    /// <summary>
    /// Found by name on the first tooltip click and cached for later clicks.
    /// </summary>
    private Camera _mainCamera;
    private const int PORTION_ATTACK		= 0;
    private const int PORTION_DEFENSE		= 1;
    private const int PORTION_MOVE_SPEED	= 2;
    private const int PORTION_ATTACK_SPEED = 3;
    private const int PORTION_MAX			= 4;
    /// <summary>
    /// Slot i uses table id PORTION_TABLE_ID + 10 * i, so slots 0 to 3 use 8011, 8021, 8031 and
    /// 8041.
    /// </summary>
    private const int PORTION_TABLE_ID	    = 8011;

    public UILabel _label_accept_left_time;
    /// <summary>
    /// Seconds left to accept a challenge, loaded by AcceptTimeBegin and decremented by countDown.
    /// </summary>
    private int acceptLeftTime;

    public UILabel _PvpArena_KeyMinus;
    public UISprite _Sprite_icon;



	/// <summary>
	/// If an instance already exists, this copy removes its whole game object and Instance keeps
	/// pointing at the first one.
	/// </summary>
	private void Awake()
	{
		if(Instance)
		{
			Destroy(gameObject);
		}
		else
		{
			Instance = this;
		}
	}

	protected override void Start()
	{
		Localization();
	}

	/// <summary>
	/// Label i receives message key i, so the order of _staticLabels must follow the seven keys
	/// below; index 3 is the start button and index 5 the cancel button used in
	/// ChangePvpArenaState.
	/// </summary>
	public void Localization()
	{
        string[] messageId = new string[]
        {
            "Text_HeroUI_PvpArena_Title",
            "Text_HeroUI_PvpArena_BuyItem",
            "Text_Button_HeroUI_PvpArena_Shop",
            "Text_Button_HeroUI_PvpArena_Start",
            "Text_HeroUI_PvpArena_BackSub",
            "Scuffle_CancelMatch",
            "Use_ItemText",
        };

        for (int i = 0; i < _staticLabels.Length; i++)
        {
            if (_staticLabels[i] != null && messageId[i] != null)
                _staticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(messageId[i]);
            else
                Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
        }
        // Shows the key cost with a leading minus, e.g. a note of "1" becomes "-1".
        _PvpArena_KeyMinus.text = string.Format("-{0}", GlobalTable.GetNote("FreeBattleNeedKeyNum"));
        _Sprite_icon.spriteName = ItemTable.GetProperty(3004).IconID;

	}

	/// <summary>
	/// Opening the panel always runs the start path, so every Show refreshes potion counts and
	/// clears selections.
	/// </summary>
	public override void Show()
	{
		base.Show();
		OnPvpArenaStartClick();
	}

	public override void Hide()
	{
		base.Hide();
		// Deactivates only this panel; HideAfterPacket also closes the team view and the hero UI
		// manager.
		_uiPvpArena.SetActive(false);
	}

	public void HideAfterPacket()
	{
		Hide();
		HeroUIStateTeam.Instance.Hide();
		HeroUIManager.Instance.Hide();
	}

	/// <summary>
	/// Hides the arena lobby UI and switches the top bar before showing this panel, then rebuilds
	/// slots through Setup.
	/// </summary>
	public void OnPvpArenaStartClick()
	{
		PvpArenaUI.Instance.Hide();
		// for TopInfoUI
		if(TopInfoUI.Instance != null)
			TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIPvpArena);
		_uiPvpArena.SetActive(true);
		_uiStateTeam.Show();
		Setup();
		Debug.Log("UIState : " + PvpArenaManager.Instance.PvpCheckRoomState);

        // 취소 버튼에 대한 것
        if(PvpArenaManager.Instance.PvpCheckRoomState == PvpCheckInfoState.WaitAccept)
        {
            // While waiting for an accept, the cancel button's parent UIButton is disabled;
            // ChangePvpArenaState later sets both buttons per state.
            _staticLabels[5].transform.parent.GetComponent<UIButton>().isEnabled = false;
        }
	}

	/// <summary>
	/// Refreshes each potion slot from the inventory, creating the cards on the first call only.
	/// </summary>
	public void Setup()
	{
        int tableId = 0;
		ItemInfo info = null;

		// Cards are instantiated once under their slot positions; later calls only update counts
		// and Info.
		if(_portions == null)
        {
            GameObject goPortion = null;

			_portions = new HeroUIStateAdv.Portion[PORTION_MAX];

            for (int i = 0; i < PORTION_MAX; i++)
            {
                goPortion = NGUITools.AddChild(_portionPositions[i], _portionPrefab);
                if (goPortion != null)
                {
                    // Example: slot 2 gets table id 8011 + 20 = 8031, and the card starts at count
                    // 0 until the inventory pass below.
                    tableId = PORTION_TABLE_ID + (i*10);
                    _portions[i].Card = goPortion.GetComponentInChildren<HeroPortionCard>();
                    _portions[i].Card.UpdateCard(tableId, i, 0);
                    _portions[i].SelectImg = _selectArrows[i];
                }
                else
                    Debug.Log("Can not create object of portion card!!!");
            }

		}

		for (int i = 0; i < PORTION_MAX; i++)
		{
            tableId = PORTION_TABLE_ID + (i * 10);
			// The first inventory item with the slot's table id supplies Info and the displayed
			// stack count.
			info = ItemInven.Instance.ItemInvenData.item.Find(aInfo => aInfo.item_table_id == tableId);
			if(info != null)
			{
				_portions[i].Info = info;
                _portions[i].Card.SetCount(info.stack_count);
			}
			else
			{
                // When the player owns none, a placeholder ItemInfo carrying only the table id
                // keeps Info non-null, so tooltip and icon lookups still work.
                ItemInfo noneInfo = new ItemInfo();
                noneInfo.item_table_id = tableId;
				_portions[i].Info= noneInfo;
                _portions[i].Card.SetCount(0);
			}

			// Every refresh clears all selections, so no potion stays chosen across reopenings.
			_portions[i].IsSelect = false;
		}

		_selectExplain.text		= InGameMessageTable.GetPropertyFromLanguage("HeroUIPvpArenaItemEmpty");
	}

    /// <summary>
    /// Sets start-button text and enabled flags from the room state; only CheckingRoom enables the
    /// cancel button, and states not listed leave the buttons unchanged.
    /// </summary>
    public void ChangePvpArenaState()
    {
        switch (PvpArenaManager.Instance.PvpCheckRoomState)
        {
            case PvpCheckInfoState.WaitAccept:
            case PvpCheckInfoState.AccepteInvite:
                _staticLabels[3].text = InGameMessageTable.GetPropertyFromLanguage("PvpArena_PrepareButtonText2");
                _staticLabels[3].transform.parent.GetComponent<UIButton>().isEnabled = false;
                _staticLabels[5].transform.parent.GetComponent<UIButton>().isEnabled = false;
                break;
            case PvpCheckInfoState.Ready :
                _staticLabels[3].text = InGameMessageTable.GetPropertyFromLanguage("Text_Button_HeroUI_PvpArena_Start");
                _staticLabels[3].transform.parent.GetComponent<UIButton>().isEnabled = true;
                _staticLabels[5].transform.parent.GetComponent<UIButton>().isEnabled = false;
                break;
            case PvpCheckInfoState.AskerConnect:
            case PvpCheckInfoState.FriendConnect:
                _staticLabels[3].text = InGameMessageTable.GetPropertyFromLanguage("PvpArena_PrepareButtonText1");
                _staticLabels[3].transform.parent.GetComponent<UIButton>().isEnabled = true;
                _staticLabels[5].transform.parent.GetComponent<UIButton>().isEnabled = false;
                break;
            case PvpCheckInfoState.Waitting:
                _staticLabels[3].text = InGameMessageTable.GetPropertyFromLanguage("PvpArena_PrepareButtonText2");
                _staticLabels[3].transform.parent.GetComponent<UIButton>().isEnabled = false;
                _staticLabels[5].transform.parent.GetComponent<UIButton>().isEnabled = false;
                break;
            case PvpCheckInfoState.CheckingRoom :
                _staticLabels[3].text = InGameMessageTable.GetPropertyFromLanguage("PvpArena_PrepareButtonText2");
                _staticLabels[3].transform.parent.GetComponent<UIButton>().isEnabled = false;
                _staticLabels[5].text = InGameMessageTable.GetPropertyFromLanguage("Scuffle_CancelMatch");
                _staticLabels[5].transform.parent.GetComponent<UIButton>().isEnabled = true;
                break;
            case PvpCheckInfoState.EnterRoom:
                _staticLabels[3].text = InGameMessageTable.GetPropertyFromLanguage("PvpArena_PrepareButtonText1");
                _staticLabels[3].transform.parent.GetComponent<UIButton>().isEnabled = true;
                _staticLabels[5].transform.parent.GetComponent<UIButton>().isEnabled = false;
                break;
        }
    }

	/// <summary>
	/// Runs only when both PvpTeamManager and HeroUIValidation exist; payment is checked first,
	/// then team members, then the room state picks the request.
	/// </summary>
	public void OnClickStart()
	{
		if (PvpTeamManager.Instance != null &&
			HeroUIValidation.Instance != null)
		{
			// 조건 체크
            if (!HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.kStartPvpArena))
            {
                // The box is given the user info object and the callback name "BuyKey", so its buy
                // button can route to the key purchase.
                MessageBoxUI.Instance.PushMessageBox(
                    InGameMessageTable.GetPropertyFromLanguage("_valuePvpArenaNeedKey"),
                    UserInfo.Instance.gameObject,
                    "BuyKey",
                    InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
                return;
            }
            // Reached only after payment passes.
            if (!HeroUIValidation.Instance.CheckTeamMemberPvp(HeroUIValidation.Type.kStartPvpArena))
            {
                MessageBoxUI.Instance.PushMessageBox(
                    InGameMessageTable.GetPropertyFromLanguage("_valueHeroPvpArena_CheckMember"));
                return;
            }

            switch (PvpArenaManager.Instance.PvpCheckRoomState)
            {
                case PvpCheckInfoState.Ready:
                    // In Ready the arena socket is closed before the join request is sent.
                    ArenaSocket.Instance.CloseSocket();
                    PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Battle_Join();
                    break;
                case PvpCheckInfoState.CheckingRoom:
                    break;
                case PvpCheckInfoState.EnterRoom:
                    // In EnterRoom robot mode starts locally instead of sending the ready packet.
                    if(PvpArenaManager.Instance.IsRobotMode)
                        PvpArenaManager.Instance.StartRobotState();
                    else
                        PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Battle_Ready();
                    break;
                case PvpCheckInfoState.AskerConnect:
                case PvpCheckInfoState.FriendConnect:
                    PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Battle_Use();
                    break;

            }

			
		}
	}

	public void OnClickTeamManage()
	{
		HeroUIManager.Instance.Show(HeroUIConst.ContentType.kPvpArenaTeam);
		TownLobbyUI.Instance.Hide();
	}

    public void OnClickCancelPvpAuto()
    {
        PvpArenaManager.Instance.CancelAutoWait();
    }

	/// <summary>
	/// Opens the shop unless a quest gate blocks it.
	/// </summary>
	public void OnClickShop()
	{
		QuestInfo questInfo;
		QuestTableData questData;

		// The global note "MallButton_Disable" is used as a quest id; the shop is blocked only
		// when the user has no info for that quest and the quest exists in the table.
		questInfo = UserInfo.Instance.UserInfoData.GetQuestInfo(Table<GlobalTableData>.GetProperty("MallButton_Disable").Note);
		if(questInfo == null)
		{
			questData = Table<QuestTableData>.GetProperty(Table<GlobalTableData>.GetProperty("MallButton_Disable").Note);
			if(questData != null)
			{
				MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("UnLockByQuest"), questData.name));
				return;
			}
		}
		// Opening the shop hides the whole hero UI manager object and switches the top bar to the
		// shop state.
		if(ShopUI.Instance != null)
		{
			 ShopUI.Instance.Show();
			TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIPvpArenaToShop);
			HeroUIManager.Instance.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Toggles the clicked slot and keeps one arrow visible on a selected slot; several slots can
	/// be selected at once, and _portions must already be built by Setup.
	/// </summary>
	public void SelectPortionText(int tableId, int position)
	{
		if (0 < tableId && position < _portions.Length)
		{
			string label = string.Empty;
			string text	 = string.Empty;

			// 화살표는 그자리에 뒀다가 안뒀다 하고, 텍스트는 달라지게한다.
			_portions[position].IsSelect = !_portions[position].IsSelect;

			// All arrows are hidden first, so at most one arrow shows after this call.
			for (int i = 0; i < PORTION_MAX; i++)
				_selectArrows[i].gameObject.SetActive(false);

			// 셀렉해야 되지만 비활성화
			if (_portions[position].IsSelect)
				_selectArrows[position].gameObject.SetActive(true);
			// 이미 셀렉됐기 때문에 비활성화 하려는 경우 (화살표를 남은것중 하나로 보내기)
			else
			{
				// Example: with slots 0 and 2 selected, clicking slot 0 deselects it and the arrow
				// and text move to slot 2; if none remain, position stays -1 and the empty text
				// shows.
				position = -1;

				for (int i = 0; i < PORTION_MAX; i++)
					if (_portions[i].IsSelect)
					{
						position = i;
						_selectArrows[i].gameObject.SetActive(true);
						break;
					}
			}

			// 포션에 따라서 보여주는 Text를 바꿔준다.
			switch (position)
			{
				// Slot indices 0 to 3 show that potion's name and tooltip; -1 falls to default.
				case PORTION_ATTACK:	case PORTION_DEFENSE:
				case PORTION_MOVE_SPEED:case PORTION_ATTACK_SPEED:
					label	= _portions[position].Info.tableData.Name;
					text	= _portions[position].Info.tableData.ToolTip;
					break;
				default:
					label	= InGameMessageTable.GetPropertyFromLanguage("HeroUIPvpArenaItemEmpty");
					text	= string.Empty;
					break;
			}
			_selectExplain.text	= string.Format("{0}            {1}", label, text);
		}
	}

	// 호출되는 시점에서는 ItemInfo.Uid 가 있어야 함.
	public int[] GetSelectPortion()
	{
		// Returns the uid of each selected slot and 0 for unselected ones; before Setup builds
		// _portions, all four entries are 0.
		int[] value = new int[PORTION_MAX];

		if (_portions != null &&
			_portions.Length == PORTION_MAX)
		{
			for (int i = 0; i < PORTION_MAX; i++)
			{
				if (_portions[i].Info != null)
					value[i] = _portions[i].IsSelect ? _portions[i].Info.uid : 0;
				else
					value[i] = 0;
			}
		}

		return value;
    }

    public string[] GetPortionIcons()
    {
        // Entries stay null until Setup has filled _portions.
        string[] value = new string[PORTION_MAX];
        if (_portions != null && _portions.Length == PORTION_MAX)
        {
            for (int i = 0; i < PORTION_MAX; i++)
            {
                if (_portions[i].Info != null)
                    value[i] = _portions[i].Info.tableData.IconID;
            }
        }
        return value;
    }

    public string[] GetPotionToolTip()
    {
        // Same shape as GetPortionIcons, returning tooltip text per slot.
        string[] value = new string[PORTION_MAX];

        if (_portions != null && _portions.Length == PORTION_MAX)
        {
            for (int i = 0; i < value.Length; i++)
            {
                if (_portions[i].Info != null)
                    value[i] = _portions[i].Info.tableData.ToolTip;
            }
        }
        return value;
    }

    /// <summary>
    /// Shows the item tooltip at the slot's anchor, converted to screen space by the cached UI
    /// camera.
    /// </summary>
    public void ClickCardToolTip(ItemTableData itemData, int position)
    {
        if (itemData != null && 0 <= position && position < PORTION_MAX)
        {
            // The camera is looked up by the exact name "UI Camera1"; if none matches, no tooltip
            // is shown and nothing is logged.
            if (_mainCamera == null)
                _mainCamera = Array.Find(Camera.allCameras, cam => cam.name == "UI Camera1");

            if (_mainCamera != null)
            {
                // The position must also fall within _potionToolTipPositions, whose length may
                // differ from PORTION_MAX.
                if (CommonUI.Instance != null && position < _potionToolTipPositions.Length && _potionToolTipPositions[position] != null)
                    CommonUI.Instance.ToolTip(itemData.Name, itemData.ToolTip,
                        _mainCamera.name,
                        _mainCamera.WorldToScreenPoint(_potionToolTipPositions[position].transform.position));
                else
                    Debug.Log(string.Format("Not support name : [{0}]", itemData.name));
            }
        }
        else
            Debug.Log("OnClick value is null or Object name is empty");
    }

    /// <summary>
    /// Hero variant of the tooltip; the title is Title and Name joined with no separator.
    /// </summary>
    public void ClickCardToolTip(HeroTableData heroData, int position)
    {
        if (heroData != null && 0 <= position && position < PORTION_MAX)
        {
            if (_mainCamera == null)
                _mainCamera = Array.Find(Camera.allCameras, cam => cam.name == "UI Camera1");

            if (_mainCamera != null)
            {
                if (CommonUI.Instance != null && position < _potionToolTipPositions.Length && _potionToolTipPositions[position] != null)
                    CommonUI.Instance.ToolTip(heroData.Title + heroData.Name, heroData.ToolTip,
                        _mainCamera.name,
                        _mainCamera.WorldToScreenPoint(_potionToolTipPositions[position].transform.position));
                else
                    Debug.Log(string.Format("Not support name : [{0}]", heroData.name));
            }
        }
        else
            Debug.Log("OnClick value is null or Object name is empty");
    }

    /// <summary>
    /// Restarts the accept countdown: any running one is cancelled first, so repeated calls never
    /// run two timers at once.
    /// </summary>
    public void AcceptTimeBegin()
    {
        CancelInvoke("countDown");

        acceptLeftTime = PvpArenaManager.Instance.GetAcceptPlayerLeftTime;
        _label_accept_left_time.text = acceptLeftTime.ToString();
        // The first tick comes one second after start, then one per second.
        InvokeRepeating("countDown", 1.0f, 1.0f);
        // Refreshes the buttons for the current room state after the timer starts.
        ChangePvpArenaState();

    }
    /// <summary>
    /// One tick of the accept timer; with 3 seconds left the label goes 3, 2, 1, 0, and at 0 the
    /// timer stops and the challenge is cancelled.
    /// </summary>
    private void countDown()
    {
        acceptLeftTime--;
        // Clamped at 0 so the label never shows a negative value.
        if (acceptLeftTime <= 0)
        {
            acceptLeftTime = 0;
            CancelInvoke("countDown");
            PvpArenaManager.Instance.CancelChallengeSomeone();
        }
        _label_accept_left_time.text = acceptLeftTime.ToString();
    }

    /// <summary>
    /// Stops the timer without cancelling the challenge, and shows 0.
    /// </summary>
    public void CancelCountDown()
    {
        this.CancelInvoke("countDown");
        _label_accept_left_time.text = "0";
    }
}
