// The answer to invasionboss_invite.
public class S2C_InvasionBossFriendBoss
{
	/// <summary>
	/// The field name is the packet's key, so keep it as it is.
	/// </summary>
	public int result;
};
