using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of the player's equipment and gems, as the item inventory holds them.
/// </summary>
public class HeroUIEquipList : MonoBehaviour
{
	public static HeroUIEquipList Instance;

	public List<ItemInfo> _cardList = new List<ItemInfo>();
	public List<StoneInfo> _gemList = new List<StoneInfo>();

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Leaves the choosing of items to sell all at once.
	/// </summary>
	public void CancelEquipSellAll()
	{
		TopInfoUI.Instance._state = TopInfoUI.TopInfoUIState.kNone;
	}

	public void RefreshCard()
	{
		_cardList = new List<ItemInfo>(ItemInven.Instance.InfoLilsts.Values);
	}

	public void RefreshCardGem()
	{
		_gemList = new List<StoneInfo>(ItemInven.Instance.StoneList);
	}
}
