using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The adventure battle. It lives on from the UI scene: the quest it plays is the one chosen in the
/// quest lobby. Once the quest's scene is up (LoadQuestData) it makes the party and the quest's
/// monsters (the quest's monster table, each on its step as the quest monster table places it),
/// starts the battle on its HUD (a dead monster drops its share of the quest's gold, which the hero
/// picks up), and ends the quest when the last step's monsters are dead (cleared)
/// or the party is (failed), telling the server (Adv_Clear).
/// </summary>
public class QuestManager : BattleModeManager
{
	public static QuestManager Instance;

	public bool IsLoadQusetComplete;
	public bool IsGuildTrialMode;
	public bool _isBossAppearPlaing;

	// How the quest ended: cleared (_bQuestClear), as the server agreed (isSuccess), or failed.
	public bool isSuccess;
	public bool IsQuestFail;

	/// <summary>The step being fought, from 1.</summary>
	public int _currentStep;

	// The loading screen's bar of monsters made.
	public bool startMonsterSlider;
	public float maxMonstersNum;
	public float currentMonstersNum;

	/// <summary>The quest's monsters.</summary>
	public List<GameObject> ObjTemp = new List<GameObject>();
	readonly List<Character> _monsters = new List<Character>();
	readonly List<QuestMonsterTableData> _monsterPlaces = new List<QuestMonsterTableData>();
	// The dead monsters whose gold has dropped, and the coins dropped.
	readonly HashSet<Character> _dropped = new HashSet<Character>();
	readonly HashSet<InstantCoin> _coins = new HashSet<InstantCoin>();

	QuestState _state = QuestState.kIdle;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Whether the bag has room for count more items (of the item type given).</summary>
	public bool EnoughItemCntInBag(int itemType, int count)
	{
		// Equal to the limit counts as room here, unlike HeroUIEquipList.IsEnoughSpace.
		return ItemInven.Instance.ItemBoxCount + count <= UserInfo.Instance.UserInfoData.accountInfo.ItemInvenCount;
	}

	/// <summary>The quest played: the one chosen in the quest lobby.</summary>
	public int CurQuestID
	{
		// Kept in the lobby, so the lobby must exist before the quest is read.
		get { return QuestLobbyUI.Instance.LastPlayIndex; }
		set { QuestLobbyUI.Instance.LastPlayIndex = value; }
	}

	public int _currentQuestIdx
	{
		get { return CurQuestID; }
	}

	public QuestTableData _curQuestTableData
	{
		get { return Table<QuestTableData>.GetProperty(CurQuestID); }
	}

	/// <summary>Common, elite or attribute, as the quest table's Type says.</summary>
	public QuestType questType
	{
		// Type is cast straight to the enum, so the table's codes must match QuestType.
		get { return (QuestType)_curQuestTableData.Type; }
	}

	/// <summary>
	/// The quest's scene is up: the party and the monsters are made and the fight begins, on the HUD.
	/// </summary>
	public void LoadQuestData()
	{
		// Loading comes first, so Update does nothing while the monsters are made.
		_state = QuestState.kWaitLoading;
		isSuccess = false;
		IsQuestFail = false;
		CreateMonsters();
		// Update then moves the step to the lowest one with a live monster.
		_currentStep = 1;
		StartOnHud(BattleTypeEnum.kAdvQuest, Vector3.zero);
		// Only from here does Update check for the quest's end.
		_state = QuestState.kPlaying;
		IsLoadQusetComplete = true;
	}

	// The monsters of the quest's monster table, each where the quest monster table puts it, on the
	// quest's steps.
	void CreateMonsters()
	{
		// _monsters and _monsterPlaces must stay index-aligned. _dropped and _coins start empty
		// for each quest.
		ObjTemp.Clear();
		_monsters.Clear();
		_monsterPlaces.Clear();
		_dropped.Clear();
		_coins.Clear();
		// Read per quest, before the places are checked against it.
		MonsterTable.Instance.ReadFile("MonsterTable_" + _curQuestTableData.QuestMonstTableID);

		// Places past the quest's step count, and places whose monster the table lacks, are left
		// out.
		List<QuestMonsterTableData> places = Table<QuestMonsterTableData>.TableList.FindAll(
			place => place.Step <= GetAllStep() && MonsterTable.GetProperty(place.MonsterTableDataCode) != null);
		startMonsterSlider = true;
		maxMonstersNum = places.Count;
		currentMonstersNum = 0;
		foreach (QuestMonsterTableData place in places)
		{
			Character monster = CharacterManager.Instance.CreateMonster(MonsterTable.GetProperty(place.MonsterTableDataCode), place.creationPos, place.creationRotate, place.creationScale);
			ObjTemp.Add(monster.gameObject);
			_monsters.Add(monster);
			_monsterPlaces.Add(place);
			currentMonstersNum++;
		}
	}


