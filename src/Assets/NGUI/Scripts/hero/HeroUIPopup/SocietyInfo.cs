using UnityEngine;

/// <summary>
/// The player's guild, as the guild screens keep it: the server's guild info (Guild_Info), asked for once the
/// UI scene is up when the player is in a guild.
/// </summary>
public class SocietyInfo : MonoBehaviour
{
	public class GuildData
	{
		public string Name;
	}

	public class GuildInfoData
	{
		public GuildData Guild = new GuildData();

		/// <summary>The guild's members' rows, each with its job.</summary>
		public GuildUIWithJoin.MemberData[] Members = new GuildUIWithJoin.MemberData[0];
	}

	public static SocietyInfo Instance;

	public GuildInfoData GuildInfo = new GuildInfoData();

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// The handler is registered even outside a guild, so a Guild_Info reply sent later is
		// still read.
		PacketManager.Instance.AddPacket(PacketType.Guild_Info, new EventHandler(Recv_S2C_Guild_Info));
		if (IsInGuild)
		{
			CPacket packet = new CPacket();
			packet.AddBsonPacket(new C2S_Guild_Info(), PacketType.Guild_Info);
			ClientSocket.Instance.SendPacket(packet);
		}
	}

	/// <summary>The login's guildID "-1" is no guild.</summary>
	public bool IsInGuild
	{
		// A null or empty guildID also counts as no guild.
		get { return !string.IsNullOrEmpty(ClientSocket.Instance._loginResult.guildID) && ClientSocket.Instance._loginResult.guildID != "-1"; }
	}

	void Recv_S2C_Guild_Info(CPacket packet)
	{
		// The whole GuildInfo is replaced. Until the reply arrives, Members is empty, so
		// GuildOwnMemberUI gives a blank row.
		GuildInfo = packet.GetBsonPacket<GuildInfoData>();
	}
}
