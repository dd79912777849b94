/// <summary>
/// Friend list reply; UserInfo replaces its FriendList with each one received.
/// </summary>
public class S2C_FriendList
{
	public FriendInfo[] friend_list = new FriendInfo[0];
};