	void Update()
	{
		if (_state != QuestState.kPlaying || IsPause)
			return;

		// Each pass makes the lowest step with a live monster the current one. A dead monster
		// drops its coin once, because _dropped.Add is false after the first time.
		int step = _monsters.Count;
		for (int i = 0; i < _monsters.Count; i++)
		{
			if (!_monsters[i].IsDead)
				step = Mathf.Min(step, _monsterPlaces[i].Step);
			else if (_dropped.Add(_monsters[i]))
				DropCoin(i);
		}

		// A wiped party is checked first, so if both sides are dead at once the quest fails.
		if (PlayerManager.Instance.Hero.TrueForAll(hero => hero.IsDead))
			EndQuest(false, IsGuildTrialMode ? PacketType.Guild_Trial_Clear : PacketType.Adv_Clear);
		else if (_monsters.TrueForAll(monster => monster.IsDead))
			EndQuest(true, IsGuildTrialMode ? PacketType.Guild_Trial_Clear : PacketType.Adv_Clear);
		else
			_currentStep = step;
	}

	// The dead monster's share of the quest's gold, a coin where it fell that flies to the played hero.
	void DropCoin(int index)
	{
		int maxGold = _curQuestTableData.MaxGold;
		InstantCoin coin = ObjectPool.Instance.GetCoin(_monsters[index].transform.position);
		coin._animation.Play("drop");
		// Splits MaxGold so the shares add up to it exactly: 100 gold over 3 monsters gives 33, 33
		// and 34.
		coin.SetDropCoin(maxGold * (index + 1) / _monsters.Count - maxGold * index / _monsters.Count);
		_coins.Add(coin);
	}

	// The quest is over: the fight stops, the coins still on their way give their gold at once, and the
	// server hears how it ended and the gold picked up (its answer shows the result).
	void EndQuest(bool clear, PacketType type)
	{
		// Set first, so Update does not end the quest again.
		_state = QuestState.kEnd;
		foreach (InstantCoin coin in _coins)
		{
			// Only coins still switched on pay out here.
			if (coin.gameObject.activeSelf)
				coin.GetGoldImmediate();
		}
		_bQuestClear = clear;
		IsQuestFail = !clear;
		PlayerManager.Instance._bBattleStart = false;
		CharacterManager.Instance.SetAllStop();
		AdvQuestUI.Instance.StopShowTime();

		C2S_AdvClear sendData = new C2S_AdvClear();
		sendData.advIdx = CurQuestID;
		sendData.advClearResult = (int)(clear ? AdvClearResult.kAdvClearSuccess : AdvClearResult.kAdvClearFail);
		// The coins above are paid out before _gold is read here.
		sendData.getGold = _gold;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, type);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	/// <summary>The player gave up the adventure.</summary>
	public void SendAdvQuestFail()
	{
		// Always sends Adv_Clear, whatever IsGuildTrialMode says.
		EndQuest(false, PacketType.Adv_Clear);
	}

	/// <summary>The player gave up the guild trial.</summary>
	public void SendGuildTrialFail()
	{
		EndQuest(false, PacketType.Guild_Trial_Clear);
	}

	/// <summary>The guild trial's setup, to play it again.</summary>
	public void GuildTrialReplay()
	{
		HeroUIManager.Instance.Show(HeroUIConst.ContentType.kGuildTrail);
	}

	public QuestState GetQuestState()
	{
		return _state;
	}

	public bool CheckIsPlaying()
	{
		return _state == QuestState.kPlaying;
	}

	public string GetQuestName()
	{
		return _curQuestTableData.name;
	}

	/// <summary>The quest's steps: the fights it has.</summary>
	public int GetAllStep()
	{
		return _curQuestTableData.FightNumber;
	}

	/// <summary>
	/// How far the played hero still is from the step being fought, as a share of the way from the
	/// step before (from the start for the first).
	/// </summary>
	public float NextStepDistanceRatio()
	{
		Vector3 from = Vector3.zero;
		Vector3 to = from;
		foreach (QuestMonsterTableData place in _monsterPlaces)
		{
			// If a step has several places, the last one listed wins.
			if (place.Step == _currentStep - 1)
				from = place.creationPos;
			else if (place.Step == _currentStep)
				to = place.creationPos;
		}
		float way = Vector3.Distance(from, to);
		Vector3 hero = PlayerManager.Instance.GetPlayCharacter().transform.localPosition;
		// The hero's local position is measured against the table positions. With from at (0,0,0),
		// to at (0,0,10) and the hero at (0,0,4), the result is 6/10 = 0.6. A zero-length way
		// gives 0.
		return way > 0f ? Mathf.Clamp01(Vector3.Distance(hero, to) / way) : 0f;
	}
}
