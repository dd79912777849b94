using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The PvP arena: its info in the lobby; the match, Join on the game server, then on the arena server at
/// the address Join answers: Ready, the room's other player and the start; the battle in the arena scene
/// with both sides' heroes, its time, buffs and skills; and leaving it, by Out or at the end time.
/// </summary>
public class PvpArenaManager : MonoBehaviour
{
	public const string kPvpArenaScene = "Scuffle";

	public static PvpArenaManager Instance;

	public S2C_PAInfo _pvpArenaInfo = new S2C_PAInfo();
	public S2C_PAJoin _pvpArenaJoin;
	public S2C_Pvp_Arena_Battle_Ready _pvpArenaReady = new S2C_Pvp_Arena_Battle_Ready();
	public S2C_PAOtherUserInfoHeroInfo otherUserHeroInfo;
	public S2C_PAUserDead deadPacket;
	public Dictionary<int, PAUserHeroInfo> _pvpArenaUserInfo = new Dictionary<int, PAUserHeroInfo>();

	public PvpCheckInfoState PvpCheckRoomState = PvpCheckInfoState.Ready;

	/// <summary>The other side is a robot, played by the same AI as the player's heroes.</summary>
	public bool IsRobotMode;
	public bool _isPvpArenaStart;

	/// <summary>Every hero of the player's is dead.</summary>
	public bool _isDead;

	/// <summary>The seconds left to accept a challenge.</summary>
	public int GetAcceptPlayerLeftTime;

	float _endTime;
	/// <summary>
	/// Starts at -1, so the first update always pushes the time to the UI.
	/// </summary>
	int _shownTime = -1;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Update()
	{
		// Nothing runs until both the arena and the battle have started; the Start answer sets
		// _bBattleStart.
		if (!_isPvpArenaStart || !PlayerManager.Instance._bBattleStart)
			return;

		// Rounded up and held at 0. Example: 4.2 s left shows 5, and any time past the end shows
		// 0.
		int leftTime = Mathf.Max(0, Mathf.CeilToInt(_endTime - Time.time));
		if (leftTime != _shownTime)
		{
			_shownTime = leftTime;
			PvpArenaBattleUI.Instance.UpdatePlayTime(leftTime);
		}
		// TrueForAll is true on an empty list, so a party with no heroes counts as dead. _isDead
		// keeps the coroutine from starting again each frame.
		if (!_isDead && PlayerManager.Instance.Hero.TrueForAll(hero => hero.IsDead))
		{
			_isDead = true;
			// Started by name, because StopCoroutine with a string stops only coroutines started
			// that way.
			StartCoroutine("PlayerDead");
		}
		if (leftTime == 0)
		{
			// Clearing the flag stops every later update, so GoBack runs once.
			_isPvpArenaStart = false;
			PvpArenaBattleUI.Instance.GoBack();
		}
	}

	// The respawn screen comes up a while after the player's last hero dies.
	IEnumerator PlayerDead()
	{
		yield return new WaitForSeconds(GlobalTable.GetNote("PvpArenaRevivalTime"));
		PvpArenaResponUI.Instance.gameObject.SetActive(true);
	}

	public void StopPlayerDeadCoroutine()
	{
		StopCoroutine("PlayerDead");
	}

