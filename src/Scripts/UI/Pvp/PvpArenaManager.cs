using UnityEngine;

/// <summary>
/// The PvP arena.
/// </summary>
public class PvpArenaManager : MonoBehaviour
{
	public static PvpArenaManager Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Send_C2S_Pvp_Arena_Info()
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_PAInfo(), PacketType.Pvp_Arena_Info);
		ClientSocket.Instance.SendPacket(packet);
	}
}
