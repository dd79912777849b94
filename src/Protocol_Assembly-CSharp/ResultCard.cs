using UnityEngine;

/// <summary>
/// A card of the draw's results: a hero or an item, with how many came.
/// </summary>
public class ResultCard : MonoBehaviour
{
	public UISprite _icon;
	public UILabel _name;
	public UILabel _num;
	// Where the card's shine sits.
	public GameObject Position;

	public int type;
	public int cardId;

	public void SetupHero(int id, int num)
	{
		HeroTableData hero = HeroTable.GetProperty(id);
		type = 0;
		cardId = id;
		_icon.atlas = LinkObjects.Instance.HeroAtlas;
		_icon.spriteName = hero.IconID;
		_name.text = hero.name;
		_num.text = "x" + num;
	}

	public void SetupItem(int id, int num)
	{
		ItemTableData item = ItemTable.GetProperty(id);
		type = 1;
		cardId = id;
		_icon.atlas = item.AtlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
		_icon.spriteName = item.IconID;
		_name.text = item.name;
		_num.text = "x" + num;
	}
}
