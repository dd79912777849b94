using System.Net.Sockets;
using UnityEngine;

/// <summary>
/// The connection to the arena server, the game server that runs the arena's battles, at the address
/// that the arena's Join answer gives. Its packets come in to PacketManager as the game server's do.
/// </summary>
public class ArenaSocket : MonoBehaviour
{
	public static ArenaSocket Instance;

	readonly PacketConnection _connection = new PacketConnection();

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		CloseSocket();
	}

	/// <summary>Connects to the arena server; false if it cannot be reached.</summary>
	public bool Connect(string address, int port)
	{
		try
		{
			_connection.Connect(address, port);
			return true;
		}
		catch (SocketException e)
		{
			NativeDebug.LogError(string.Format("arena connect {0}:{1} failed: {2}", address, port, e.Message));
			return false;
		}
	}

	public void SendPacket(CPacket packet)
	{
		if (!_connection.Send(packet))
			NativeDebug.LogError(string.Format("arena packet {0} not sent: no connection", packet.Type));
	}

	public void CloseSocket()
	{
		_connection.Close();
	}

	void Update()
	{
		CPacket packet;
		while (_connection.TryReceive(out packet))
		{
			PacketManager.Instance.RecvPacket(packet);
		}

		if (_connection.IsLost)
		{
			NativeDebug.LogError("the arena server closed the connection");
			CloseSocket();
		}
	}
}
