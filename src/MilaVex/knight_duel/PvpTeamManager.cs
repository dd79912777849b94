using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The team PvP battles: the start, answered with the enemy's team; the battle in the team battle's
/// scene, the party against the enemy's heroes, both on their own; its end, and back to the lobby.
/// </summary>
public class PvpTeamManager : MonoBehaviour
{
	public static PvpTeamManager Instance;

	public S2C_KnightDuel_Info KnightDuel_Info = new S2C_KnightDuel_Info();

	/// <summary>The kakao id of the player fought in the last team battle (empty: none).</summary>
	public string _enemy_uid = string.Empty;
	/// <summary>How the last team battle ended (PvpTeamIsWin; 0: won).</summary>
	public int _isWin;

	// The enemy's heroes stand this far from the party as the battle begins.
	static readonly Vector3 kEnemyStartPosition = new Vector3(0f, 0f, 10f);

	S2C_PvpTeamStart _pvpTeamStart;
	readonly List<HeroCharacter> _enemyHeroes = new List<HeroCharacter>();
	bool _isPvpTeamStart;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	// The battle ends when a side is dead.
	void Update()
	{
		if (!_isPvpTeamStart)
			return;

		// When both sides die in the same frame, partyDead decides and the battle counts as lost.
		// TrueForAll is true on an empty list, so no enemy heroes means an immediate win.
		bool partyDead = PlayerManager.Instance.Hero.TrueForAll(hero => hero.IsDead);
		if (!partyDead && !_enemyHeroes.TrueForAll(hero => hero.IsDead))
			return;

		// Cleared first so later frames do not end the battle again and send a second end packet.
		_isPvpTeamStart = false;
		_isWin = (int)(partyDead ? PvpTeamIsWin.kLose : PvpTeamIsWin.kWin);
		BattleManager.Instance.EndBattle();
		Send_C2S_PvpTeamEnd();
	}

