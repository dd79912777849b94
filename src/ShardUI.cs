/*
 * Drives a shard exchange panel in the quest lobby. Each frame it follows the stage chosen in
 * QuestStagePanel, but only while that panel is in its normal state. It then rebuilds the labels,
 * icons, boss grade stars and the player's counts from the ShardTableData row for the current
 * area. The ShardState value is the table row index, and it marks a demon area by an offset of
 * tab_count that tab clicks, toggles and handlers add or remove. Spending shards opens a
 * confirmation box whose callback sends a request; the receive handler registered in Start shows
 * the reward or a message chosen by the result code.
 */
using UnityEngine;


public class ShardUI : MonoBehaviour
{
	/// <summary>
	/// Single live instance: Awake keeps the first component that runs and destroys the GameObject
	/// of any later one.
	/// </summary>
	public static ShardUI Instance;
	/// <summary>
	/// Sent as the request's useType; by declaration order SHARD is 0 and JEWEL is 1.
	/// </summary>
	public enum GetShardType
	{
		UNKNOWN = -1,
		SHARD,
		JEWEL,
	}
	/// <summary>
	/// Values double as ShardTableData row indices: FAIRYFOREST is 0 and DEMON_FAIRYFOREST is 8, so
	/// each demon area sits eight above its normal area. The code converts with tab_count, so both
	/// views agree only while _TabArea has eight entries.
	/// </summary>
	public enum ShardState
	{
		UNKNOWN = -1,
		FAIRYFOREST,//요정의숲
		BURNINGLABYRINTH,//불타는 미궁
		OLDTEMPLE,//오래된신전
		DESOLACE,//황량한협곡
		TEMPLE,//신성한사원
		ICEVALLEY,//얼어붙은계곡
		HOLE,//거대한구덩이
		DESERT,//저주받은사막
		DEMON_FAIRYFOREST,//요정의숲
		DEMON_BURNINGLABYRINTH,//불타는 미궁
		DEMON_OLDTEMPLE,//오래된신전
		DEMON_DESOLACE,//황량한협곡
		DEMON_TEMPLE,//신성한사원
		DEMON_ICEVALLEY,//얼어붙은계곡
		DEMON_HOLE,//거대한구덩이
		DEMON_DESERT,//저주받은사막
		MAX
	};

	/// <summary>
	/// Current area; indexes the table rows, is sent as areaIndex, and indexes _TabArea once any
	/// demon offset is removed.
	/// </summary>
	public ShardState _shardState = ShardState.FAIRYFOREST;
	public GameObject _shardPanel;
	
	/// <summary>
	/// One entry per normal area; its length becomes tab_count, and each entry needs a UIToggle and
	/// a child UILabel holding the area name that messages and titles copy.
	/// </summary>
	public GameObject[] _TabArea;		
	/// <summary>
	/// Filled in Start with localized area names.
	/// </summary>
	public UILabel[] _tabAreaName;

	public UISprite _buttonExit;

	public UISprite _ImageNormalComplete;
	public UISprite _ImageBossComplete;
	public UISprite[] _ImageAreaShard;
	public UISprite _ImageNormalMonster;
	public UISprite _ImageBossMonster;
	public UISprite _ImageBossEdge;
	
	public UILabel[] _TextAreaName;
	public UILabel _TextMyShardCount;
	public UILabel _TextNormalNeedCount;	//일반 몬스터 소모 샤드 갯수
	public UILabel _TextBossNeedCount;		//보스 몬스터 소모 샤드 갯수

		
	public UILabel _TextNormalMax;
	public UILabel _TextMyNormalCount;

	public UILabel _TextBossMax;		
	public UILabel _TextMyBossCount;

	public UILabel _TextMapShardCount;
	public UISprite _ImageMapShardIcon;

	public UILabel _label_shard_title;
	public UILabel _label_shard_monster_count;
	public UILabel _label_shard_get_boss;
	public UILabel _label_shard_get_monster;
	public UILabel _label_shard_panel_title;
	public UILabel _label_shard_explan;

	public UILabel _normalMonsterToolTip;

	public UILabel _label_shard_consume_count_boss;
	public UILabel _label_shard_consume_count_monster;

	public UILabel _label_shard_boss_button;
	public UILabel _label_shard_monster_button;


