/// <summary>
/// The equipment screen's item mix panel.
/// </summary>
public class HeroUIEquipMix : HeroUIEquipGrowth
{
	public static HeroUIEquipMix Instance;

	void Awake()
	{
		Instance = this;
	}
}
