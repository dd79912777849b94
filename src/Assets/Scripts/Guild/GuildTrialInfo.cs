using UnityEngine;

/// <summary>
/// The guild trials: the one chosen and how often each was played today.
/// </summary>
public class GuildTrialInfo : MonoBehaviour
{
	public static GuildTrialInfo Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The guild trial chosen.</summary>
	public int CurTrialID;

	S2C_Guild_Trial_Info _info = new S2C_Guild_Trial_Info();

	/// <summary>How often the guild trial was played today.</summary>
	public int GetTimesById(int trialID)
	{
		int index = System.Array.IndexOf(_info.trial_ids, trialID);
		return index >= 0 ? _info.times[index] : 0;
	}

	public void Send_C2S_Guild_Trial_Info()
	{
		PacketManager.Instance.AddPacket(PacketType.Guild_Trial_Info, new EventHandler(Recv_S2C_Guild_Trial_Info));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Guild_Trial_Info(), PacketType.Guild_Trial_Info);
		ClientSocket.Instance.SendPacket(packet);
	}

	void Recv_S2C_Guild_Trial_Info(CPacket packet)
	{
		_info = packet.GetBsonPacket<S2C_Guild_Trial_Info>();
	}
}
