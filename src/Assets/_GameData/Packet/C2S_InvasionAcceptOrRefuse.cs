// On invasionboss_friendboss: type 1 joins a friend's boss, type 2 leaves it.
public class C2S_InvasionAcceptOrRefuse
{
	public int type;
	public int seq;
	public string boss_userid;
};
