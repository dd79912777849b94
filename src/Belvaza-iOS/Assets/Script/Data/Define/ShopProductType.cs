/// <summary>
/// Product type for purchase using GEM.
/// </summary>
public enum ShopProductType
{
	HERO,     // Purchase using gem.
	GEM, 
	KEY,
	GOLD
}
