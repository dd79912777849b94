using UnityEngine;

/// <summary>
/// The title over a hero slot of the growth screen: the hero's name and level.
/// </summary>
public class HeroBG_Slot : MonoBehaviour
{
	public UILabel _name;
	public UILabel _level;

	public void SetHeroSlot(int heroTableID, int level)
	{
		_name.text = HeroTable.GetProperty(heroTableID).Name;
		_level.text = string.Format("LV {0}", level);
	}

	public void EmptyHeroSlot()
	{
		_name.text = string.Empty;
		_level.text = string.Empty;
	}
}
