/*
 * Drives the team PvP preparation panel, which offers four buff potion slots. Show first asks the
 * server for a fresh inventory, and a coroutine polls ItemInven.IsUpdate every 0.1 seconds. Once
 * the update arrives it shows the panel and team view and runs Setup, which builds the potion
 * cards once and refreshes counts and selections each time. Selection, icon and tooltip getters
 * read the shared _portions array. OnClickStart checks key payment, team members and level limit
 * before sending the team start request.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class HeroUIStatePvpTeam : HeroUIStateBase
{
	/// <summary>
	/// Single live instance, kept by the first Awake; later copies destroy their game object.
	/// </summary>
	public static HeroUIStatePvpTeam Instance;

	public UILabel[]		_staticLabels;

	public HeroUIStateTeam	_uiStateTeam;
	public GameObject		_uiPvpTeam;

	public UISprite[]		_selectArrows;
	public UILabel			_selectExplain;

	public bool[]			_selectPortions = new bool[4];

	/// <summary>
	/// Slot data indexed by the PORTION_* constants, created lazily by Setup.
	/// </summary>
	private HeroUIStateAdv.Portion[] _portions;
    public GameObject		_portionPrefab;
    public GameObject[]		_portionPositions;
    public GameObject[]     _potionToolTipPositions;

    public UILabel          _label_pvpTeam_explan;
    public UILabel          _label_pvpTeam_manager;

    private Camera _mainCamera;
    private const int PORTION_ATTACK		= 0;
    private const int PORTION_DEFENSE		= 1;
    private const int PORTION_MOVE_SPEED	= 2;
    private const int PORTION_ATTACK_SPEED = 3;
    private const int PORTION_MAX			= 4;
    /// <summary>
    /// Slot i uses table id 8011 + 10 * i, e.g. slot 3 is 8041.
    /// </summary>
    private const int PORTION_TABLE_ID	    = 8011;

	/// <summary>
	/// The first instance wins and a duplicate destroys its own game object.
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

	public void Localization()
	{
		string[] messageId = new string[]
		{
            "Text_HeroUI_PvpTeam_Title",
            "Text_HeroPvpTeam_BuffPortion",
            "Text_Button_HeroUI_PvpTeam_Shop",
            "Text_Button_HeroUI_PvpTeam_Start",
            "Text_HeroUI_PvpTeam_BackSub",
            "_txt_HeroPvp_ManageTeam",
            "Use_ItemText",
		};

		// Label i gets message key i, so _staticLabels must follow the order of the seven keys.
		for (int i = 0; i < _staticLabels.Length; i++)
		{
			if (_staticLabels[i] != null && messageId[i] != null)
				_staticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(messageId[i]);
			else
				Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
		}

        // The two optional labels are filled only when assigned.
        if (_label_pvpTeam_explan != null)
            _label_pvpTeam_explan.text = InGameMessageTable.GetPropertyFromLanguage("TextPvpTeamExplan");

        if (_label_pvpTeam_manager != null)
            _label_pvpTeam_manager.text = InGameMessageTable.GetPropertyFromLanguage("TextPvpTeamManager");
	}

	/// <summary>
	/// Every Show triggers an inventory refresh before the panel appears.
	/// </summary>
	public override void Show()
	{
		base.Show();
		OnPvpTeamStartClick();
	}

	public override void Hide()
	{
		base.Hide();
		_uiPvpTeam.SetActive(false);
	}

	public void HideAfterPacket()
	{
		Hide();
		HeroUIStateTeam.Instance.Hide();
		HeroUIManager.Instance.Hide();
	}

	public void OnPvpTeamStartClick()
	{
		// 인벤을 다시 요청해서 포션을 캐시합니다.
		if (ItemInven.Instance != null)
		{
            // Requests the inventory so potion counts are current before Setup reads them; if
            // ItemInven.Instance is missing, the panel is never shown.
            ItemInven.Instance.Send_C2S_Item_Inven(true);
            // Stopping by name first keeps only one waiting coroutine running when Show is called
            // again.
            StopCoroutine("WaitUntilRecvData");
            StartCoroutine("WaitUntilRecvData");
        }
	}

    /// <summary>
    /// Waits for the inventory update, then hides the team lobby UI, switches the top bar,
    /// activates the panel and fills the slots.
    /// </summary>
    IEnumerator WaitUntilRecvData()
    {
        // Polls every 0.1 seconds until the inventory reports it has been updated.
        while(!ItemInven.Instance.IsUpdate)
        {
            yield return new WaitForSeconds(0.1f);
        }
        
        PvpTeamUI.Instance.Hide();
        if(TopInfoUI.Instance != null)
            TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIPvpTeam);
        _uiPvpTeam.SetActive(true);
        _uiStateTeam.Show();
        Setup();
    }

    

	/// <summary>
	/// Rebuilds slot state from the inventory; cards are instantiated only on the first call.
	/// </summary>
	public void Setup()
	{
        int tableId = 0;
		ItemInfo info = null;

		if(_portions == null)
        {
            GameObject goPortion = null;

			_portions = new HeroUIStateAdv.Portion[PORTION_MAX];

            for (int i = 0; i < PORTION_MAX; i++)
            {
                goPortion = NGUITools.AddChild(_portionPositions[i], _portionPrefab);
                if (goPortion != null)
                {
                    // Example: slot 1 gets 8011 + 10 = 8021 and starts at count 0.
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
			// The first owned item with the matching table id provides Info and the displayed
			// stack count.
			info = ItemInven.Instance.ItemInvenData.item.Find(aInfo => aInfo.item_table_id == tableId);
			if(info != null)
			{
				_portions[i].Info = info;
                _portions[i].Card.SetCount(info.stack_count);
			}
			else
			{
                // A placeholder with just the table id keeps Info non-null when the player owns
                // none of that potion.
                ItemInfo noneInfo = new ItemInfo();
                noneInfo.item_table_id = tableId;
				_portions[i].Info= noneInfo;
                _portions[i].Card.SetCount(0);
			}

			// Selections reset on every Setup.
			_portions[i].IsSelect = false;
		}

		_selectExplain.text		= InGameMessageTable.GetPropertyFromLanguage("HeroUIPvpTeamItemEmpty");
	}

	/// <summary>
	/// Runs only when PvpTeamManager and HeroUIValidation exist; each failed check returns before
	/// the start request.
	/// </summary>
	public void OnClickStart()
	{
		if (PvpTeamManager.Instance != null &&
			HeroUIValidation.Instance != null)
		{
			// 조건 체크
			if (!HeroUIValidation.Instance.CheckPayment(HeroUIValidation.Type.kStartPvpTeam))
			{
				// The message box targets this object with the callback "BuyKey", which forwards
				// to UserInfo's purchase.
				MessageBoxUI.Instance.PushMessageBox(
					InGameMessageTable.GetPropertyFromLanguage("_valuePvpTeamNeedKey"),
					gameObject,
					"BuyKey",
					InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_UP_Buy"));
				return;
			}
            if (!HeroUIValidation.Instance.CheckTeamMemberPvp(HeroUIValidation.Type.kStartPvpTeam))
			{
				MessageBoxUI.Instance.PushMessageBox(
					InGameMessageTable.GetPropertyFromLanguage("_valueHeroPvpTeam_CheckMember"));
				return;
			}

            // A level-limit failure returns without pushing a message from here.
            if (!HeroUIValidation.Instance.CheckPvpTeamLevelLimit(HeroUIValidation.Type.kStartPvpTeam))
                return;

			// The second argument passed with the user id is fixed at 0.
			PvpTeamManager.Instance.Send_C2S_PvpTeamStart(UserInfo.Instance.UserInfoData.kakaoid, 0);
		}
	}

	/// <summary>
	/// Target of the message box callback set up in OnClickStart.
	/// </summary>
	public void BuyKey()
	{
		UserInfo.Instance.BuyKey();
	}

	public void OnClickTeamManage()
	{
		HeroUIManager.Instance.Show(HeroUIConst.ContentType.kPvpTeamTeam);
		TownLobbyUI.Instance.Hide();
	}

	public void OnClickShop()
	{
		QuestInfo questInfo;
		QuestTableData questData;

		// The global note "MallButton_Disable" is read as a quest id; the shop stays blocked while
		// the user lacks that quest and the quest exists.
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
		if(ShopUI.Instance != null)
		{
			ShopUI.Instance.Show();
			TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIPvpTeamToShop);
			HeroUIManager.Instance.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Toggles the slot and shows one arrow on a selected slot, moving it to the first remaining
	/// selection when the clicked slot is cleared; relies on Setup having built _portions.
	/// </summary>
	public void SelectPortionText(int tableId, int position)
	{
		if (0 < tableId && position < _portions.Length)
		{
			string label = string.Empty;
			string text	 = string.Empty;

			// 화살표는 그자리에 뒀다가 안뒀다 하고, 텍스트는 달라지게한다.
			_portions[position].IsSelect = !_portions[position].IsSelect;

			for (int i = 0; i < PORTION_MAX; i++)
				_selectArrows[i].gameObject.SetActive(false);

			// 셀렉해야 되지만 비활성화
			if (_portions[position].IsSelect)
				_selectArrows[position].gameObject.SetActive(true);
			// 이미 셀렉됐기 때문에 비활성화 하려는 경우 (화살표를 남은것중 하나로 보내기)
			else
			{
				// With nothing left selected, -1 falls to the default case and the empty-slot text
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
				case PORTION_ATTACK:	case PORTION_DEFENSE:
				case PORTION_MOVE_SPEED:case PORTION_ATTACK_SPEED:
					label	= _portions[position].Info.tableData.Name;
					text	= _portions[position].Info.tableData.ToolTip;
					break;
				default:
					label	= InGameMessageTable.GetPropertyFromLanguage("HeroUIPvpTeamItemEmpty");
					text	= string.Empty;
					break;
			}
			// The name and tooltip are joined by a fixed run of spaces in one label.
			_selectExplain.text	= string.Format("{0}            {1}", label, text);
		}
	}

	// 호출되는 시점에서는 ItemInfo.Uid 가 있어야 함.
	public int[] GetSelectPortion()
	{
		// Selected slots give their item uid and the others 0; before Setup all four are 0.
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
    /// Converts the slot's anchor to screen space with the cached UI camera and shows the item
    /// tooltip there.
    /// </summary>
    public void ClickCardToolTip(ItemTableData itemData, int position)
    {
        if (itemData != null && 0 <= position && position < PORTION_MAX)
        {
            // Looked up once by the name "UI Camera1"; without a match, the click does nothing.
            if (_mainCamera == null)
                _mainCamera = Array.Find(Camera.allCameras, cam => cam.name == "UI Camera1");

            if (_mainCamera != null)
            {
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
    /// Hero variant; Title and Name are concatenated directly to form the heading.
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
}
