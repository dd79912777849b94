using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// The connection to the game server. Packets go out as they are sent; the packets that come in are
/// handed to PacketManager on the main thread, in Update.
/// </summary>
public class ClientSocket : MonoBehaviour
{
	public static ClientSocket Instance;

	public enum ClientState
	{
		None = 0,
		ConnectSelectServer,
	}

	public ClientLogin clientLoginInfo;

	public S2C_Login _loginResult;

	public bool IsChangeLoginState;
	public bool IsJapen;
	public bool IsSEA;

	/// <summary>
	/// Whether a new player is led through the scenario tutorial.
	/// </summary>
	public bool _isTutorial;

	/// <summary>
	/// How long a request waits for its answer before the connection counts as lost.
	/// </summary>
	public float _waitTimeOut = 10f;

	readonly PacketConnection _connection = new PacketConnection();
	float _waitStartTime = -1f;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		Close();
		Instance = null;
	}

	public void ConnectToServer(string address, int port)
	{
		try
		{
			_connection.Connect(address, port);
			// Registered only once Connect returns. Only a SocketException is caught.
			PacketManager.Instance.AddPacket(PacketType.Login, new EventHandler(Recv_S2C_Login));
		}
		catch (SocketException e)
		{
			NativeDebug.LogError(string.Format("connect {0}:{1} failed: {2}", address, port, e.Message));
			OnNetworkError();
		}
	}

	/// <summary>
	/// Connected to the chosen server, the login goes on.
	/// </summary>
	public void SwitchClientSocketState(ClientState state)
	{
		// Any other state, or no connection, does nothing.
		if (state == ClientState.ConnectSelectServer && _connection.IsConnected)
		{
			LoginMain.Instance.Login();
		}
	}

	/// <summary>
	/// Signs in the account that the player typed.
	/// </summary>
	public void InputKaKaoKey(string key)
	{
		PlayerPrefs.SetString("KakaoKey", key);
		C2S_Login sendData = new C2S_Login();
		sendData.kakaoid = key;
		sendData.session = PlatformContext.Instance.Session;
		sendData.version = ResourceManager.Instance._buildVersion;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Login);
		SendPacketWaitRequest(packet);
	}

	void Recv_S2C_Login(CPacket packet)
	{
		_loginResult = packet.GetBsonPacket<S2C_Login>();

		if (_loginResult.result != (int)LoginResult.kLoginSuccess)
		{
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("LoginFailed"), _loginResult.result));
			return;
		}

		PlatformContext.Instance.SetDevilerUrl(clientLoginInfo.devilerUrl);
		PlatformContext.Instance.SetOrderUrl(clientLoginInfo.orderUrl);
		UserInfo.Instance.SendUserInfo(true);
	}

	/// <summary>
	/// Whether the login answer's tutorial flags hold the step as cleared (bit 1 &lt;&lt; step).
	/// </summary>
	public bool IsClearTutorialStep(int step)
	{
		// The 1L shift covers steps 0 to 63, so step 3 tests 8. Because C# masks long shifts to 6
		// bits, step 64 tests bit 0.
		return (_loginResult.tutorial & (1L << step)) != 0;
	}

	/// <summary>
	/// The login server's address for a guest account.
	/// </summary>
	public string GetVisitorURL()
	{
		return string.Format("http://{0}/visitor", clientLoginInfo.login_server);
	}

	/// <summary>
	/// The login server's address for an e-mail and password login.
	/// </summary>
	public string GetLoginURL()
	{
		return string.Format("http://{0}/login", clientLoginInfo.login_server);
	}

	/// <summary>
	/// The login server's address that binds a guest account to an e-mail and password.
	/// </summary>
	public string GetBindURL()
	{
		return string.Format("http://{0}/bind", clientLoginInfo.login_server);
	}

	/// <summary>
	/// The login server's address that mails a new password.
	/// </summary>
	public string GetChangePasswordURL()
	{
		return string.Format("http://{0}/changepassword", clientLoginInfo.login_server);
	}

	public void SendPacket(CPacket packet)
	{
		if (!_connection.Send(packet))
		{
			OnNetworkError();
		}
	}

	/// <summary>
	/// Sends the request and shows the waiting UI until an answer comes.
	/// </summary>
	public void SendPacketWaitRequest(CPacket packet)
	{
		ConnectUI.Instance.Show();
		// One timer serves all waits, and a new waited send restarts it.
		_waitStartTime = Time.realtimeSinceStartup;
		// Waited types pile up until the first answer of any one of them clears them all.
		PacketManager.Instance._recvWaitPacketSeq.Add(packet.Type);
		SendPacket(packet);
	}

	void Update()
	{
		CPacket packet;
		while (_connection.TryReceive(out packet))
		{
			// A _waitStartTime of -1 means no wait is running.
			if (_waitStartTime >= 0f && PacketManager.Instance._recvWaitPacketSeq.Contains(packet.Type))
			{
				_waitStartTime = -1f;
				ConnectUI.Instance.Hide();
				PacketManager.Instance._recvWaitPacketSeq.Clear();
			}
			// Every packet is dispatched after the wait check, so its handler runs with ConnectUI
			// already hidden.
			PacketManager.Instance.RecvPacket(packet);
		}

		// realtimeSinceStartup ignores timeScale. The timeout counts only while the connection
		// holds.
		if (_connection.IsConnected && (_connection.IsLost || (_waitStartTime >= 0f && Time.realtimeSinceStartup - _waitStartTime > _waitTimeOut)))
		{
			OnNetworkError();
		}
	}

	void OnNetworkError()
	{
		// Resetting the wait state keeps Update from raising the same error again on the next
		// frame.
		Close();
		_waitStartTime = -1f;
		ConnectUI.Instance.Hide();
		PacketManager.Instance._recvWaitPacketSeq.Clear();
		MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("NetworkError"), Main.Instance.gameObject, "OnExitGame");
	}

	void Close()
	{
		_connection.Close();
	}
}
