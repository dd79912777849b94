using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An item growth panel of the equipment screen: the materials chosen for the item that it grows.
/// </summary>
public abstract class HeroUIEquipGrowth : MonoBehaviour
{
	/// <summary>The materials chosen, by item uid (by table id for gems).</summary>
	public List<int> _materials = new List<int>();

	public void OnSelectMaterial(int id)
	{
		if (!_materials.Contains(id))
			_materials.Add(id);
	}

	public void OnUnSelectMaterial(int id)
	{
		_materials.Remove(id);
	}
}
