/// <summary>
/// Recommended friends reply; UserInfo stores it, then runs RecommandFriendCallBack.
/// </summary>
public class S2C_RecommandFriendList
{
	public FriendInfo[] find_friend_list = new FriendInfo[0];
};
