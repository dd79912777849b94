using UnityEngine;

/// <summary>
/// The trial screen: the magic trial, the challenge, the world boss and the transcript boss.
/// </summary>
public class MagicTrialUI : MonoBehaviour
{
	public static MagicTrialUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public GameObject _transBossPanel;

	/// <summary>The challenge's data, which opens its screen when it comes (PvpModeUI).</summary>
	public void SendChallengeData()
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_ChallengeDataInfo(), PacketType.challenge_datainfo);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	/// <summary>The world boss: the boss list.</summary>
	public void WorldBossEnterClick()
	{
		InvasionBossUI.Instance.Show();
	}

	/// <summary>The transcript boss's panel.</summary>
	public void OnClickTransBossBtn()
	{
		Show();
		_transBossPanel.SetActive(true);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
