using UnityEngine;

/// <summary>
/// The trial battle: its rooms, fought against the clock; and what it pays.
/// </summary>
public class TrialBattleManager : BattleModeManager
{
	public static TrialBattleManager Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The trial's scene is up: the fight begins on the HUD.</summary>
	public void MagicTrialSceneLoadComplete()
	{
		StartOnHud(BattleTypeEnum.kBatttleTrial, Vector3.zero);
	}

	public string GetQuestName()
	{
		return InGameMessageTable.GetPropertyFromLanguage("MagicTrial");
	}

	/// <summary>The trial's time is up when none is left.</summary>
	public void TimeOver(int leftTime)
	{
		if (leftTime <= 0 && PlayerManager.Instance._bBattleStart)
			SendChallengeFail();
	}

	/// <summary>The trial ends, failed (given up, or out of time).</summary>
	public void SendChallengeFail()
	{
		PlayerManager.Instance._bBattleStart = false;

		C2S_TrialEnd sendData = new C2S_TrialEnd();
		sendData.result = (int)TrialClearResult.kTrialClearFail;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Adv_Trial_End);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}
}
