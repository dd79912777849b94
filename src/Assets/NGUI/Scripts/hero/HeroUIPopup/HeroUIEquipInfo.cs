using UnityEngine;

/// <summary>
/// The equipment screen's hero panel: the hero chosen, and what is done with its items (put on, taken off,
/// sold, used, grown).
/// </summary>
public class HeroUIEquipInfo : MonoBehaviour
{
	public static HeroUIEquipInfo Instance;

	public UIDraggableCamera _scrollCamera;

	/// <summary>The chosen hero's card (its worn items) and status.</summary>
	public HeroEquipCard _heroCard;
	public UILabel _heroStatus;

	/// <summary>The effects played on a hero card when an EXP item is used on the hero.</summary>
	public GameObject ExpUseEffect;
	public GameObject ExpHeroEffect;

	/// <summary>The uid of the hero whose items the screen shows.</summary>
	public int SelectHeroCard;

	int _itemUID;

	void Awake()
	{
		Instance = this;
	}

	// The popup's no-fight potion is used with a send of its own, whose answer comes here too.
	void Start()
	{
		PacketManager.Instance.AddPacket(PacketType.Item_ConsumeUse, Recv_S2C_Item_Consume_Use);
	}

	/// <summary>Shows the hero chosen: its card and its status with what it wears.</summary>
	public void Refresh()
	{
		HeroInfo hero = HeroInven.Instance.GetHeroInfo(SelectHeroCard);
		_heroCard.UpdateCard(hero, false);
		HeroUIConst.HeroStatus status = HeroUIDataManager.Instance.HeroStatus(hero);
		_heroStatus.text = string.Format("{0:N0} / {1:N0} / {2:N0}", status.attack, status.defense, status.hp);
	}

	/// <summary>Puts the item on the hero chosen.</summary>
	public void OnEquip(int itemUID)
	{
		SendEquip(PacketType.Item_Equip_Hero, itemUID, Recv_S2C_Item_Equip_Hero);
	}

	/// <summary>Takes the item off its hero.</summary>
	public void OnUnEquip(int itemUID)
	{
		SendEquip(PacketType.Item_UnEquip_Hero, itemUID, Recv_S2C_Item_UnEquip_Hero);
	}

	void SendEquip(PacketType type, int itemUID, EventHandler recv)
	{
		C2S_Item_Equip_Hero data = new C2S_Item_Equip_Hero();
		data.hero_uid = SelectHeroCard;
		data.item_uid = itemUID;
		Send(type, data, recv);
	}

	// A request to the game server, waited for; its answer goes to recv.
	static void Send<T>(PacketType type, T data, EventHandler recv)
	{
		PacketManager.Instance.AddPacket(type, recv);

		CPacket packet = new CPacket();
		packet.AddBsonPacket(data, type);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	void Recv_S2C_Item_Equip_Hero(CPacket packet)
	{
		S2C_Item_Equip_Hero recv = packet.GetBsonPacket<S2C_Item_Equip_Hero>();
		ItemInfo worn = ItemInven.Instance.GetItemInfo(recv.item_uid);
		HeroInfo hero = HeroInven.Instance.GetHeroInfo(recv.hero_uid);
		int before = WornItem(hero, worn.tableData.ItemType);
		if (0 < before)
			ItemInven.Instance.UnEquipItem(before);
		ItemInven.Instance.EquipItem(recv.hero_uid, recv.item_uid);
		Refresh();
	}

	void Recv_S2C_Item_UnEquip_Hero(CPacket packet)
	{
		S2C_Item_Equip_Hero recv = packet.GetBsonPacket<S2C_Item_Equip_Hero>();
		ItemInven.Instance.UnEquipItem(recv.hero_uid, recv.item_uid);
		Refresh();
	}

	static int WornItem(HeroInfo hero, ItemTypeEnum type)
	{
		switch (type)
		{
			case ItemTypeEnum.kWeapon:
				return hero.weapon_id;
			case ItemTypeEnum.kArmor:
				return hero.armor_id;
			case ItemTypeEnum.kAccessory:
				return hero.accessory_id;
		}
		return 0;
	}

	/// <summary>Sells count of the item.</summary>
	public void OnEquipSell(int itemUID, int count)
	{
		_itemUID = itemUID;

		C2S_Item_Sell data = new C2S_Item_Sell();
		data.uid = itemUID;
		data.count = count;
		Send(PacketType.Item_Sell, data, Recv_S2C_Item_Sell);
	}

	void Recv_S2C_Item_Sell(CPacket packet)
	{
		S2C_Item_Sell recv = packet.GetBsonPacket<S2C_Item_Sell>();
		UserInfo.Instance.UserInfoData.gold = recv.gold;
		ItemInfo item = ItemInven.Instance.GetItemInfo(_itemUID);
		item.stack_count = recv.stack_count;
		if (item.stack_count <= 0)
			ItemInven.Instance.RemoveItem(_itemUID);
		HeroUIEquipList.Instance.RefreshCard();
	}

	/// <summary>Uses the item chosen in the list (all of its stack when all is set) on the hero chosen.</summary>
	public void Send_C2S_Item_Consume_Use(bool all)
	{
		C2S_Item_Consume_Use data = new C2S_Item_Consume_Use();
		data.uid = HeroUIEquipList.Instance.getSelectItemUid;
		data.all = all;
		data.hero_uid = SelectHeroCard;
		Send(PacketType.Item_ConsumeUse, data, Recv_S2C_Item_Consume_Use);
	}

	void Recv_S2C_Item_Consume_Use(CPacket packet)
	{
		S2C_Item_Consume_Use recv = packet.GetBsonPacket<S2C_Item_Consume_Use>();
		ItemInfo item = ItemInven.Instance.GetItemInfo(recv.uid);
		item.stack_count = recv.stack_count;
		if (item.stack_count <= 0)
			ItemInven.Instance.RemoveItem(recv.uid);

		HeroInfo hero = HeroInven.Instance.GetHeroInfo(recv.hero_uid);
		if (hero != null)
		{
			hero.level = recv.level;
			hero.exp = recv.exp;
			ExpUseEffect.SetActive(true);
			ExpHeroEffect.SetActive(true);
			Refresh();
		}
		HeroUIEquipList.Instance.RefreshCard();
	}

	/// <summary>Opens the item's enchant.</summary>
	public void OnClickEnchant(int itemUID)
	{
		HeroUIEquip.Instance.TurnOnItemState(HeroUIConst.EquipStateType.kStateUp, itemUID);
	}

	/// <summary>Opens the item's gem inlay.</summary>
	public void OnClickInlay(int itemUID)
	{
		HeroUIEquip.Instance.TurnOnItemState(HeroUIConst.EquipStateType.kStateInlay, itemUID);
	}
}
