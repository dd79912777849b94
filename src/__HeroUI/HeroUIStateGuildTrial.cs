using UnityEngine;

/// <summary>
/// The team setup of the guild trial.
/// </summary>
public class HeroUIStateGuildTrial : HeroUIStateBase
{
	public static HeroUIStateGuildTrial Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>Starts the guild trial chosen.</summary>
	public void Send_C2S_Guild_Trial_Start()
	{
		C2S_Guild_Trial_Start sendData = new C2S_Guild_Trial_Start();
		sendData.trial_id = GuildTrialInfo.Instance.CurTrialID;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Guild_Trial_Start);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}
}
