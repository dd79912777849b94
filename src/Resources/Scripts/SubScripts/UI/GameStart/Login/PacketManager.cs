using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands each packet that comes in to the handler registered for its type.
/// </summary>
public class PacketManager : MonoBehaviour
{
	public static PacketManager Instance;

	public Dictionary<PacketType, EventHandler> _packetEvent = new Dictionary<PacketType, EventHandler>();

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
		}
	}
}
