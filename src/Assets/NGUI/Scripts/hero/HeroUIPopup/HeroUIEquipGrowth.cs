using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item growth panel of the equipment screen: the materials chosen for the item that it grows, each on
/// a card of its own. The item popup and the cards choose and unchoose them.
/// </summary>
public abstract class HeroUIEquipGrowth : MonoBehaviour
{
	/// <summary>The materials chosen, by item uid (by table id for gems).</summary>
	public List<int> _materials = new List<int>();

	/// <summary>The card of a material chosen (a HeroItemCardSmall), named "Material" and its id.</summary>
	public GameObject _cardPrefab;

	public void OnSelectMaterial(int id)
	{
		if (_materials.Contains(id))
			return;
		_materials.Add(id);
		GameObject card = NGUITools.AddChild(gameObject, _cardPrefab);
		card.name = "Material" + id;
		ShowCard(card.GetComponent<HeroItemCardSmall>(), id);
	}

	public void OnUnSelectMaterial(int id)
	{
		_materials.Remove(id);
		Transform card = transform.Find("Material" + id);
		if (card != null)
			Destroy(card.gameObject);
	}

	/// <summary>Shows the material on its card: the bag's item of that uid.</summary>
	protected virtual void ShowCard(HeroItemCardSmall card, int id)
	{
		card.UpdateCard(id, false);
	}
}
