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

	void Show(HeroInfo hero, ItemTypeEnum type, int itemUID, bool isEquip)
	{
		_heroInfo = hero;
		_itemType = type;
		_itemUID = itemUID;
		_isEquip = isEquip;
		gameObject.SetActive(true);
	}
}
