using UnityEngine;

/// <summary>
/// The player's account: what the server sent of it.
/// </summary>
public class UserInfo : MonoBehaviour
{
	public static UserInfo Instance;

	S2C_UserInfo _userInfoData = new S2C_UserInfo();
	EventID[] _activeEvents = new EventID[0];

	public S2C_FriendList FriendList = new S2C_FriendList();
	public S2C_RecommandFriendList RecommandFriendList = new S2C_RecommandFriendList();
	public BaseCallBack RecommandFriendCallBack = new BaseCallBack();

	public S2C_UserInfo UserInfoData
	{
		get { return _userInfoData; }
	}

	public int GetVipGrade()
	{
		return _userInfoData.vip;
	}

	/// <summary>The VIP grade's benefits.</summary>
	public VipTableData GetVipTableData()
	{
		return VipTable.GetPropertyFromGrade(GetVipGrade());
	}

	/// <summary>The adventure points that charge by themselves, at most.</summary>
	public int GetAutoChargeMaxKey()
	{
		return GlobalTable.GetNote("AutoChargeMaxKey");
	}

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void SendUserInfo(bool bWait)
	{
		PacketManager.Instance.AddPacket(PacketType.User_Info, new EventHandler(Recv_S2C_UserInfo));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_UserInfo(), PacketType.User_Info);

		if (bWait)
		{
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
		else
		{
			ClientSocket.Instance.SendPacket(packet);
		}
	}

	void Recv_S2C_UserInfo(CPacket packet)
	{
		_userInfoData = packet.GetBsonPacket<S2C_UserInfo>();

		if (LoginMain.Instance != null)
		{
			LoginMain.Instance.OnRecvLoginInfo(LoginMain.LoginRecvInfoType.kUserInfo);
		}
	}

	public void Send_C2S_Event_List()
	{
		PacketManager.Instance.AddPacket(PacketType.Event_List, new EventHandler(Recv_S2C_Event_List));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Event_List(), PacketType.Event_List);
		ClientSocket.Instance.SendPacket(packet);
	}

	void Recv_S2C_Event_List(CPacket packet)
	{
		_activeEvents = packet.GetBsonPacket<S2C_Event_List>().event_list ?? new EventID[0];
	}

	/// <summary>
	/// Whether the event runs now, as the server's event list says.
	/// </summary>
	public bool IsActiveEvent(EventID id)
	{
		return System.Array.IndexOf(_activeEvents, id) >= 0;
	}

	public void Send_Event_Gather_List()
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Event_Gather_List(), PacketType.Event_Gather_List);
		ClientSocket.Instance.SendPacket(packet);
	}

	public void Send_C2S_Event_Gather_RankRewardList()
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Event_Gather_RankRewardList(), PacketType.Event_Gather_RankRewardList);
		ClientSocket.Instance.SendPacket(packet);
	}

	public void Send_C2S_FriendList()
	{
		PacketManager.Instance.AddPacket(PacketType.Friend_List_Mine, new EventHandler(Recv_S2C_FriendList));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_FriendList(), PacketType.Friend_List_Mine);
		ClientSocket.Instance.SendPacket(packet);
	}

	void Recv_S2C_FriendList(CPacket packet)
	{
		FriendList = packet.GetBsonPacket<S2C_FriendList>();
	}

	public void Send_C2S_RecommandFriendList()
	{
		PacketManager.Instance.AddPacket(PacketType.Friend_List_Recommand, new EventHandler(Recv_S2C_RecommandFriendList));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_RecommandFriendList(), PacketType.Friend_List_Recommand);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	void Recv_S2C_RecommandFriendList(CPacket packet)
	{
		RecommandFriendList = packet.GetBsonPacket<S2C_RecommandFriendList>();
		RecommandFriendCallBack.ExecuteCallBack();
	}

	/// <summary>
	/// A message's Buy, when the keys or points that a battle costs are too few: the shop, where they are bought,
	/// opened from the arena's or the team battle's setup as its own Shop button does, so that back leaves it for the setup.
	/// </summary>
	public void BuyKey()
	{
		if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kHeroUIPvpArena)
			HeroUIStatePvpArena.Instance.OnClickShop();
		else if (TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kHeroUIPvpTeam)
			HeroUIStatePvpTeam.Instance.OnClickShop();
		else
			ShopUI.Instance.Show();
	}
}
