using UnityEngine;

/// <summary>
/// The player's town: its guardians, and the town battles.
/// </summary>
public class TownInfo : MonoBehaviour
{
	public static TownInfo Instance;

	public GuardianInfo[] _guardianList = new GuardianInfo[0];
	public S2C_Town_Info TownInfoData;
	public S2C_Town_Battle_Info TownBattleInfoData;

	public S2C_InvasionBossInfo _InvasionBossInfo = new S2C_InvasionBossInfo();
	public BaseCallBack InvasionInfoCallBack = new BaseCallBack();

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
		PacketManager.Instance.AddPacket(PacketType.Town_Battle_Rank_All, new EventHandler(Recv_S2C_Town_Battle_RankList));
		PacketManager.Instance.AddPacket(PacketType.Town_Battle_Rank_Group, new EventHandler(Recv_S2C_Town_Battle_GroupRankList));
	}

	public void Send_C2S_Guardian_List(string userID)
	{
		PacketManager.Instance.AddPacket(PacketType.Guardian_List, new EventHandler(Recv_S2C_Guardian_List));

		C2S_Guardian_List sendData = new C2S_Guardian_List();
		sendData.userID = userID;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Guardian_List);
		ClientSocket.Instance.SendPacket(packet);
	}

	void Recv_S2C_Guardian_List(CPacket packet)
	{
		S2C_Guardian_List recvPacket = packet.GetBsonPacket<S2C_Guardian_List>();
		_guardianList = recvPacket.guardian_list ?? new GuardianInfo[0];

		if (LoginMain.Instance != null)
		{
			LoginMain.Instance.OnRecvLoginInfo(LoginMain.LoginRecvInfoType.kGuardianInfo);
		}
	}

	public void Send_C2S_TownInfo(bool bWait)
	{
		PacketManager.Instance.AddPacket(PacketType.Town_Info, new EventHandler(Recv_S2C_TownInfo));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Town_Info(), PacketType.Town_Info);

		if (bWait)
		{
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
		else
		{
			ClientSocket.Instance.SendPacket(packet);
		}
	}

	// Going on to the town lobby comes with LoadingUI.
	void Recv_S2C_TownInfo(CPacket packet)
	{
		TownInfoData = packet.GetBsonPacket<S2C_Town_Info>();
	}

	public void Send_C2S_Town_Battle_Info()
	{
		PacketManager.Instance.AddPacket(PacketType.Town_Battle_Info, new EventHandler(Recv_S2C_Town_Battle_Info));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Town_Battle_Info(), PacketType.Town_Battle_Info);
		ClientSocket.Instance.SendPacket(packet);
	}

	void Recv_S2C_Town_Battle_Info(CPacket packet)
	{
		TownBattleInfoData = packet.GetBsonPacket<S2C_Town_Battle_Info>();
	}

	// The rank lists that TownBattleRankUI asks for, one tab each.
	void Recv_S2C_Town_Battle_RankList(CPacket packet)
	{
		TownBattleRankUI.Instance.TownBattleRankList_Recv(packet.GetBsonPacket<S2C_Town_Battle_RankList>(), null);
	}

	void Recv_S2C_Town_Battle_GroupRankList(CPacket packet)
	{
		TownBattleRankUI.Instance.TownBattleRankList_Recv(null, packet.GetBsonPacket<S2C_Town_Battle_GroupRankList>());
	}

	public void Send_C2S_Town_Battle_History(bool bWait)
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Town_Battle_History(), PacketType.Town_Battle_History);

		if (bWait)
		{
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
		else
		{
			ClientSocket.Instance.SendPacket(packet);
		}
	}

	public void Send_C2S_InvasionBossInfo(bool bWait)
	{
		PacketManager.Instance.AddPacket(PacketType.invasionboss_info, new EventHandler(Recv_S2C_InvasionBossInfo));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_InvasionBossInfo(), PacketType.invasionboss_info);

		if (bWait)
		{
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
		else
		{
			ClientSocket.Instance.SendPacket(packet);
		}
	}

	void Recv_S2C_InvasionBossInfo(CPacket packet)
	{
		_InvasionBossInfo = packet.GetBsonPacket<S2C_InvasionBossInfo>();
		InvasionInfoCallBack.ExecuteCallBack();
	}

	/// <summary>Back to the town lobby: the town scene loads.</summary>
	public void LoadTownLobby()
	{
		Application.LoadLevel("town_main");
	}

	/// <summary>Back to the town from the arena, on the arena's lobby.</summary>
	public void LoadTownWithPvpArenaPlay()
	{
		LoadTownLobby();
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kPvpArena);
	}
}
