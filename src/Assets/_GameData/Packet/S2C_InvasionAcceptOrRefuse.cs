// The answer to invasionboss_friendboss.
public class S2C_InvasionAcceptOrRefuse
{
	/// <summary>
	/// The field names are the packet's keys, so keep them as they are.
	/// </summary>
	public int result;
	public int type;
};