	public void Send_C2S_PvpInfo()
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_PvpTeamInfo(), PacketType.Pvp_Team_Info);
		ClientSocket.Instance.SendPacket(packet);
	}

	public void Send_C2S_KnightDuel_Info(bool bWait)
	{
		// The handler is registered before the send so that the answer has a receiver.
		PacketManager.Instance.AddPacket(PacketType.knight_info, new EventHandler(Recv_S2C_KnightDuel_Info));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_KnightDuel_Info(), PacketType.knight_info);

		// Only a waited send shows ConnectUI and is subject to ClientSocket's timeout.
		if (bWait)
		{
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
		else
		{
			ClientSocket.Instance.SendPacket(packet);
		}
	}

	// The knight duel's panel, while it is up, shows the state that came.
	void Recv_S2C_KnightDuel_Info(CPacket packet)
	{
		KnightDuel_Info = packet.GetBsonPacket<S2C_KnightDuel_Info>();

		if (KnightDuelsInfoUI.Instance != null && KnightDuelsInfoUI.Instance.gameObject.activeInHierarchy)
		{
			KnightDuelsInfoUI.Instance.SetUp();
		}
	}

	/// <summary>
	/// Shows the knight duel's screen on its panel, with the duel's state asked for again.
	/// </summary>
	public void ShowKnightDuelUI()
	{
		KnightDuelUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpTeamLobby);
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kKnightDuelUI);
		KnightDuelsInfoUI.Instance.Show();
		Send_C2S_KnightDuel_Info(true);
	}

	/// <summary>The team battle's lobby.</summary>
	public void ShowPvpTeamUI()
	{
		PvpTeamUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpTeamLobby);
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpTeam);
	}

	/// <summary>The resource battle's lobby, after the resources are asked for.</summary>
	public void Send_C2S_PvpTeamResourcesQuery()
	{
		Send_C2S_PvpInfo();
		PvpTeamUI.Instance.ChangeState(PvpTeamUI.PvpTeamUIState.kPvpResLobby);
	}

	// The team battles' scene is up: the battle begins, the party against the enemy's heroes.
	public void PvpTeamStart()
	{
		BattleManager.Instance.StartBattle(BattleTypeEnum.kPvpTeam);

		PlayerManager.Instance.CreatePartyHero(Vector3.zero);
		// Heroes from an earlier battle must go, or the end check in Update would count them.
		_enemyHeroes.Clear();
		// _pvpTeamStart holds the last successful start answer, so this runs only after
		// Recv_S2C_PvpTeamStart has accepted a match.
		foreach (pvpteamhero enemy in _pvpTeamStart.enemy_hero)
			_enemyHeroes.Add(CreateEnemyHero(enemy));
		PlayerManager.Instance._bBattleStart = true;
		// Set last, so Update checks for an end only once both sides exist.
		_isPvpTeamStart = true;
	}

	HeroCharacter CreateEnemyHero(pvpteamhero enemy)
	{
		HeroTableData heroData = HeroTable.GetProperty(enemy.hero_table_id);

		// Every enemy hero spawns at the same point.
		HeroCharacter hero = PlayerManager.CreateHeroObject(heroData, kEnemyStartPosition);
		hero._isEnemy = true;
		hero._bAuto = true;
		hero.hpPoint = enemy.hero_hpPoint;
		hero.FetterAtkRate = enemy.FetterAtkRate;
		hero.FetterDefRate = enemy.FetterDefRate;
		hero.FetterHpRate = enemy.FetterHpRate;
		hero.SetHeroData(heroData, enemy.hero_level, enemy.hero_enchant, enemy.weapon_info, enemy.armor_info, enemy.accessory_info,
			enemy.attribute_info != null ? enemy.attribute_info.item_table_id : 0, enemy.skill_list, enemy.attribute_info, enemy.SpecializeData);
		return hero;
	}

	/// <summary>
	/// The resource, knight and guild war starts all run the same team battle.
	/// </summary>
	public void PvpResStart()
	{
		PvpTeamStart();
	}

	public void KnightStart()
	{
		PvpTeamStart();
	}

	public void GuildWarStart()
	{
		PvpTeamStart();
	}

	/// <summary>Starts a team battle against the enemy (0: the server picks one), with the chosen potions.</summary>
	public void Send_C2S_PvpTeamStart(string userUID, int enemyUID)
	{
		C2S_PvpTeamStart sendData = new C2S_PvpTeamStart();
		sendData.user_uid = userUID;
		sendData.portion_uids = HeroUIStatePvpTeam.Instance.GetSelectPortion();
		// An enemyUID of 0 goes out as the string "0".
		sendData.enemy_uid = enemyUID.ToString();

		PacketManager.Instance.AddPacket(PacketType.Pvp_Team_Battle_Start, new EventHandler(Recv_S2C_PvpTeamStart));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Pvp_Team_Battle_Start);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	// A match: the team battle loads (LoadingUI, kPvpTeam, starts it); else the refusal shows.
	void Recv_S2C_PvpTeamStart(CPacket packet)
	{
		_pvpTeamStart = packet.GetBsonPacket<S2C_PvpTeamStart>();
		if (_pvpTeamStart.result != (int)PvpTeamStartResult.kSuccess)
		{
			// The message key is the enum member's name, for example "PvpTeamStartFail_" plus that
			// name. A result with no member formats as its number.
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("PvpTeamStartFail_" + (PvpTeamStartResult)_pvpTeamStart.result));
			return;
		}

		// Kept for the end packet, which reports whom the battle was against.
		_enemy_uid = _pvpTeamStart.enemy_uid;
		HeroUIStatePvpTeam.Instance.HideAfterPacket();
		LoadingUI.Instance.LoadScene(LoadingUI.PVP_TEAM_SCENE, LoadingUI.LoadingUIState.kPvpTeam);
	}

	void Send_C2S_PvpTeamEnd()
	{
		C2S_PvpTeamEnd sendData = new C2S_PvpTeamEnd();
		sendData.enemy_uid = _enemy_uid;
		sendData.is_win = _isWin;

		PacketManager.Instance.AddPacket(PacketType.Pvp_Team_Battle_End, new EventHandler(Recv_S2C_PvpTeamEnd));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Pvp_Team_Battle_End);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	// Back to the team battle's lobby; a refused end says why.
	void Recv_S2C_PvpTeamEnd(CPacket packet)
	{
		S2C_PvpTeamEnd recvPacket = packet.GetBsonPacket<S2C_PvpTeamEnd>();
		// A refused end still clears the heroes and returns to the lobby.
		if (recvPacket.result != (int)PvpTeamEnd.kSuccess)
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("PvpTeamEnd_" + (PvpTeamEnd)recvPacket.result));

		PlayerManager.Instance.ClearHero();
		TownInfo.Instance.LoadTownWithPvpTeamLobby();
	}
}
