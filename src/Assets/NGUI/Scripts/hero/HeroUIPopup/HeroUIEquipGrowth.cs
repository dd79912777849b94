using UnityEngine;

/// <summary>
/// An item growth panel of the equipment screen. The item popup and cards choose materials for it; it
/// grows nothing here, so it keeps none of them.
/// </summary>
public abstract class HeroUIEquipGrowth : MonoBehaviour
{
	public void OnSelectMaterial(int id)
	{
	}

	public void OnUnSelectMaterial(int id)
	{
	}
}
