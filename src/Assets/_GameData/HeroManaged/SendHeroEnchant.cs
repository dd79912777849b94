/// <summary>
/// Enchant request for one hero uid; the reply returns error code, enchant, enchantPoint and gold.
/// </summary>
public class C2S_Hero_Enchant
{
	public int hero_uid;
};

public class S2C_Hero_Enchant
{
	public int errorCode;
	public int hero_uid;
	public int enchant;
	public int enchantPoint;
	public int gold;
};