	public void ShowPvpArenaUI()
	{
		Send_C2S_Pvp_Arena_Info();
		PvpArenaUI.Instance.Show();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpArena);
	}

	// A request to the game server, waited for; its answer goes to recv.
	void SendWaitRequest<T>(T sendData, PacketType type, EventHandler recv)
	{
		// The handler is registered before the packet goes out.
		PacketManager.Instance.AddPacket(type, recv);

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, type);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	// A packet to the arena server; an answer, if it has one, goes to recv.
	void SendToArena<T>(T sendData, PacketType type, EventHandler recv)
	{
		// Packets that expect no answer pass null and register nothing.
		if (recv != null)
			PacketManager.Instance.AddPacket(type, recv);

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, type);
		ArenaSocket.Instance.SendPacket(packet);
	}

	public void Send_C2S_Pvp_Arena_Info()
	{
		PacketManager.Instance.AddPacket(PacketType.Pvp_Arena_Info, new EventHandler(Recv_S2C_Pvp_Arena_Info));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_PAInfo(), PacketType.Pvp_Arena_Info);
		ClientSocket.Instance.SendPacket(packet);
	}

	void Recv_S2C_Pvp_Arena_Info(CPacket packet)
	{
		_pvpArenaInfo = packet.GetBsonPacket<S2C_PAInfo>();
	}

	/// <summary>Asks the game server for a place in the arena, with the chosen potions.</summary>
	public void Send_C2S_Pvp_Arena_Battle_Join()
	{
		C2S_PAJoin sendData = new C2S_PAJoin();
		sendData.portion_uids = HeroUIStatePvpArena.Instance.GetSelectPortion();
		SendWaitRequest(sendData, PacketType.Pvp_Arena_Battle_Join, new EventHandler(Recv_S2C_Pvp_Arena_Battle_Join));
	}

	// A place is given with the arena server's address: the setup can enter the room.
	void Recv_S2C_Pvp_Arena_Battle_Join(CPacket packet)
	{
		_pvpArenaJoin = packet.GetBsonPacket<S2C_PAJoin>();

		// The message key is "PvpArenaJoinFail_" followed by the name of the PAJoinResult value.
		if (_pvpArenaJoin.PAJoinResult != (int)PAJoinResult.kSuccess)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("PvpArenaJoinFail_" + (PAJoinResult)_pvpArenaJoin.PAJoinResult));
			return;
		}
		// If the connect fails, the state and the robot flag stay as they were.
		if (!ArenaSocket.Instance.Connect(_pvpArenaJoin.pvp_server, _pvpArenaJoin.pvp_port))
		{
			MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("NetworkError"));
			return;
		}

		// Cleared here; the other player's answer sets it again.
		IsRobotMode = false;
		PvpCheckRoomState = PvpCheckInfoState.EnterRoom;
		HeroUIStatePvpArena.Instance.ChangePvpArenaState();
	}

	/// <summary>Uses the chosen potions for a battle with a friend who has connected.</summary>
	public void Send_C2S_Pvp_Arena_Battle_Use()
	{
		C2S_Pvp_Arena_Battle_Use sendData = new C2S_Pvp_Arena_Battle_Use();
		sendData.portion_uids = HeroUIStatePvpArena.Instance.GetSelectPortion();
		SendWaitRequest(sendData, PacketType.Pvp_Arena_Battle_Use, new EventHandler(Recv_S2C_Pvp_Arena_Battle_Use));
	}

	void Recv_S2C_Pvp_Arena_Battle_Use(CPacket packet)
	{
		// A nonzero result changes nothing.
		if (packet.GetBsonPacket<S2C_Pvp_Arena_Battle_Use>().result != 0)
			return;

		PvpCheckRoomState = PvpCheckInfoState.EnterRoom;
		HeroUIStatePvpArena.Instance.ChangePvpArenaState();
	}

	/// <summary>Tells the arena server the player is ready to fight.</summary>
	public void Send_C2S_Pvp_Arena_Battle_Ready()
	{
		C2S_Pvp_Arena_Battle_Ready sendData = new C2S_Pvp_Arena_Battle_Ready();
		sendData.uid = UserInfo.Instance.UserInfoData.kakaoid;
		sendData.pvp_grade = _pvpArenaJoin.pvp_grade;
		sendData.isAuto = BattleManager.Instance._isAuto;

		SendToArena(sendData, PacketType.Pvp_Arena_Battle_Ready, new EventHandler(Recv_S2C_Pvp_Arena_Battle_Ready));
	}

	void Recv_S2C_Pvp_Arena_Battle_Ready(CPacket packet)
	{
		_pvpArenaReady = packet.GetBsonPacket<S2C_Pvp_Arena_Battle_Ready>();
		// Only a result of 0 loads the scene.
		if (_pvpArenaReady.result == 0)
			LoadPvpArenaScene();
	}

	/// <summary>The other side is a robot already: the battle starts without waiting for the room.</summary>
	public void StartRobotState()
	{
		// A fresh answer with only is_start set replaces any earlier Ready answer.
		_pvpArenaReady = new S2C_Pvp_Arena_Battle_Ready();
		_pvpArenaReady.is_start = true;
		LoadPvpArenaScene();
	}

	// The arena scene loads; then LoadingUI (kPvpArena) completes it.
	void LoadPvpArenaScene()
	{
		HeroUIStatePvpArena.Instance.HideAfterPacket();
		LoadingUI.Instance.LoadScene(kPvpArenaScene, LoadingUI.LoadingUIState.kPvpArena);
	}

	/// <summary>
	/// The arena scene is up: the battle begins, the player's party is made at the start zone the Ready
	/// answer gave, and the battle's screen shows; the room's other player is asked for.
	/// </summary>
	public void PvpArenaSceneLoadComplete()
	{
		// The other player's entries from an earlier match are cleared before this one's arrive.
		BattleManager.Instance.StartBattle(BattleTypeEnum.kPvpArena);
		_isPvpArenaStart = true;
		_isDead = false;
		PvpCheckRoomState = PvpCheckInfoState.Ready;
		_pvpArenaUserInfo.Clear();

		// start_zone_index from the Ready answer must be an index into StartPosition.
		PlayerManager.Instance.CreatePartyHero(PvpArenaPositionInfo.Instance.StartPosition[_pvpArenaReady.start_zone_index].transform.localPosition);
		foreach (HeroCharacter hero in PlayerManager.Instance.Hero)
		{
			hero._pvpMode = true;
			hero._pvpUID = _pvpArenaReady.user_uid;
		}
		PvpArenaBattleUI.Instance.Show();
		PvpArenaBattleUI.Instance.SetHeroSlotActive(PlayerManager.Instance.Hero.Count);
		for (int i = 0; i < PlayerManager.Instance.Hero.Count; i++)
			PvpArenaBattleUI.Instance.SetPartyHeroSlot(PlayerManager.Instance.Hero[i], i);

		// Registered ahead of time, because the arena sends buffs without being asked.
		PacketManager.Instance.AddPacket(PacketType.Pvp_Arena_Battle_CreateBuff, new EventHandler(Recv_S2C_Pvp_Arena_Battle_CreateBuff));
		C2S_PAAllUserHeroInfo sendData = new C2S_PAAllUserHeroInfo();
		// The chain runs: Ready, scene loaded, the other player, then Start.
		SendToArena(sendData, PacketType.Pvp_Arena_Battle_User_Other, new EventHandler(Recv_S2C_Pvp_Arena_Battle_User_Other));
	}

	// The other player: its heroes are made at its start zone, played by the AI when it is a robot.
	void Recv_S2C_Pvp_Arena_Battle_User_Other(CPacket packet)
	{
		otherUserHeroInfo = packet.GetBsonPacket<S2C_PAOtherUserInfoHeroInfo>();
		// This must be set before the heroes are made, because CreateOtherUserHero reads it for
		// _bAuto.
		IsRobotMode = otherUserHeroInfo.isBot;

		PAUserHeroInfo userInfo = otherUserHeroInfo.user_info;
		Vector3 position = PvpArenaPositionInfo.Instance.StartPosition[userInfo.start_zone_index].transform.localPosition;
		userInfo.heroCharacter = new HeroCharacter[userInfo.hero.Length];
		for (int i = 0; i < userInfo.hero.Length; i++)
			userInfo.heroCharacter[i] = CreateOtherUserHero(userInfo, userInfo.hero[i], position);
		// Keyed by the other player's uid; a repeated answer replaces the entry.
		_pvpArenaUserInfo[userInfo.user_uid] = userInfo;

		PvpArenaBattleUI.Instance.ShowJoinOtherUserId();
		PvpArenaBattleUI.Instance.UpdateBattleSlotUI();

		SendToArena(new C2S_PAStart(), PacketType.Pvp_Arena_Battle_Start, new EventHandler(Recv_S2C_Pvp_Arena_Battle_Start));
	}

	HeroCharacter CreateOtherUserHero(PAUserHeroInfo userInfo, SomeoneInfo someone, Vector3 position)
	{
		HeroTableData heroData = HeroTable.GetProperty(someone.hero_table_id);
		// fetterRate must hold at least three rates, in the order attack, defence, hp.
		int[] fetterRate = HeroInven.Instance.GetOtherHeroFetterRate(heroData, userInfo.hero);

		HeroCharacter hero = PlayerManager.CreateHeroObject(heroData, position);
		hero._isEnemy = true;
		hero._pvpMode = true;
		hero._pvpUID = userInfo.user_uid;
		hero._bAuto = IsRobotMode;
		hero.attackPoint = userInfo.attackPoint;
		hero.defencePoint = userInfo.defencePoint;
		hero.hpPoint = userInfo.hp;
		hero.GuildAttackLevel = userInfo.GuildAttackLevel;
		hero.GuildDefenceLevel = userInfo.GuildDefenceLevel;
		hero.GuildHpLevel = userInfo.GuildHpLevel;
		hero.FetterAtkRate = fetterRate[0];
		hero.FetterDefRate = fetterRate[1];
		hero.FetterHpRate = fetterRate[2];
		// With no attribute info, the item id passed is 0.
		hero.SetHeroData(heroData, someone.level, someone.enchant, someone.weaponInfo, someone.armorInfo, someone.accessoryInfo,
			someone.attributeInfo != null ? someone.attributeInfo.item_table_id : 0, someone.skill_list, someone.attributeInfo, someone.SpecializeData);
		return hero;
	}

	// The fight begins, for the time the arena gives, with the buff it puts on the field (0: none).
	void Recv_S2C_Pvp_Arena_Battle_Start(CPacket packet)
	{
		S2C_PAStart recvPacket = packet.GetBsonPacket<S2C_PAStart>();
		if (recvPacket.result != (int)PAStartResult.kSuccess)
			return;

		// The arena gives seconds left, and they are turned into a Time.time deadline. Example:
		// Time.time 100 and 180 s left end the battle at 280.
		_endTime = Time.time + recvPacket.end_time_seconds;
		if (recvPacket.buffId != 0)
			PvpArenaBattleUI.Instance.SetCreateBuff(recvPacket.buffId);
		// From here Update runs the clock and checks for the player's death.
		PlayerManager.Instance._bBattleStart = true;
	}

	// The arena server puts a buff on the field, for the first hero that reaches it.
	void Recv_S2C_Pvp_Arena_Battle_CreateBuff(CPacket packet)
	{
		PvpArenaBattleUI.Instance.SetCreateBuff(packet.GetBsonPacket<S2C_PvpArenaCreateBuff>().buffId);
	}

	/// <summary>Asks the arena server for the time left, after the game was paused.</summary>
	public void Send_C2S_Pvp_Arena_Battle_EndTime()
	{
		SendToArena(new C2S_Pvp_Arena_Battle_EndTime(), PacketType.Pvp_Arena_Battle_EndTime, new EventHandler(Recv_S2C_Pvp_Arena_Battle_EndTime));
	}

	void Recv_S2C_Pvp_Arena_Battle_EndTime(CPacket packet)
	{
		S2C_Pvp_Arena_Battle_EndTime recvPacket = packet.GetBsonPacket<S2C_Pvp_Arena_Battle_EndTime>();
		_endTime = Time.time + recvPacket.end_time_seconds;
		_pvpArenaReady.is_start = recvPacket.is_start;
	}

	/// <summary>The player leaves the arena.</summary>
	public void Send_C2S_Pvp_Arena_Battle_Out()
	{
		// Cleared before sending, so Update stops at once; no answer is expected.
		_isPvpArenaStart = false;

		C2S_PAOut sendData = new C2S_PAOut();
		sendData.user_uid = _pvpArenaReady.user_uid;
		SendToArena(sendData, PacketType.Pvp_Arena_Battle_Out, null);
	}

	/// <summary>Tells the arena server which skill the hero used.</summary>
	public void Send_C2S_Pvp_Arena_Battle_UseSkill(short skillNumber, int heroUID)
	{
		Character hero = CharacterManager.Instance.GetPvpCharacter(_pvpArenaReady.user_uid);

		C2S_PAUseSkill sendData = new C2S_PAUseSkill();
		sendData.attacker_uid = _pvpArenaReady.user_uid;
		sendData.attacker_herouid = heroUID;
		sendData.skill_number = skillNumber;
		// With no target, target_uid is left unset.
		if (hero != null && hero._target != null)
			sendData.target_uid = hero._target._pvpUID;
		SendToArena(sendData, PacketType.Pvp_Arena_Battle_UseSkill, null);
	}

	/// <summary>Takes the arena's buff for the hero that reached it.</summary>
	public void Send_C2S_Pvp_Arena_Battle_GetBuff(int userUID, int heroUID)
	{
		C2S_PvpArenaGetBuff sendData = new C2S_PvpArenaGetBuff();
		sendData.user_uid = userUID;
		sendData.user_herouid = heroUID;
		SendToArena(sendData, PacketType.Pvp_Arena_Battle_GetBuff, new EventHandler(Recv_S2C_Pvp_Arena_Battle_GetBuff));
	}

	// The buff goes to the player's played character, or the other player's, and off the field.
	void Recv_S2C_Pvp_Arena_Battle_GetBuff(CPacket packet)
	{
		S2C_PvpArenaGetBuff recvPacket = packet.GetBsonPacket<S2C_PvpArenaGetBuff>();
		Character character = CharacterManager.Instance.GetPvpCharacter(recvPacket.user_uid);
		SkillTableData buffSkill = SkillTable.GetProperty(recvPacket.buffId);
		// The buff is added only when both the character and the skill are found. The field buff
		// and the icons are updated either way.
		if (character != null && buffSkill != null)
			character.gameObject.AddComponent<Buff>().SetBuff(character, buffSkill);

		PvpArenaBattleUI.Instance.RemoveBuffObject();
		PvpArenaBattleUI.Instance.SetListBuffIcon(recvPacket);
	}

	/// <summary>The player stops waiting for the room: the setup is ready to join again.</summary>
	public void CancelAutoWait()
	{
		// Closing the arena socket ends the wait, and the setup goes back to Ready.
		ArenaSocket.Instance.CloseSocket();
		PvpCheckRoomState = PvpCheckInfoState.Ready;
		HeroUIStatePvpArena.Instance.ChangePvpArenaState();
	}

	/// <summary>The time to accept a challenge ran out.</summary>
	public void CancelChallengeSomeone()
	{
		PvpCheckRoomState = PvpCheckInfoState.Ready;
		HeroUIStatePvpArena.Instance.ChangePvpArenaState();
	}
}
