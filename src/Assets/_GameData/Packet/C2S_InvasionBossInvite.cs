/// <summary>
/// Invasion boss invite by boss_userid and seq, with a type and user_uid strings.
/// </summary>
public class C2S_InvasionBossInvite
{
	public string boss_userid;
	public int seq;
	public int type;
	public string[] user_uid;
};
