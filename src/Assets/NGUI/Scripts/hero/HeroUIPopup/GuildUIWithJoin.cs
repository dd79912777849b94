using UnityEngine;

/// <summary>
/// The guild screen of a guild member: the guild's name and the player's own member row.
/// </summary>
public class GuildUIWithJoin : MonoBehaviour
{
	public class MemberData
	{
		/// <summary>The member's greeting; null until the member row is read.</summary>
		public string Message;

		/// <summary>The member's job: 1 for the guild's master.</summary>
		public int Job;
	}

	public static GuildUIWithJoin Instance;

	public UILabel GuildName;
	public MemberData OwnMember = new MemberData();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Reads the player's own member row.</summary>
	public void GuildOwnMemberUI()
	{
		OwnMember.Message = string.Empty;
	}
}
