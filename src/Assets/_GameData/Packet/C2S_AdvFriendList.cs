/// <summary>
/// Packet body with one field, advIdx, naming the adventure whose friends are wanted.
/// </summary>
public class C2S_AdvFriendList
{
	public int advIdx;
};