	/// <summary>
	/// These four are found by child path in Start rather than assigned in the inspector.
	/// </summary>
	private UILabel _label_boss_get_name;
	private UILabel _label_normal_get_name;
    private UILabel _label_boss_get_count;
	private UILabel _label_normal_get_count;


	//C2S
	public GetShardType _getShardType = GetShardType.SHARD;
	/// <summary>
	/// Last responses from the server; GetShardItem reads getCount from the normal one, so it
	/// depends on Recv_GetShardMonsterNormal having stored it first.
	/// </summary>
	public S2C_GetShardMonsterBoss getShardMonsterBoss;
	public S2C_GetShardMonsterNormal getShardMonsterNormal;
	/// <summary>
	/// Row for the current area, reloaded every frame by SetPanelData; the shortfall messages in
	/// both receive handlers read its costs.
	/// </summary>
	ShardTableData shardData;

	public UITable _bossGradeTable;
	public UISprite[] _bossGradeStars;
	public HeroTableData bossData;

	/// <summary>
	/// True when _shardState lies in the demon half (index at or above tab_count); Update
	/// recomputes it each frame.
	/// </summary>
	public bool isDemon;
	public UITable leftTabs;
	public UILabel[] leftTab_Labels;
	public UIToggle toggle_Common;
	public UIToggle toggle_Demon;
	
	/// <summary>
	/// Within one SetPanelData pass, stops later player records from overwriting a demon area's
	/// shard count once a fallback record has been written.
	/// </summary>
	public bool hasFindDemon;
	
	public int tab_count;
	
	/// <summary>
	/// Viewport position captured in Start; every scroll offset is measured from it.
	/// </summary>
	public Vector3 start_Position;
	public UIViewport viewport;
	public SpringPosition springPos;

	/// <summary>
	/// Kept between frames and refreshed only when the boss row exists, so a missing boss leaves
	/// the previous area's sprite names in place.
	/// </summary>
	private string areaImageName;
	private string monsterImageName;
	private string bossImageName;


	void Awake()
	{
		if(Instance != null )
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
	}
	// Use this for initialization
	void Start()
	{	
		// Response handlers; each hides the ConnectUI overlay that the send methods show.
		PacketManager.Instance.AddPacket(PacketType.Shard_Get_Normal, Recv_GetShardMonsterNormal);
		PacketManager.Instance.AddPacket(PacketType.Shard_Get_Boss, Recv_GetShardMonsterBoss);

		_ImageNormalComplete.gameObject.SetActive(false);
		_ImageBossComplete.gameObject.SetActive(false);
		
		if(_normalMonsterToolTip.gameObject.activeSelf)
			_normalMonsterToolTip.gameObject.SetActive(false);

		if(_label_shard_title != null)
			_label_shard_title.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUI");
		if(_label_shard_panel_title != null)
			_label_shard_panel_title.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUI");
		if(_label_shard_explan != null)
			_label_shard_explan.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUIExplan");
		if(_label_shard_monster_count != null)
			_label_shard_monster_count.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUICount");
		if(_label_shard_get_monster != null)
			_label_shard_get_monster.text = InGameMessageTable.GetPropertyFromLanguage("TextShardUIGradeMonster");
		if(_label_shard_boss_button != null)
			_label_shard_boss_button.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Get_Material");
		if(_label_shard_monster_button != null)
			_label_shard_monster_button.text = InGameMessageTable.GetPropertyFromLanguage("_staticLabel_Get_Material");

		// Keys are two digits: i = 0 gives "TextShardArea01", i = 8 gives "TextShardArea09", i = 9
		// gives "TextShardArea10".
		for (int i = 0; i < _tabAreaName.Length; i++)
		{
			if (i < 9)
				_tabAreaName[i].text = InGameMessageTable.GetPropertyFromLanguage("TextShardArea0" + (i + 1));
			else
				_tabAreaName[i].text = InGameMessageTable.GetPropertyFromLanguage("TextShardArea" + (i + 1));
		}

		// If this child path leaves the prefab, FindChild returns null and the chained
		// GetComponent call throws.
		_label_boss_get_name = transform.FindChild("Panel/ContentView/BossMonster/TextUI05").
			GetComponent< UILabel > ();
		_label_boss_get_name.text = InGameMessageTable.GetPropertyFromLanguage ("_staticLabel_Get_Boss_name");



		_label_normal_get_name = transform.FindChild("Panel/ContentView/NormalMonster/TextUI05").
			GetComponent< UILabel > ();
		_label_normal_get_name.text = 
			InGameMessageTable.GetPropertyFromLanguage ("_staticLabel_Get_Monster_name");

		_label_boss_get_count = transform.FindChild("Panel/ContentView/BossMonster/TextUI04").
			GetComponent< UILabel > ();
		_label_boss_get_count.text = InGameMessageTable.GetPropertyFromLanguage ("_staticLabel_Get_Boss_count");



		_label_normal_get_count = 
			transform.FindChild("Panel/ContentView/NormalMonster/TextUI04").
			GetComponent< UILabel > ();
		_label_normal_get_count.text = InGameMessageTable.GetPropertyFromLanguage 
			("_staticLabel_Get_Boss_count");

		leftTab_Labels[0].text = InGameMessageTable.GetPropertyFromLanguage("QuestShard_Normal");
		leftTab_Labels[1].text = InGameMessageTable.GetPropertyFromLanguage("QuestShard_Magic");

		// Lays the left tabs out again after their label text changed.
		leftTabs.repositionNow = true;

		tab_count = _TabArea.Length;
		// Needs QuestLobbyUI to exist with a UIStretch by the time this Start runs.
		viewport.sourceCamera = QuestLobbyUI.Instance.GetComponent<UIStretch>().uiCamera;
		start_Position = viewport.transform.localPosition;
		// Scrolls 156 units per area index: area 3 gives start.x + 468, and demon states use their
		// full index, so DEMON_FAIRYFOREST (8) gives start.x + 1248.
		float x = start_Position.x + 156 * (int)_shardState;
		viewport.gameObject.transform.localPosition = 
			new Vector3(x, start_Position.y, start_Position.z) ;
	}
	
