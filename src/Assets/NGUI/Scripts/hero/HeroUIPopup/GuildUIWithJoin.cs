using UnityEngine;

/// <summary>
/// The guild screen of a guild member: the guild's name and the player's own member row.
/// </summary>
public class GuildUIWithJoin : MonoBehaviour
{
	/// <summary>
	/// SocietyInfo reads the server's guild members into this type too, so its fields have to match
	/// that data.
	/// </summary>
	public class MemberData
	{
		/// <summary>The member's user (the login's userID).</summary>
		public string userID;

		/// <summary>The member's greeting; null until the member row is read.</summary>
		public string Message;

		/// <summary>The member's job: 1 for the guild's master.</summary>
		public int Job;
	}

	public static GuildUIWithJoin Instance;

	public UILabel GuildName;
	public MemberData OwnMember = new MemberData();
	public GameObject _guildPvpPanel;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>The guild PvP's panel.</summary>
	public void OnClickGuildPvpButton()
	{
		gameObject.SetActive(true);
		_guildPvpPanel.SetActive(true);
	}

	/// <summary>Reads the player's own member row, from the server's guild info.</summary>
	public void GuildOwnMemberUI()
	{
		// With no row for the login's userID, OwnMember is a blank row with a null userID and Job
		// 0.
		OwnMember = System.Array.Find(SocietyInfo.Instance.GuildInfo.Members, member => member.userID == ClientSocket.Instance._loginResult.userID) ?? new MemberData();
		// A null greeting becomes empty, so readers never get null here.
		OwnMember.Message = OwnMember.Message ?? string.Empty;
	}
}
