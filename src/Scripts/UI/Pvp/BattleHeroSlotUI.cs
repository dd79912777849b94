using UnityEngine;

/// <summary>
/// A hero placed in town, that a battle HUD shows among its summon slots; an empty slot shows closed.
/// </summary>
public class BattleHeroSlotUI : MonoBehaviour
{
	public GameObject _hero;
	public GameObject _close;

	/// <summary>Shows heroInfo in the slot (closed when null).</summary>
	public void SetHeroInfo(HeroInfo heroInfo, int coolTime)
	{
		_hero.SetActive(heroInfo != null);
		_close.SetActive(heroInfo == null);
	}

	public void SetClose()
	{
		SetHeroInfo(null, 0);
	}
}
