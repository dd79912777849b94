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

	/// <summary>Starts a team battle against the enemy (0: the server picks one), with the chosen potions.</summary>
	public void Send_C2S_PvpTeamStart(string userUID, int enemyUID)
	{
		C2S_PvpTeamStart sendData = new C2S_PvpTeamStart();
		sendData.user_uid = userUID;
		sendData.portion_uids = HeroUIStatePvpTeam.Instance.GetSelectPortion();
		sendData.enemy_uid = enemyUID.ToString();

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Pvp_Team_Battle_Start);
		ClientSocket.Instance.SendPacket(packet);
	}
}