	// Update is called once per frame
	void Update()
	{	
		// Only in the normal state does the area follow the selected stage; while the shard panel
		// is open, tab clicks own _shardState.
		if(QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL
		   && (int)_shardState != QuestStagePanel.Instance.GetStageIdx())
			_shardState = (ShardState)QuestStagePanel.Instance.GetStageIdx();
		
		if ((int)_shardState >= tab_count)
			isDemon = true;
		else
		    isDemon = false;
		
		// Runs every frame, so the panel follows table, user info and state changes without any
		// explicit refresh call.
		SetPanelData((int)_shardState);
	}

	/// <summary>
	/// Rebuilds the panel for row areaNum, which must be a valid DataList index. The consume-count
	/// labels further down read _shardState instead, so callers pass (int)_shardState to keep both
	/// views on one row.
	/// </summary>
	public void SetPanelData(int areaNum)
	{
		shardData = Table<ShardTableData>.DataList[areaNum];

		// Shown after the player's count, e.g. "/5".
		_TextNormalMax.text = "/" + shardData.MonsterGetCount;
		_TextBossMax.text = "/" + shardData.BossGetCount;

		_TextNormalNeedCount.text = shardData.MonsterShardCount.ToString();		
		_TextBossNeedCount.text = shardData.BossShardCount.ToString();	
		
		if(_normalMonsterToolTip != null)
		{
			_normalMonsterToolTip.text =Table<ShardTableData>.DataList[areaNum].ToolTip;
		}


		// Title labels change only while the panel is visible; a demon index maps back to its
		// normal tab, e.g. DEMON_TEMPLE (12) with eight tabs reads _TabArea[4].
		if (_shardPanel.activeSelf == true)
		{
			for (int i = 0; i < _TextAreaName.Length; i++)
			{
				if ((int)_shardState >= tab_count)
				{
					_TextAreaName[i].text = _TabArea[(int)_shardState - tab_count].GetComponentInChildren<UILabel>().text;
				}
				else
				{
					_TextAreaName[i].text = _TabArea[(int)_shardState].GetComponentInChildren<UILabel>().text;
				}
			}
		}

		bossData = HeroTable.GetProperty(shardData.BossID);
		if (bossData != null)
		{
			areaImageName = shardData.ShardIcon;
			monsterImageName = shardData.MonsterIcon;
			bossImageName = bossData.IconID;
			// Turns on the first Grade stars, e.g. grade 3 with five stars leaves stars 0 to 2 on
			// and 3 to 4 off; Reposition then packs the visible ones.
			for (int j = 0; j < _bossGradeStars.Length; j++)
			{
				if(j < bossData.Grade)
					_bossGradeStars[j].gameObject.SetActive(true);
				else
					_bossGradeStars[j].gameObject.SetActive(false);
			}
			_bossGradeTable.Reposition();
		}

		for(int i = 0; i < _ImageAreaShard.Length; i++)			
			_ImageAreaShard[i].spriteName = areaImageName;
		_ImageNormalMonster.spriteName = monsterImageName;
		_ImageBossMonster.spriteName = bossImageName;
		if (bossData != null)
			_ImageBossEdge.spriteName = bossData.GetGradeSpriteName(); 

		// Finds the player's record whose areaIndex equals areaNum. A match writes both counts and
		// the complete badges, each shown when the count equals the table maximum, and puts the
		// shard count in the map label or the panel label by QuestStagePanel state, then stops.
		// With an empty array nothing here runs and the labels keep their previous text.
		hasFindDemon = false;
		for (int i = 0; i < UserInfo.Instance.UserInfoData.areaBossShard.Length; i++)
		{
			if (UserInfo.Instance.UserInfoData.areaBossShard[i].areaIndex == areaNum)
			{
				_TextMyNormalCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].getCountNormal.ToString();
				_TextMyBossCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].getCountBoss.ToString();						
					
				if(UserInfo.Instance.UserInfoData.areaBossShard[i].getCountNormal == shardData.MonsterGetCount)
					_ImageNormalComplete.gameObject.SetActive(true);
				else
					_ImageNormalComplete.gameObject.SetActive(false);

				if(UserInfo.Instance.UserInfoData.areaBossShard[i].getCountBoss == shardData.BossGetCount)															
					_ImageBossComplete.gameObject.SetActive(true);
				else
					_ImageBossComplete.gameObject.SetActive(false);					

				if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL)
				{
					_TextMapShardCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].shardCount.ToString();						
				}
				else if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.SHARDPANEL)
				{
					_TextMyShardCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].shardCount.ToString();						
				}

				break;
			}
			else
			{
				// Each record before the match resets counts and badges to zero; a later match
				// overwrites them.
				_TextMyNormalCount.text = "0";
				_TextMyBossCount.text = "0";
				_ImageNormalComplete.gameObject.SetActive(false);
				_ImageBossComplete.gameObject.SetActive(false);										

				// A demon area with no record of its own reads its shard count from its normal
				// area's record, e.g. DEMON_HOLE (14) looks for areaIndex 6. Records before that
				// one write "0", and the match sets hasFindDemon so later records leave the count
				// alone.
				if(_shardState >= ShardState.DEMON_FAIRYFOREST)
				{
					if(!hasFindDemon)
					{

						if (UserInfo.Instance.UserInfoData.areaBossShard[i].areaIndex == _shardState - ShardState.DEMON_FAIRYFOREST)
						{
							hasFindDemon = true;
							if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL)
							{
								_TextMapShardCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].shardCount.ToString();						
							}
							else if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.SHARDPANEL)
							{
								_TextMyShardCount.text = UserInfo.Instance.UserInfoData.areaBossShard[i].shardCount.ToString();						
							}
						}
						else//데이터가 없거나 다른 인덱스값
							if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL)
								_TextMapShardCount.text = "0";						
							else if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.SHARDPANEL)
								_TextMyShardCount.text = "0";						
					}
				}
				else
				{
					// A normal area with no matching record yet shows 0 shards; a later match
					// overwrites it.
					hasFindDemon = true;
					if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL)
						_TextMapShardCount.text = "0";						
					else if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.SHARDPANEL)
						_TextMyShardCount.text = "0";						
				}
					
			}					
		}
		
		// Boss line shows the boss grade; it is skipped while the boss row is missing.
		if(_label_shard_get_boss != null && bossData != null)
			_label_shard_get_boss.text =
				string.Format(InGameMessageTable.GetPropertyFromLanguage("TextShardUIGradeBossStage"), bossData.Grade);

		if(_label_shard_consume_count_boss != null)
			_label_shard_consume_count_boss.text =
				string.Format(InGameMessageTable.GetPropertyFromLanguage("TextShardUIConsumeCount"), Table<ShardTableData>.DataList[(int)_shardState].BossShardCount);

		if(_label_shard_consume_count_monster != null)			
			_label_shard_consume_count_monster.text =
				string.Format(InGameMessageTable.GetPropertyFromLanguage("TextShardUIConsumeCount"), Table<ShardTableData>.DataList[(int)_shardState].MonsterShardCount);

		// The map icon exists only in the stage view, so it is set only in the normal state.
		if (QuestStagePanel.Instance._state == QuestStagePanel.QuestStageState.NORMAL)
		{
			_ImageMapShardIcon.spriteName = areaImageName;
		}
	}

	/// <summary>
	/// Opens the panel in SHARDPANEL state, which stops Update from following the stage, and
	/// selects the tab and common or demon toggle that match the stage index.
	/// </summary>
	public void OnClickShardPanel()
	{
		if (_shardPanel != null)
		{
			QuestStagePanel.Instance._state = QuestStagePanel.QuestStageState.SHARDPANEL;
			_shardPanel.gameObject.SetActive(true);
			_shardState = (ShardState)QuestStagePanel.Instance.GetStageIdx();
			
			if (QuestStagePanel.Instance.GetStageIdx() >= tab_count)
			{
				_TabArea[(int)_shardState - tab_count].
					GetComponent<UIToggle>().value = true;
				isDemon = true;
				toggle_Demon.value = true;
				toggle_Common.value = false;
			}
			else
			{

				_TabArea[(int)_shardState].GetComponent<UIToggle>().value = true;
				isDemon = false;
				toggle_Demon.value = false;
				toggle_Common.value = true;
			}
			// Stops the spring so it can't animate the viewport away from the position set next.
			springPos.enabled = false;
			float x = start_Position.x + 156 * (int)_shardState;
			viewport.gameObject.transform.localPosition = 
				new Vector3(x, start_Position.y, start_Position.z) ;
		}		
	}

	/// <summary>
	/// Returning to the normal state lets Update follow the stage again.
	/// </summary>
	public void OnClickExit()
	{
		if (_shardPanel.gameObject.activeSelf && _buttonExit != null)
		{						
			QuestStagePanel.Instance._state = QuestStagePanel.QuestStageState.NORMAL;
			_shardPanel.gameObject.SetActive(false);
			_shardState = (ShardState)QuestStagePanel.Instance.GetStageIdx();
		}
	}	

	/// <summary>
	/// The button's object name chooses the request. The confirmation box calls the named send
	/// method on this GameObject, and its text names the area by the tab label with any demon
	/// offset removed.
	/// </summary>
	public void OnClickGetMonster(GameObject obj)
	{
		switch (obj.name)
		{
		case "GetNormalButton":
			int curArea = (int)_shardState;
			if ( isDemon ) curArea -= tab_count;
				MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardGetMonsterNormal"), shardData.MonsterShardCount.ToString(), _TabArea[ curArea ].GetComponentInChildren<UILabel>().text), gameObject, "Send_GetShardMonsterNormal", InGameMessageTable.GetPropertyFromLanguage ("GetMonsterOK"));
			break;
		case "GetBossButton":
			curArea = (int)_shardState;
			if ( isDemon ) curArea -= tab_count;
				MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardGetMonsterBoss"), shardData.BossShardCount.ToString(), _TabArea[ curArea ]
				.GetComponentInChildren<UILabel>().text
				,bossData.Grade), gameObject, "Send_GetShardMonsterBoss", InGameMessageTable.GetPropertyFromLanguage ("GetMonsterOK"));
			break;
		}
	}
	
	/// <summary>
	/// Shows the won hero's model, dims the lighting only when TopInfoUI is in its
	/// town-battle-to-shop state, and then asks for fresh user info.
	/// </summary>
	public void GetShardMonster(int heroId)
	{
		HeroTableData data = HeroTable.GetProperty(heroId); 
		if (data != null) //해당 인덱스에 해당아이템이 있음
		{
			if (UserInfo.Instance != null)
			{
                CommonUI.Instance.DisplayCharacterModel(data.DataCode, data.Title, data.Name, data.Grade);

				if (CommonUI.Instance != null && TopInfoUI.Instance != null
					&& TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kHeroUITownBattleToShop)						
					CommonUI.Instance.TurnOffLight();
				
				UserInfo.Instance.SendUserInfo(false);
			}
		}
	}

	/// <summary>
	/// Shows the won item with the count from the last normal response, moves the count label to
	/// (0, -110, 0) and hides the grade-3 decorations. User info is requested again even when the
	/// item row is missing.
	/// </summary>
	public void GetShardItem(int itemId)
	{
		ItemTableData data = ItemTable.GetProperty(itemId);
		if (data != null) //해당 인덱스에 해당아이템이 있음
		{
			CommonUI.Instance.DisPlayForSerineBox(data.AtlasType, data.IconID,
			                                      data.Name, data.Grade, getShardMonsterNormal.getCount,
			                                      data.ItemType, this, "UnDisplayCharacterModel");

			if (CommonUI.Instance._materialItemCount != null)
			{
				if(CommonUI.Instance._materialItemCount.gameObject.activeSelf == false)
					CommonUI.Instance._materialItemCount.gameObject.SetActive(true);							 
				
				CommonUI.Instance._materialItemCount.transform.localPosition = new Vector3(0, -110, 0);
				CommonUI.Instance._materialItemCount.text = 
					string.Format(InGameMessageTable.GetPropertyFromLanguage("_txtShopMaterialItemCountUI"), getShardMonsterNormal.getCount);
				CommonUI.Instance._itemGrade3.SetActive(false);
				CommonUI.Instance._grade3.gameObject.SetActive(false);
			}
		}
		UserInfo.Instance.SendUserInfo(false);
	}

	/// <summary>
	/// Tabs 0 to 7 pick the normal or demon version of an area by the current isDemon; tabs 8 to 15
	/// pick demon areas directly. isDemon is not changed here; Update recomputes it from the new
	/// index next frame.
	/// </summary>
	public void OnClickTab(GameObject obj)
	{
		switch (obj.name)
		{
		case "Tab_ShardMenu_Group0":
			if (isDemon)
				_shardState = ShardState.DEMON_FAIRYFOREST;
			else
				_shardState = ShardState.FAIRYFOREST;
			break;
		case "Tab_ShardMenu_Group1":
			if (isDemon)
				_shardState = ShardState.DEMON_BURNINGLABYRINTH;
			else
				_shardState = ShardState.BURNINGLABYRINTH;
			break;
		case "Tab_ShardMenu_Group2":
			if (isDemon)
				_shardState = ShardState.DEMON_OLDTEMPLE;
			else
				_shardState = ShardState.OLDTEMPLE;
			break;
		case "Tab_ShardMenu_Group3":
			if (isDemon)
				_shardState = ShardState.DEMON_DESOLACE;
			else
				_shardState = ShardState.DESOLACE;
			break;
		case "Tab_ShardMenu_Group4":
			if (isDemon)
				_shardState = ShardState.DEMON_TEMPLE;
			else
				_shardState = ShardState.TEMPLE;
			break;
		case "Tab_ShardMenu_Group5":
			if (isDemon)
				_shardState = ShardState.DEMON_ICEVALLEY;
			else
				_shardState = ShardState.ICEVALLEY;
			break;
		case "Tab_ShardMenu_Group6":
			if (isDemon)
				_shardState = ShardState.DEMON_HOLE;
			else
				_shardState = ShardState.HOLE;
			break;
		case "Tab_ShardMenu_Group7":
			if (isDemon)
				_shardState = ShardState.DEMON_DESERT;
			else
				_shardState = ShardState.DESERT;
			break;
		case "Tab_ShardMenu_Group8":
			_shardState = ShardState.DEMON_FAIRYFOREST;
			break;
		case "Tab_ShardMenu_Group9":
			_shardState = ShardState.DEMON_BURNINGLABYRINTH;
			break;
		case "Tab_ShardMenu_Group10":
			_shardState = ShardState.DEMON_OLDTEMPLE;
			break;
		case "Tab_ShardMenu_Group11":
			_shardState = ShardState.DEMON_DESOLACE;
			break;
		case "Tab_ShardMenu_Group12":
			_shardState = ShardState.DEMON_TEMPLE;
			break;
		case "Tab_ShardMenu_Group13":
			_shardState = ShardState.DEMON_ICEVALLEY;
			break;
		case "Tab_ShardMenu_Group14":
			_shardState = ShardState.DEMON_HOLE;
			break;
		case "Tab_ShardMenu_Group15":
			_shardState = ShardState.DEMON_DESERT;
			break;
		}
	}	
	
	public void Send_GetShardMonsterNormal()
	{			
		// areaIndex is the full ShardState index, demon offset included; the overlay stays up
		// until the response handler hides it.
		_getShardType = GetShardType.SHARD;		
		ConnectUI.Instance.Show();
		

		CPacket msg = new CPacket();

		C2S_GetShardMonsterNormal packet = new C2S_GetShardMonsterNormal();
		packet.areaIndex = (int)_shardState;
		packet.useType = (int)_getShardType;
		msg.AddBsonPacket(packet, PacketType.Shard_Get_Normal);
		
		ClientSocket.Instance.SendPacketWaitRequest(msg);
	}
	
	//C2S Packet - Get Jewelry Monster Normal
	public void Send_GetJewelryMonsterNormal()
	{
		// Same request as the shard version, differing only in useType.
		_getShardType = GetShardType.JEWEL;
		
		ConnectUI.Instance.Show();

		CPacket msg = new CPacket();


		C2S_GetShardMonsterNormal packet = new C2S_GetShardMonsterNormal();
		packet.areaIndex = (int)_shardState;
		packet.useType = (int)_getShardType;
		msg.AddBsonPacket(packet, PacketType.Shard_Get_Normal);

		ClientSocket.Instance.SendPacketWaitRequest(msg);
	}
	
	//S2C Packet - Get Shard, Get Jewelry Monster Normal
	public void Recv_GetShardMonsterNormal(CPacket packet)
	{
		if (packet != null)
		{
			ConnectUI.Instance.Hide();
			
			getShardMonsterNormal = packet.GetBsonPacket<S2C_GetShardMonsterNormal>();
			// Result codes map to messages; success with type 0 grants a hero, and any other type
			// treats heroId as an item id.
			switch ((GetShardResult)getShardMonsterNormal.result)
			{
			case GetShardResult.kFail:
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring03"));
				break;
			case GetShardResult.kSuccess:
				
				if (getShardMonsterNormal.type == 0)
				{				
					GetShardMonster(getShardMonsterNormal.heroId);
				}
				else
				{
					GetShardItem(getShardMonsterNormal.heroId);
				}
				break;				
			case GetShardResult.kShardLack:
				//몬스터의 필요 샤드 갯수 - 내 샤드 갯수 = 부족한 샤드 갯수				
				int myShardCount = MyShardCount();

				// Shortfall is cost minus held shards, e.g. a cost of 30 with 12 held shows 18.
				int reqShardCount = shardData.MonsterShardCount - myShardCount;
				MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardUIkShardLack"), reqShardCount) );
				break;
			case GetShardResult.kGetShardFull:
				// The full message names the area by its tab label, demon offset removed.
				if (isDemon)
					MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardWarring01"), _TabArea[(int)_shardState - tab_count].GetComponentInChildren<UILabel>().text));
				else
					MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardWarring01"), _TabArea[(int)_shardState].GetComponentInChildren<UILabel>().text));

				break;
			case GetShardResult.kJuwelLack:
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring02"));
				break;						
			case GetShardResult.kHeroInvenFull:
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("LabelShopHeroInvenOver"));
				break;
			case GetShardResult.kNoPlayAdv:
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarringNoPlay"));
				break;
			default:
				MessageBoxUI.Instance.PushMessageBox("Unknown Error");
				break;
			}
		}
		else
		{
			NativeDebug.LogError("No Packet Data - Recv_GetShardMonsterNormal");
		}
	}

	public void Send_GetShardMonsterBoss()
	{			
		// Boss request; only the packet type and PacketType differ from the normal one.
		_getShardType = GetShardType.SHARD;
		
		ConnectUI.Instance.Show();
		
		CPacket msg = new CPacket();


		C2S_GetShardMonsterBoss packet = new C2S_GetShardMonsterBoss();
		packet.areaIndex = (int)_shardState;
		packet.useType = (int)_getShardType;
		msg.AddBsonPacket(packet, PacketType.Shard_Get_Boss);
			
		ClientSocket.Instance.SendPacketWaitRequest(msg);
	}

	public void Send_GetJewelryMonsterBoss()
	{
		_getShardType = GetShardType.JEWEL;
		
		ConnectUI.Instance.Show();
		
		CPacket msg = new CPacket();

		
		C2S_GetShardMonsterBoss packet = new C2S_GetShardMonsterBoss();
		packet.areaIndex = (int)_shardState;
		packet.useType = (int)_getShardType;
		msg.AddBsonPacket(packet, PacketType.Shard_Get_Boss);
		ClientSocket.Instance.SendPacketWaitRequest(msg);
	}

	// The shards the player holds for the shown area; a demon area's are kept under its normal area, as the panel shows them.
	int MyShardCount()
	{
		// Tries the exact index first, then the index minus tab_count: with eight tabs, state 10
		// checks 10 and then 2, while normal state 3 checks 3 and then -5, and no match returns 0.
		AreaBossShard myShard = System.Array.Find(UserInfo.Instance.UserInfoData.areaBossShard, rsh => rsh.areaIndex == (int)_shardState)
			?? System.Array.Find(UserInfo.Instance.UserInfoData.areaBossShard, rsh => rsh.areaIndex == (int)_shardState - tab_count);
		return myShard != null ? myShard.shardCount : 0;
	}

	public void Recv_GetShardMonsterBoss(CPacket packet)
	{

		if (packet != null)
		{
			ConnectUI.Instance.Hide();
			
			getShardMonsterBoss = packet.GetBsonPacket<S2C_GetShardMonsterBoss>();
			switch ((GetShardResult)getShardMonsterBoss.result)
			{
			case GetShardResult.kFail:
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring03"));
				break;				
			case GetShardResult.kSuccess:
				// Boss success always grants a hero; there is no item branch here.
				GetShardMonster(getShardMonsterBoss.heroId);
				break;
			case GetShardResult.kShardLack:
				//몬스터의 필요 샤드 갯수 - 내 샤드 갯수 = 부족한 샤드 갯수				
				int myShardCount = MyShardCount();

				// Same shortfall as the normal handler but against the boss cost.
				int reqShardCount = shardData.BossShardCount - myShardCount;
				MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardUIkShardLack"), reqShardCount) );
				break;
			case GetShardResult.kGetShardFull:
				if (isDemon)
					MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardWarring04"), _TabArea[(int)_shardState -tab_count].GetComponentInChildren<UILabel>().text));
				else
					MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("ShardWarring04"), _TabArea[(int)_shardState].GetComponentInChildren<UILabel>().text));
				break;
			case GetShardResult.kJuwelLack:
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarring02"));
				break;						
			case GetShardResult.kHeroInvenFull:
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("LabelShopHeroInvenOver"));
				break;
			case GetShardResult.kNoPlayAdv:
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("ShardWarringNoPlay"));
				break;
			default:
				MessageBoxUI.Instance.PushMessageBox("Unknown Error");
				break;
			}
		}
		else
		{
			NativeDebug.LogError("No Packet Data - getShardMonsterBoss");
		}
	}

	public void OnPressBossMonsterImage()
	{				
		// Boss info opens only in the town_main or HeroBG scenes; the row is read by _shardState.
		HeroTableData data = HeroTable.GetProperty(Table<ShardTableData>.DataList[(int)_shardState].BossID);
		
		if ((Application.loadedLevelName == "town_main") || (Application.loadedLevelName == "HeroBG"))						
		{
			if (data != null)
			{
				SomeoneInfo someoneInfo = new SomeoneInfo();
				someoneInfo.hero_table_id = Table<ShardTableData>.DataList[(int)_shardState].BossID;				

				CommonInfoUI.Instance.Show(CommonInfoUI.StageTypeEnum.kCharInfo, CommonInfoUI.CharTypeEnum.kHero, data, null, false, someoneInfo);

			}
			else
			{
				Debug.Log ("Not found data");
			}
		}
	}
	
	/// <summary>
	/// Press shows the tooltip and release hides it, so it is visible only while the image is held.
	/// </summary>
	public void OnPressNormalMonsterImage()
	{
		if (_normalMonsterToolTip != null)
		{
			if (_normalMonsterToolTip.gameObject.activeSelf == false)
				_normalMonsterToolTip.gameObject.SetActive(true);
		}
	}
	
	public void OnReleaseNormalMonsterImage()
	{
		if (_normalMonsterToolTip != null)
		{
			if (_normalMonsterToolTip.gameObject.activeSelf == true)
				_normalMonsterToolTip.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Moves into the demon half, e.g. TEMPLE (4) becomes DEMON_TEMPLE (12) with eight tabs; the
	/// isDemon guard keeps repeat clicks from adding the offset twice.
	/// </summary>
	public void OnClickDemon()
	{
		if ( !isDemon )
		{
			_shardState = (ShardState)( (int)_shardState + tab_count );
			isDemon = true;
		}

	}
	/// <summary>
	/// Reverse of OnClickDemon, removing the offset once, guarded the same way.
	/// </summary>
	public void OnClickCommon()
	{
		if ( isDemon )
		{
			_shardState = (ShardState)( (int)_shardState - tab_count );
			isDemon = false;
		}

	}
}
