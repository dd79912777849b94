/// <summary>
/// Another player's hero, with the items it wears.
/// </summary>
public class SomeoneInfo
{
	public ItemInfo weaponInfo;
	public ItemInfo armorInfo;
	public ItemInfo accessoryInfo;
	public ItemInfo attributeInfo;
}
