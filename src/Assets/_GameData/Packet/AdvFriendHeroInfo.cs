/// <summary>A friend's hero that an adventure can call in.</summary>
public class AdvFriendHeroInfo
{
	/// <summary>
	/// The field names are the packet's keys, so renaming one breaks decoding.
	/// </summary>
	public int uid;
	public int hero_table_id;
	public int level;
	public string nickname;
};
