using UnityEngine;

/// <summary>
/// The checks a setup makes before it starts a battle: the keys it costs, a party to send, the account's level.
/// </summary>
public class HeroUIValidation : MonoBehaviour
{
	public enum Type
	{
		kStartPvpArena,
		kStartPvpTeam,
		kStartAdv,
		KStartAdvElite,
	}

	public static HeroUIValidation Instance;

	// The key item that the PvP battles cost.
	const int kKeyItemID = 3004;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Whether the player holds the keys that the battle costs (an adventure costs adventure points).</summary>
	public bool CheckPayment(Type type)
	{
		// Both adventure kinds are paid in adv_play_point, checked against the "AdvNeedKeyNum"
		// note, not in key items.
		if (type == Type.kStartAdv || type == Type.KStartAdvElite)
			return UserInfo.Instance.UserInfoData.adv_play_point >= GlobalTable.GetNote("AdvNeedKeyNum");

		// Every other type, kStartPvpTeam included, takes the "KnightNeedKeyNum" count.
		string needKey = type == Type.kStartPvpArena ? "FreeBattleNeedKeyNum" : "KnightNeedKeyNum";
		return ItemInven.Instance.GetItemCountByTableID(kKeyItemID) >= GlobalTable.GetNote(needKey);
	}

	/// <summary>Whether the selected party has a hero to send.</summary>
	public bool CheckTeamMemberPvp(Type type)
	{
		CHeroInvenData data = HeroInven.Instance.HeroInvenData;
		// No parties, or a selection out of range, counts as no hero to send rather than throwing.
		if (data.party == null || data.selectPartyNumber < 0 || data.selectPartyNumber >= data.party.Length)
			return false;

		// Slots hold hero uids; one above 0 is enough.
		return System.Array.Exists(data.party[data.selectPartyNumber], uid => uid > 0);
	}

	/// <summary>Whether the account has the level that opens team battles; says so when it has not.</summary>
	public bool CheckPvpTeamLevelLimit(Type type)
	{
		int limit = GlobalTable.GetNote("TranscriptOpenLevel");
		if (UserInfo.Instance.UserInfoData.accountInfo.level >= limit)
			return true;

		MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("LimitAccountLevel"), limit));
		return false;
	}
}
