using UnityEngine;

/// <summary>
/// The player's achievements, kept for the user they were asked for.
/// </summary>
public class AchieveStorage : MonoBehaviour
{
	public static AchieveStorage Instance;

	public enum UpdateType
	{
		kBegin = 0,
		kUpdate,
	}

	public AchieveInfo[] _achieveList;
	string _userID;
	string _loadedUserID;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// The achievements from now on are the logged-in user's.
	/// </summary>
	public void SetUserAchieve()
	{
		_userID = ClientSocket.Instance._loginResult.userID;
	}

	/// <summary>
	/// The user's achievements, if they are kept already: then they count as received.
	/// </summary>
	public bool LoadData()
	{
		if (_achieveList == null || _loadedUserID != _userID)
		{
			return false;
		}

		if (LoginMain.Instance != null)
		{
			LoginMain.Instance.OnRecvLoginInfo(LoginMain.LoginRecvInfoType.kAchieve);
		}
		return true;
	}

	public void Send_C2S_Achieve_List(UpdateType type)
	{
		PacketManager.Instance.AddPacket(PacketType.Achieve_List, new EventHandler(Recv_S2C_Achieve_List));

		C2S_Achieve_List sendData = new C2S_Achieve_List();
		sendData.update_type = (int)type;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Achieve_List);
		ClientSocket.Instance.SendPacket(packet);
	}

	void Recv_S2C_Achieve_List(CPacket packet)
	{
		S2C_Achieve_List recvPacket = packet.GetBsonPacket<S2C_Achieve_List>();
		_achieveList = recvPacket.achieve_list ?? new AchieveInfo[0];
		_loadedUserID = _userID;

		if (LoginMain.Instance != null)
		{
			LoginMain.Instance.OnRecvLoginInfo(LoginMain.LoginRecvInfoType.kAchieve);
		}
	}
}
