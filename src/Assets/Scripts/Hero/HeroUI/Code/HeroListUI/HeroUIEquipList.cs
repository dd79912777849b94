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

	/// <summary>The list's tabs: all, weapons, armours, accessories.</summary>
	public UIToggle[] _toggles;

	/// <summary>The item popup that the list's cards open.</summary>
	public HeroUIEquipListPopup _popup;

	/// <summary>The card of an item (a HeroItemCardSmall).</summary>
	public GameObject _cardPrefab;

	/// <summary>How the hero card chosen shows its items (-1: as the list was left).</summary>
	public int _equipListState = -1;

	/// <summary>The gems chosen in the list, by table id.</summary>
	public List<int> _selectGems = new List<int>();

	int _selectItemUid;

	public int GetEquipListState
	{
		get { return _equipListState; }
	}

	/// <summary>The item whose popup the list opened last.</summary>
	public int getSelectItemUid
	{
		get { return _selectItemUid; }
	}

	/// <summary>Whether the bag has room for one more item.</summary>
	public bool IsEnoughSpace
	{
		// Strictly less: a bag whose count equals the limit has no room.
		get { return ItemInven.Instance.ItemBoxCount < UserInfo.Instance.UserInfoData.accountInfo.ItemInvenCount; }
	}

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		gameObject.SetActive(true);
		RefreshCard();
		ItemInven.Instance.Send_C2S_Item_Stone_Inven();
	}

	/// <summary>
	/// A card of the list tapped (named "Item" and its item's uid): opens the item's popup, to put it on the hero
	/// chosen, or, while a growth panel is up, to choose it as the panel's material.
	/// </summary>
	public void OnClickItem(GameObject card)
	{
		// Card names are "Item" plus the uid (see Card), so the uid starts at index 4. A name of
		// another form throws.
		_selectItemUid = int.Parse(card.name.Substring(4));
		// If any of the three growth panels is up, the popup offers the item as material.
		bool growth = HeroUIEquipUp.Instance.gameObject.activeSelf || HeroUIEquipMix.Instance.gameObject.activeSelf || HeroUIEquipInlay.Instance.gameObject.activeSelf;
		_popup.Show(_selectItemUid, growth ? HeroUIEquipListPopup.BUTTON_MATERIAL : HeroUIEquipListPopup.BUTTON_EQUIP);
	}

	/// <summary>Opens the popup of a worn item, with its take-off button.</summary>
	public void OnPopup(int itemUID, HeroUIConst.ListStateType state)
	{
		_selectItemUid = itemUID;
		// Always opens with the take-off button.
		_popup.Show(itemUID, HeroUIEquipListPopup.BUTTON_UNEQUIP);
	}

	/// <summary>Opens the popup of an item of the table (a gem in a slot), with that popup button type.</summary>
	public void OnPopupTable(int itemTableID, int buttonType)
	{
		_popup.ShowItemTable(itemTableID, buttonType);
	}

	public void OnSelectItemSingle(int gemTableID, bool isSelect)
	{
		// Removed first, so choosing a gem again does not add it twice.
		_selectGems.Remove(gemTableID);
		if (isSelect)
			_selectGems.Add(gemTableID);
	}

	/// <summary>Chooses the gems that the item's slots hold.</summary>
	public void OnSelectItemInlayDefault(int[] slots)
	{
		// Replaces the whole choice. Empty slots (0 or less) are left out.
		_selectGems = new List<int>(System.Array.FindAll(slots, id => id > 0));
	}

	/// <summary>
	/// Leaves the choosing of items to sell all at once.
	/// </summary>
	public void CancelEquipSellAll()
	{
		TopInfoUI.Instance._state = TopInfoUI.TopInfoUIState.kNone;
	}

	/// <summary>The list's items, each with its card (the gems' cards come with the gems' list); an item gone takes its card.</summary>
	public void RefreshCard()
	{
		// Cards whose item has left the inventory are destroyed first, inactive cards included.
		foreach (HeroItemCardSmall card in GetComponentsInChildren<HeroItemCardSmall>(true))
			if (!ItemInven.Instance.InfoLists.ContainsKey(int.Parse(card.gameObject.name.Substring(4))))
				Destroy(card.gameObject);
		_cardList = new List<ItemInfo>(ItemInven.Instance.InfoLists.Values);
		foreach (ItemInfo item in _cardList)
		{
			// Diamonds get no card.
			if (item.tableData.ItemType != ItemTypeEnum.kDiamond)
				Card(item.uid).UpdateCard(item.uid, false);
		}
	}

	/// <summary>The gems, each on the card of the bag's item that holds it, shown from the table.</summary>
	public void RefreshCardGem()
	{
		_gemList = new List<StoneInfo>(ItemInven.Instance.StoneList);
		foreach (StoneInfo gem in _gemList)
		{
			// A gem with no matching bag item gets no card.
			ItemInfo item = ItemInven.Instance.GetItemInfoByTableID(gem.stone_id);
			if (item != null)
				Card(item.uid).UpdateCardTable(gem.stone_id, false);
		}
	}

	// The card named "Item" and the item's uid, made the first time.
	HeroItemCardSmall Card(int uid)
	{
		// Found by name, so each uid keeps one card however often the list refreshes.
		Transform found = transform.Find("Item" + uid);
		GameObject card = found != null ? found.gameObject : NGUITools.AddChild(gameObject, _cardPrefab);
		card.name = "Item" + uid;
		return card.GetComponent<HeroItemCardSmall>();
	}
}
