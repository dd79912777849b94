using UnityEngine;

/// <summary>
/// The player's guild, as the guild screens keep it.
/// </summary>
public class SociatyInfo : MonoBehaviour
{
	public class GuildData
	{
		public string Name;
	}

	public class GuildInfoData
	{
		public GuildData Guild = new GuildData();
	}

	public static SociatyInfo Instance;

	public GuildInfoData GuildInfo = new GuildInfoData();

	void Awake()
	{
		Instance = this;
	}

	public bool IsInGuild
	{
		get { return !string.IsNullOrEmpty(ClientSocket.Instance._loginResult.guildID); }
	}
}
