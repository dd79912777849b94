/// <summary>
/// A hero of the player's, as the server sends it, with the items it wears.
/// </summary>
public class HeroInfo
{
	public int uid;
	public int weapon_id;
	public int armor_id;
	public int accessory_id;
	public int attribute_id;

	/// <summary>
	/// The item set that the worn items complete, worked out on the client.
	/// </summary>
	public int SetItemID;
}
