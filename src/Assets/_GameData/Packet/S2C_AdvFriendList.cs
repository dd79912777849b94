/// <summary>
/// Adventure friend heroes; friend_heroes keeps its empty array when the field is absent.
/// </summary>
public class S2C_AdvFriendList
{
	public AdvFriendHeroInfo[] friend_heroes = new AdvFriendHeroInfo[0];
};
