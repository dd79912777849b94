using UnityEngine;

/// <summary>
/// An item or a hero that a gift box holds: its icon, name and count.
/// </summary>
public class ActivityUIItem : MonoBehaviour
{
	public UISprite _icon;
	public UILabel ItemName;
	public UILabel _count;

	public void SetItem(int id, string count, bool isHero)
	{
		if (isHero)
		{
			HeroTableData hero = HeroTable.GetProperty(id);
			_icon.spriteName = hero.IconID;
			ItemName.text = hero.Name;
		}
		else
		{
			ItemTableData item = ItemTable.GetProperty(id);
			_icon.spriteName = item.IconID;
			ItemName.text = item.Name;
		}
		_count.text = count;
	}
}
