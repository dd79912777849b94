using UnityEngine;

/// <summary>
/// The party strip that the setup states show under themselves; it sends the parties and which one plays.
/// </summary>
public class HeroUIStateTeam : HeroUIStateBase
{
	public static HeroUIStateTeam Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Sends the parties, with the one of that index (from 0) chosen to play.</summary>
	public void Send_C2S_Hero_Team(int teamIndex, int[][] party)
	{
		PacketManager.Instance.AddPacket(PacketType.Hero_Team, new EventHandler(Recv_S2C_Hero_Team));

		C2S_Hero_Team data = new C2S_Hero_Team();
		data.team_index = teamIndex;
		data.party = party;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(data, PacketType.Hero_Team);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	void Recv_S2C_Hero_Team(CPacket packet)
	{
		S2C_Hero_Team recv = packet.GetBsonPacket<S2C_Hero_Team>();
		HeroInven.Instance.HeroInvenData.selectPartyNumber = recv.team_index;

		if (HeroUITeam.Instance != null && HeroUITeam.Instance.gameObject.activeInHierarchy)
			HeroUITeam.Instance.teamChange(recv.team_index + 1);
		if (HeroListUI.Instance != null && HeroListUI.Instance.gameObject.activeInHierarchy)
			HeroListUI.Instance.UpdateSlotList();
	}
}
