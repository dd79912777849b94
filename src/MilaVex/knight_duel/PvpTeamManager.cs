using UnityEngine;

/// <summary>
/// The team PvP battles.
/// </summary>
public class PvpTeamManager : MonoBehaviour
{
	public static PvpTeamManager Instance;

	public S2C_KnightDuel_Info KnightDuel_Info = new S2C_KnightDuel_Info();

	/// <summary>The kakao id of the player fought in the last team battle (empty: none).</summary>
	public string _enemy_uid = string.Empty;
	/// <summary>How the last team battle ended (PvpTeamIsWin; 0: won).</summary>
	public int _isWin;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Send_C2S_PvpInfo()
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_PvpTeamInfo(), PacketType.Pvp_Team_Info);
		ClientSocket.Instance.SendPacket(packet);
	}

	public void Send_C2S_KnightDuel_Info(bool bWait)
	{
		PacketManager.Instance.AddPacket(PacketType.knight_info, new EventHandler(Recv_S2C_KnightDuel_Info));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_KnightDuel_Info(), PacketType.knight_info);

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

	// The team battles' scene is up: the battle begins.
	public void PvpTeamStart()
	{
		BattleManager.Instance.StartBattle(BattleTypeEnum.kPvpTeam);
	}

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
		sendData.enemy_uid = enemyUID.ToString();

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Pvp_Team_Battle_Start);
		ClientSocket.Instance.SendPacket(packet);
	}
}
