using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands each packet that comes in to the handler registered for its type.
/// </summary>
public class PacketManager : MonoBehaviour
{
	public static PacketManager Instance;

	public Dictionary<PacketType, EventHandler> _packetEvent = new Dictionary<PacketType, EventHandler>();
	// The requests that wait for their answer (ClientSocket.SendPacketWaitRequest).
	public List<PacketType> _recvWaitPacketSeq = new List<PacketType>();
	// The packets that came with no handler, while the scene that handles them was loading.
	readonly List<CPacket> _loadingPackets = new List<CPacket>();

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void AddPacket(PacketType type, EventHandler handler)
	{
		_packetEvent[type] = handler;
	}

	public void RecvPacket(CPacket packet)
	{
		EventHandler handler;
		if (_packetEvent.TryGetValue(packet.Type, out handler))
		{
			handler(packet);
		}
		else
		{
			NativeDebug.LogError(string.Format("no handler for packet {0}", packet.Type));
			_loadingPackets.Add(packet);
		}
	}

	/// <summary>
	/// A scene has loaded: the packets that came without a handler go to the handlers that its scripts
	/// have registered; the rest are dropped.
	/// </summary>
	public void PushLoadingPacket()
	{
		List<CPacket> packets = new List<CPacket>(_loadingPackets);
		_loadingPackets.Clear();
		foreach (CPacket packet in packets)
		{
			if (_packetEvent.ContainsKey(packet.Type))
				RecvPacket(packet);
		}
	}
}
