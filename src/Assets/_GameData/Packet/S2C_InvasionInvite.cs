// Pushed by the server on invasionboss_recvInfo (to everyone) and invasionboss_private_recvInfo (to friends).
public class S2C_InvasionInvite
{
	public string boss_userid;
	public int seq;
	public string disCover;
};
