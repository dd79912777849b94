using UnityEngine;

/// <summary>
/// The account screen: the player's nickname; the account's level-up after a battle; the check that
/// the account may join the team battle.
/// </summary>
public class AccountUI : MonoBehaviour
{
	public static AccountUI Instance;

	public UILabel _userNickName;

	// The account's level as last seen, and after the last adventure.
	int _level;
	int _advAfterLevel;

	void Awake()
	{
		Instance = this;
		_level = UserInfo.Instance.UserInfoData.accountInfo.level;
		gameObject.SetActive(false);
	}

	/// <summary>The account's level after the adventure, as the user info has it.</summary>
	public void SetAdvAfterLevel()
	{
		_advAfterLevel = UserInfo.Instance.UserInfoData.accountInfo.level;
	}

	/// <summary>Says so when the adventure raised the account's level.</summary>
	public void CheckAccountLevelUp()
	{
		if (_advAfterLevel > _level)
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("AccountLevelUp"), _advAfterLevel));
		_level = _advAfterLevel;
	}

	/// <summary>Asks whether the account may join the team battle; the PvP mode screen takes the answer.</summary>
	public void SendCheckTeamBattleJoin()
	{
		PacketManager.Instance.AddPacket(PacketType.Account_Check_TeamBattle, new EventHandler(PvpModeUI.Instance.RecvCheckTeamBattleJoin));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_CheckTeamBattleJoin(), PacketType.Account_Check_TeamBattle);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}
}
