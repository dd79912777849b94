using UnityEngine;

/// <summary>
/// The player's town: its guardians, and the town battles.
/// </summary>
public class TownInfo : MonoBehaviour
{
	public static TownInfo Instance;

	public GuardianInfo[] _guardianList = new GuardianInfo[0];
	public S2C_Town_Info TownInfoData;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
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
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Town_Battle_Info(), PacketType.Town_Battle_Info);
		ClientSocket.Instance.SendPacket(packet);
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
}
