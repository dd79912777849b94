using UnityEngine;

/// <summary>
/// The player's town: its guardians, and the town battles.
/// </summary>
public class TownInfo : MonoBehaviour
{
	public static TownInfo Instance;

	/// <summary>
	/// Empty, not null, until the guardian list arrives.
	/// </summary>
	public GuardianInfo[] _guardianList = new GuardianInfo[0];
	public S2C_Town_Info TownInfoData;
	public S2C_Town_Battle_Info TownBattleInfoData;

	/// <summary>
	/// Starts as an empty object, so reads made before the answer see default values.
	/// </summary>
	public S2C_InvasionBossInfo _InvasionBossInfo = new S2C_InvasionBossInfo();
	public BaseCallBack InvasionInfoCallBack = new BaseCallBack();

	/// <summary>The adventure lobby opens on the area before the one played (its Prev button).</summary>
	public bool isChoosePrevButton;

	void Awake()
	{
		// One instance is kept across scenes. A later TownInfo would replace Instance.
		Instance = this;
		DontDestroyOnLoad(gameObject);
		// The rank answers are registered once here; the other answers register on each send.
		PacketManager.Instance.AddPacket(PacketType.Town_Battle_Rank_All, new EventHandler(Recv_S2C_Town_Battle_RankList));
		PacketManager.Instance.AddPacket(PacketType.Town_Battle_Rank_Group, new EventHandler(Recv_S2C_Town_Battle_GroupRankList));
	}

	public void Send_C2S_Guardian_List(string userID)
	{
		// Registered before the request goes out, so the answer finds its handler.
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
		// A missing list becomes empty, so readers never meet null.
		_guardianList = recvPacket.guardian_list ?? new GuardianInfo[0];

		// Reports this part of the login info only when a login screen exists.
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

	// The town is known: the player goes on to the town lobby.
	void Recv_S2C_TownInfo(CPacket packet)
	{
		TownInfoData = packet.GetBsonPacket<S2C_Town_Info>();
		// Every town info answer reloads the town scene, so ask for it only when a reload is
		// wanted.
		LoadTownLobby();
	}

	/// <summary>The town's object of this uid, or null.</summary>
	public TownObjectInfo GetTownObjectInfo(int uid)
	{
		// TownInfoData must have arrived first, since it is null before the answer.
		return System.Array.Find(TownInfoData.town_objects, obj => obj.uid == uid);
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
		// Stored only; no screen is told of it.
		TownBattleInfoData = packet.GetBsonPacket<S2C_Town_Battle_Info>();
	}

	// The rank lists that TownBattleRankUI asks for, one tab each.
	void Recv_S2C_Town_Battle_RankList(CPacket packet)
	{
		// TownBattleRankUI.Instance must exist when the answer comes. The list that was not asked
		// for is passed as null.
		TownBattleRankUI.Instance.TownBattleRankList_Recv(packet.GetBsonPacket<S2C_Town_Battle_RankList>(), null);
	}

	void Recv_S2C_Town_Battle_GroupRankList(CPacket packet)
	{
		// Same rule as above: the overall list goes as null.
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
		// Stored before the callbacks run, so they read the new info.
		_InvasionBossInfo = packet.GetBsonPacket<S2C_InvasionBossInfo>();
		InvasionInfoCallBack.ExecuteCallBack();
	}

	/// <summary>The town lobby: the town scene loads.</summary>
	public void LoadTownLobby()
	{
		LoadTown(LoadingUI.LoadingUIState.kTownLobby);
	}

	// The town scene loads, and then the screen that the state names opens (LoadingUI.WaitStart).
	void LoadTown(LoadingUI.LoadingUIState state)
	{
		// Every return to the town reloads the town main scene; only the state chosen after
		// loading differs.
		LoadingUI.Instance.LoadScene(LoadingUI.kTOWN_MAIN, state);
	}

	/// <summary>Back to the town from the arena, on the arena's lobby (up again while the town loads).</summary>
	public void LoadTownWithPvpArenaPlay()
	{
		// The arena UI is shown before the scene load starts.
		PvpArenaUI.Instance.Show();
		LoadTown(LoadingUI.LoadingUIState.kPvpArenaLobby);
	}

	/// <summary>Back to the town from a team battle, on the team battle's lobby.</summary>
	public void LoadTownWithPvpTeamLobby()
	{
		LoadTown(LoadingUI.LoadingUIState.kPvpTeamLobby);
	}

	/// <summary>Back to the town from an adventure, on the adventure lobby.</summary>
	public void LoadTownWithAdvLobby()
	{
		LoadTown(LoadingUI.LoadingUIState.kAdvLobby);
	}

	/// <summary>Back to the town from an adventure, to play the same quest again.</summary>
	public void LoadTownWithAdvReplay()
	{
		LoadTown(LoadingUI.LoadingUIState.kAdvReplay);
	}

	/// <summary>Back to the town from an adventure, to play the next area.</summary>
	public void LoadTownWithAdvNextPlay()
	{
		LoadTown(LoadingUI.LoadingUIState.kAdvNextPlay);
	}

	/// <summary>Back to the town from a challenge or trial, on the trial's screen.</summary>
	public void LoadTownWithTrialUI()
	{
		LoadTown(LoadingUI.LoadingUIState.kTrialLobby);
	}

	/// <summary>Back to the town from a guild quest, on its lobby.</summary>
	public void LoadTownWithGuildQuestUI()
	{
		LoadTown(LoadingUI.LoadingUIState.kGuildQuestLobby);
	}

	/// <summary>Back to the town from a world or invasion boss battle, on the boss list.</summary>
	public void LoadTownWithWorldBossUI()
	{
		LoadTown(LoadingUI.LoadingUIState.kWorldBossLobby);
	}

	/// <summary>Back to the town from a guild trial, on its lobby.</summary>
	public void LoadTownWithGuildTrialLobby()
	{
		LoadTown(LoadingUI.LoadingUIState.kGuildTrialLobby);
	}

	/// <summary>Back to the town from an attribute battle, on the attribute battle's screen.</summary>
	public void LoadTownWithAttributeBattlePlay()
	{
		LoadTown(LoadingUI.LoadingUIState.kAttributeBattle);
	}
}
