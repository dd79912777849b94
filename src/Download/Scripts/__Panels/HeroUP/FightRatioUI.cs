using UnityEngine;

/// <summary>
/// Shows what putting an item on or taking it off changes for a hero.
/// </summary>
public class FightRatioUI : MonoBehaviour
{
	public static FightRatioUI Instance;

	public HeroInfo _heroInfo;
	public ItemTypeEnum _itemType;
	public int _itemUID;
	public bool _isEquip;

	/// <summary>The fight power of the team's heroes, and of the hero before its growth.</summary>
	public System.Collections.Generic.List<int> herosFightRatio = new System.Collections.Generic.List<int>();
	public int heroFightRatio;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void SetEquip(HeroInfo hero, ItemTypeEnum type, int itemUID, int heroUID)
	{
		Show(hero, type, itemUID, true);
	}

	public void SetUnEquip(HeroInfo hero, ItemTypeEnum type, int itemUID, int heroUID)
	{
		Show(hero, type, itemUID, false);
	}

	/// <summary>Shows the hero's fight power after its growth beside the one it had.</summary>
	public void SetHeroEnchantFightRatio(HeroInfo hero)
	{
		_heroInfo = hero;
		gameObject.SetActive(true);
	}

	void Show(HeroInfo hero, ItemTypeEnum type, int itemUID, bool isEquip)
	{
		_heroInfo = hero;
		_itemType = type;
		_itemUID = itemUID;
		_isEquip = isEquip;
		gameObject.SetActive(true);
	}
}
