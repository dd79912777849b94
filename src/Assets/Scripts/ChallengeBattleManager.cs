using UnityEngine;

/// <summary>
/// The challenge battle: its steps, fought against the clock for points; and what it pays.
/// </summary>
public class ChallengeBattleManager : BattleModeManager
{
	public static ChallengeBattleManager Instance;

	/// <summary>The count-down to the next step starts on the HUD.</summary>
	public bool ChallengeCountDownStart;
	/// <summary>The points won so far.</summary>
	public int CurChallengeIntegral;

	ChallengeState _state = ChallengeState.kPlaying;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The challenge's scene is up: the fight begins on the HUD, at its first step.</summary>
	public void ChallengeSceneLoadComplete()
	{
		CurChallengeIntegral = 0;
		_state = ChallengeState.kPlaying;
		StartOnHud(BattleTypeEnum.kBattleChallenge, Vector3.zero);
	}

	public ChallengeState GetChallengeState()
	{
		return _state;
	}

	/// <summary>The seconds between two steps.</summary>
	public int GetChallengeIntervalTime()
	{
		return GlobalTable.GetNote("ChallengeIntervalTime");
	}

	public string GetQuestName()
	{
		return InGameMessageTable.GetPropertyFromLanguage("Challenge_AdventureTitle");
	}

	// The challenge is fought at its first step: nothing here leads on to the next.
	public string GetChallengeStepName()
	{
		return string.Format(InGameMessageTable.GetPropertyFromLanguage("Challenge_Step"), 1);
	}

	/// <summary>The player gave up: the challenge ends with the points won.</summary>
	public void SendChallengeFail()
	{
		_state = ChallengeState.kEnd;
		PlayerManager.Instance._bBattleStart = false;

		C2S_ChallengeClear sendData = new C2S_ChallengeClear();
		sendData.ChallengeClearResult = (int)ChallengeClearResult.kChallengeClearFail;
		sendData.integral = CurChallengeIntegral;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Challenge_Clear);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}
}
