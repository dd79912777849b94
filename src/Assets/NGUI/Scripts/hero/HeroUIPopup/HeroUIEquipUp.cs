/// <summary>
/// The equipment screen's item enchant panel.
/// </summary>
public class HeroUIEquipUp : HeroUIEquipGrowth
{
	public static HeroUIEquipUp Instance;

	void Awake()
	{
		Instance = this;
	}
}
