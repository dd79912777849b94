using UnityEngine;

/// <summary>
/// The team PvP battles.
/// </summary>
public class PvpTeamManager : MonoBehaviour
{
	public static PvpTeamManager Instance;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Send_C2S_PvpInfo()
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_PvpTeamInfo(), PacketType.Pvp_Team_Info);
		ClientSocket.Instance.SendPacket(packet);
	}
}
