/*
 * Runs the lobby screen as a singleton. It localizes the static button labels and shows the
 * selected party's three heroes as info slots and as 3D models through LobbyBG. It also shows the
 * nickname and routes button clicks to other screens, hiding itself when it hands off. Awake hides
 * the object at once, so Start waits until something activates it, and UpdateHeroSlot does nothing
 * while the object is inactive.
 */
using UnityEngine;

public class LobbyUI : MonoBehaviour
{
	private const int MaxNewSigns = 1;
	public enum NewSignEnum
	{
		kUnknown = 0,
		kAchievement = 1,
	}

	public static LobbyUI Instance;

	public UILabel[] _staticLabels;
	public Light[] _directionLight;
	public UILabel _nickNameLabel;
	public LobbyHeroSlot[] _heroSlot;
	public bool _isStart;
	public UISprite _newSignAchievement;

	/// <summary>
	/// UpdateHeroUI fills this in rotated display order. UpdateHeroCharacter then overwrites
	/// nonzero entries in party order.
	/// </summary>
	private int[] _heroID = new int[3];

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		else
		{
			// The Hide below still runs for a duplicate, which also hides LobbyBG; Destroy takes
			// effect at the end of the frame.
			Destroy(gameObject);
		}

		Hide();
		_isStart = false;
	}

	// Use this for initialization
	void Start()
	{
		Localization();

		UpdateHeroSlot();
		UpdateNicknameLabel();

		// The daily reward popup shows only if its singleton exists.
		if (DailyRewardUI.Instance != null)
		{
			DailyRewardUI.Instance.Show();
		}
		SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("LobbyBGM").StringNote);
		
	}

	// Update is called once per frame
	void Update()
	{

	}

	void Localization()
	{
		// Each label index i also reads localizationKeys[i], so _staticLabels must hold no more
		// than eight entries.
		string[] localizationKeys = new string[]	
		{
			"Text_Button_Lobby_Achievement",	//업적
			"Text_Button_Lobby_AdvStart",	//모험하기
			"Text_Button_Lobby_Friend",	//친구
			"Text_Button_Lobby_Hero",	//용병
			"Text_Button_Lobby_PictureBook",//도감
			"Text_Button_Lobby_I",	//제단
			"Text_Button_Lobby_TeamBattle",	//팀 배틀
			"Text_Button_Lobby_Town",	//마을
		};

		//UILabel 정보 업데이트.
		for (int i = 0; i < _staticLabels.Length; i++)
		{
			if (_staticLabels[i] != null && localizationKeys[i] != null)
			{
				_staticLabels[i].text = InGameMessageTable.GetPropertyFromLanguage(localizationKeys[i]);
			}
			else
			{
				Debug.Log(string.Format("※ Localization Failed : Index [{0}]", i));
			}
		}
	}

	public void OnGotoAdventureLobby()
	{
		QuestLobbyUI.Instance.Show();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kQuestLobby);
		Hide();
	}

	public void OnGotoAdventureLobbyWithNextAreaPlay()
	{		
		QuestLobbyUI.Instance.NextAdvPlayShow();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kQuestLobby);
		Hide();
	}

	public void OnGotoTownLobby()
	{
		TownInfo.Instance.LoadTownLobby();
	}

	#region OnClick

	public void OnStartPvPTeamClick()
	{
		//LobbyUI는 비활성화를 함.
		//어쨌든 PVP관련해서는 PvpModeUI 애 관련된 Show를 무조건 호출해야 함.
        Instance.Hide();
        PvpModeUI.Instance.Show();
	}

	public void OnStartGameOption()
	{
		GameOptionsUI.Instance.gameObject.SetActive(true);
	}

	public void OnFriendButtonClick()
	{
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kFriendUI);
		Instance.Hide();
		FriendUI.Instance.Show();
	}

	public void OnAchievementButtonClick()
	{
		MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("StaticLabel_InPreparation"));
	}

	public void OnClickHeroManagement()
	{
		if (HeroUIManager.Instance != null)
		{
			HeroUIManager.Instance.Show();
		}
	}
	#endregion
	
	public void UpdateHeroSlot()
	{
		if (!gameObject.activeSelf)
		{
			return;
		}

		if (HeroInven.Instance.HeroInvenData.party == null)
		{
			// With no party data, all three info slots are hidden and the LobbyBG models are left
			// as they are.
			for (int j = 0; j < 3; j++)
			{
				_heroSlot[j].Hide();
			}
			return;
		}

		UpdateHeroUI();
		UpdateHeroCharacter();
	}

	public void UpdateHeroUI()
	{
		//Hero Info
		if (LobbyBG.Instance)
		{
			int partyNum = HeroInven.Instance.HeroInvenData.selectPartyNumber;
			int heroID = 0;
			int idx = LobbyBG.Instance.CenterHeroIdx;

			for (int i = 0; i < 3; i++)
			{
				// Slot 0 shows the hero at CenterHeroIdx; with center 2, slots 0, 1 and 2 show
				// party positions 2, 0 and 1. Only one wrap is applied, so CenterHeroIdx must be 0
				// to 2.
				idx = LobbyBG.Instance.CenterHeroIdx + i;
				if (idx >= 3)
				{
					idx -= 3;
				}

				heroID = HeroInven.Instance.HeroInvenData.party[partyNum][idx];

				if (heroID == 0)
				{
					_heroID[i] = 0;
					_heroSlot[i].Hide();
				}
				else
				{
					_heroID[i] = heroID;
					HeroInfo heroInfo = HeroInven.Instance.GetHeroInfo(_heroID[i]);
					// idx passed here is the party position, not the slot index.
					_heroSlot[i].SetHeroSlot(heroInfo.hero_table_id, heroInfo.level, idx);
				}
			}
		}
	}

	public void UpdateHeroCharacter()
	{
		//Character Model
		if (LobbyBG.Instance)
		{
			int partyNum = HeroInven.Instance.HeroInvenData.selectPartyNumber;
			int heroID = 0;

			for (int i = 0; i < 3; i++)
			{
				// Models are placed by party position without the rotation used for the info
				// slots.
				heroID = HeroInven.Instance.HeroInvenData.party[partyNum][i];

				if (heroID == 0)
				{
					LobbyBG.Instance.DeleteCharacter(i);
				}
				else
				{
					_heroID[i] = heroID;
					HeroInfo heroInfo = HeroInven.Instance.GetHeroInfo(_heroID[i]);
					LobbyBG.Instance.LoadHeroCharacter(heroInfo.tableData.DataCode, i);
				}
			}
		}
	}

	public void Show()
	{
	}

	public void Hide()
	{
		// Hiding the lobby also hides the background models.
		if (LobbyBG.Instance)
		{
			LobbyBG.Instance.Hide();
		}
		gameObject.SetActive(false);
	}

	public void UpdateNicknameLabel()
	{
		_nickNameLabel.text = UserInfo.Instance.UserInfoData.nickname;
	}

	public void HideHeroSlot()
	{
		for (int i = 0; i < 3; i++)
		{
			_heroSlot[i].Hide();
		}
	}

	#region NewSigns

	void Recv_S2C_Lobby_NewSign(CPacket packet)
	{
		if (packet == null)
		{
			Debug.Log("Empty Receive Packet");
			return;
		}

		packet.GetBsonPacket<S2C_Lobby_NewSign>();
	}

	void NewSignAchievement(bool state)
	{
		_newSignAchievement.gameObject.SetActive(state);
	}
	#endregion
}
