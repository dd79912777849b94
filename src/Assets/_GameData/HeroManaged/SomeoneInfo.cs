/// <summary>
/// Another player's hero, with the items it wears.
/// </summary>
public class SomeoneInfo : HeroGrowthInfo
{
	public int hero_table_id;

	public ItemInfo weaponInfo;
	public ItemInfo armorInfo;
	public ItemInfo accessoryInfo;
	public ItemInfo attributeInfo;

	/// <summary>
	/// The fetter rates (per ten thousand) the hero gets from its owner's heroes, worked out on the client.
	/// </summary>
	public int FetterAtkRate;
	public int FetterDefRate;
	public int FetterHpRate;
}
