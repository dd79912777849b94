/*
 * Keeps one client-side copy of the player's item inventory and refreshes it from server packets.
 * A full inventory reply replaces the raw item list, while change packets add, subtract or replace
 * items by uid. After each update the raw list is sorted in place and re-indexed into a uid-keyed
 * dictionary. Each hero's weapon, armor, accessory and attribute uids are then checked against
 * that index to mark equipped items and work out the hero's active set. Equip and unequip calls
 * write slot ids through HeroInven and recompute that hero's set. Per-category "new item"
 * timestamps are kept in PlayerPrefs per user id, and a stone list comes from its own packets.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Singleton component. The first Awake claims Instance and the object survives scene loads, so
/// other code reaches the inventory through Instance.
/// </summary>
public class ItemInven : MonoBehaviour
    {
	/// <summary>
	/// 아이템 인벤토리의 타입 별 갱신 시간을 저장하는 키 값
	/// </summary>
	private const string KEY_ITEM_CONSUME = "_ItemTabConsumeUpdateTime";
	/// <summary>
	/// Each key is appended to the login user id, so timestamps are stored per account. The index
	/// in _newSignUpdateTimes follows the order of these constants, from consume at 0 to jewel at
	/// 6.
	/// </summary>
	private const string KEY_ITEM_WEAPON = "_ItemTabWeaponUpdateTime";
	private const string KEY_ITEM_ARMOR = "_ItemTabArmorUpdateTime";
	private const string KEY_ITEM_ACCESSORY = "_ItemTabAccessoryUpdateTime";
	private const string KEY_ITEM_ATTRIBUTE = "_ItemTabAttributeUpdateTime";
	private const string KEY_ITEM_POTION = "_ItemTabPotionUpdateTime";
	private const string KEY_ITEM_JEWEL = "_ItemTabJewelUpdateTime";

	/// <summary>
	/// Matched against tableData.ID, not item_table_id, by SyncItemInfoByItemID and
	/// GetWipeOutTicket.
	/// </summary>
	private const int wipeOutTicket = 3501;

        public static ItemInven Instance = null;
        /// <summary>
        /// Uid-keyed index rebuilt from _itemInven.item after every server update. Its values are
        /// the same ItemInfo objects held in the raw list, so equipCharacter and stack changes made
        /// through either one are seen by both.
        /// </summary>
        private Dictionary<int, ItemInfo> _infoLists = new Dictionary<int, ItemInfo>();

        /// <summary>
        /// Raw server state: the item list plus item_inven_count. Change packets adjust the count
        /// locally, and full packets overwrite it.
        /// </summary>
        private CItemInvenData _itemInven = new CItemInvenData();

        /// <summary>
        /// Set true once a packet has been applied to the index. It is cleared by OnUpdate and when
        /// a full inventory request is sent, so callers can poll IsUpdate to learn when a reply has
        /// landed.
        /// </summary>
        private bool _update = false;
        /// <summary>
        /// Same polling flag for the stone list. It is cleared by Send_C2S_Item_Stone_Inven and set
        /// by Recv_S2C_Item_Stone_Inven.
        /// </summary>
        private bool _updateStone = false;


	/// <summary>
	/// 마지막으로 아이템 인벤토리 갱신을 한 시간
	/// </summary>
	private long[] _newSignUpdateTimes = new long[7];
	/// <summary>
	/// 갱신된 시간이 있는지에 체크한다.
	/// </summary>
	private bool _isUpdateTimeNewSign = false;
        /// <summary>
        /// Runs only after a full inventory packet has been applied, not after change packets.
        /// </summary>
        public BaseCallBack ItemCallBack = new BaseCallBack();

		/// <summary>
		/// Only written inside the IsExtendInventory getter, which recomputes it on each read.
		/// </summary>
		private bool _isExtendInventoryMax = false;
		private int _extendInventoryGrade = 0;

	/// <summary>
	/// Lazily filled cache for DefaultEnchantGradeSpriteName; empty or null means not yet looked
	/// up.
	/// </summary>
	private string _enchantGradeSpriteStr;

        /// <summary>
        /// True after the latest inventory or change packet has been applied and before the next
        /// OnUpdate or send.
        /// </summary>
        public bool IsUpdate   { get { return _update; } }

	public bool IsUpdateStone { get { return _updateStone; } }

	/// <summary>
	/// Gets the item inven.
	/// </summary>
	/// <value>The item inven.</value>
	public CItemInvenData ItemInvenData { get { return _itemInven; } }

	/// <summary>
	/// Gets the item inven max count.
	/// </summary>
	/// <value>The item inven max count.</value>
	public int InvenMaxCount {get {return _itemInven.item_inven_count;}}

	/// <summary>
	/// Gets the item count.
	/// </summary>
	/// <value>The item count.</value>
        public int ItemCount   { get { return _infoLists.Count; } }

	/// <summary>
	/// Gets the info lists.
	/// </summary>
	/// <value>The info lists.</value>
        public Dictionary<int, ItemInfo> InfoLists   { get { return _infoLists; } }

	/// <summary>
	/// Gets the item box count.
	/// </summary>
	/// <value>The item box count.</value>
	public int ItemBoxCount   { get { return _infoLists.Values.Count(data => data.equipCharacter == 0); } }

	/// <summary>
	/// Gets the extend inventory grade.
	/// </summary>
	/// <value>The extend inventory grade.</value>
		public int ExtendInventoryGrade {
			get { return _extendInventoryGrade; }
		}

	/// <summary>
	/// Gets a value indicating whether this instance is extend inventory.
	/// </summary>
	/// <value><c>true</c> if this instance is extend inventory; otherwise, <c>false</c>.</value>
	public bool IsExtendInventory {
		get{
			// True once the account's inventory purchase count reaches the global "BuyPacksackMax"
			// value. It is evaluated against current data on every read.
			_isExtendInventoryMax = UserInfo.Instance.UserInfoData.accountInfo.InvenTimes >= Table<GlobalTableData>.GetProperty("BuyPacksackMax").Note;
			return _isExtendInventoryMax;
		}
	}

	/// <summary>
	/// 석상 리스트.
	/// </summary>
	List<StoneInfo> _stoneList = new List<StoneInfo>();
	/// <summary>
	/// Gets or sets the stone list.
	/// </summary>
	/// <value>The stone list.</value>
	public List<StoneInfo> StoneList{ 
		get{ return _stoneList;}
		// Replaces the list reference. Recv_S2C_Item_Stone_Inven clears and refills whatever list
		// is current at that moment.
		set{ _stoneList = value;}
	}



        /// <summary>
        /// A later copy destroys its own GameObject and returns before touching Instance, so only
        /// the first one stays registered.
        /// </summary>
        void Awake()
        {
            if (Instance != null)
            {
                GameObject.Destroy(gameObject);
                return;
            }
            Instance = this;
            // Keeps the inventory alive across scene changes.
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Registers the packet handlers this component answers. The Item_Stone_Inven handler is
        /// registered lazily in Send_C2S_Item_Stone_Inven instead.
        /// </summary>
        void Start()
        {
            PacketManager.Instance.AddPacket(PacketType.Item_Inven, new EventHandler(Recv_S2C_Item_Inven));
            PacketManager.Instance.AddPacket(PacketType.Item_Changed, new EventHandler(Recv_S2C_Item_Change));
            PacketManager.Instance.AddPacket(PacketType.Item_Stone_Sell, new EventHandler(Recv_S2C_Item_Stone_Sell));
            PacketManager.Instance.AddPacket(PacketType.Item_Stone_Compose, new EventHandler(Recv_S2C_Item_Stone_Compose));
        }

        /// <summary>
        /// Requests the full inventory; the reply is handled by Recv_S2C_Item_Inven. bWait chooses
        /// SendPacketWaitRequest over the plain SendPacket.
        /// </summary>
        public void Send_C2S_Item_Inven(bool bWait = true)
        {
            OnUpdate();
            // Re-registers the reply handler when it is absent from the packet event table, so the
            // reply is still processed.
            if (!PacketManager.Instance._packetEvent.ContainsKey(PacketType.Item_Inven))
            {
                PacketManager.Instance.AddPacket(PacketType.Item_Inven, new EventHandler(Recv_S2C_Item_Inven));
            }
            
            CPacket packet = new CPacket();
            C2S_Item_Inven query = new C2S_Item_Inven();
            packet.AddBsonPacket<C2S_Item_Inven>(query, PacketType.Item_Inven);

            if (bWait)
            {
                ClientSocket.Instance.SendPacketWaitRequest(packet);
            }
            else
            {
                ClientSocket.Instance.SendPacket(packet);
            }

            
            // Cleared again after sending; Recv_S2C_Item_Inven sets it back to true once the reply
            // is applied.
            _update = false;
            
        }

		/// <summary>
		/// 용병 수량 정보 갱신 관련 아이템 종류
		/// </summary>
		/// <returns><c>true</c> if this instance is add itemcount the specified type; otherwise, <c>false</c>.</returns>
		/// <param name="type">Type.</param>
		private bool IsAddItemcount(ItemTypeEnum type){
		// Only items of these types move item_inven_count up or down in Recv_S2C_Item_Change.
		// Between full refreshes, the local count therefore changes only for these types.
		if ( type == ItemTypeEnum.kWeapon
			|| type == ItemTypeEnum.kArmor
			|| type == ItemTypeEnum.kAccessory
			|| type == ItemTypeEnum.kBuff
			|| type == ItemTypeEnum.kDrawHero
			|| type == ItemTypeEnum.kDrawEquip
			|| type == ItemTypeEnum.kDrawMaterial 
			|| type == ItemTypeEnum.kEvolution
			|| type == ItemTypeEnum.kShield
			|| type == ItemTypeEnum.kGuildCoin
			|| type == ItemTypeEnum.kGuildFeed
			|| type == ItemTypeEnum.KSpecialization
			|| type == ItemTypeEnum.KSpecialScroll
			|| type == ItemTypeEnum.kDrawItem
			|| type == ItemTypeEnum.kEquipIntensify
			|| type == ItemTypeEnum.kAlterName
			|| type == ItemTypeEnum.kAlterGuildName
			|| type == ItemTypeEnum.StoreDraw
			|| type == ItemTypeEnum.kHeroInheritStone
			|| type == ItemTypeEnum.kAttribute
			|| type == ItemTypeEnum.kFragment
			|| type == ItemTypeEnum.kExp
			|| type == ItemTypeEnum.kUniversalFragment
			|| type == ItemTypeEnum.kHeroFragment
			|| type == ItemTypeEnum.kBuildMaterial
			|| type == ItemTypeEnum.kMopUp
			|| type == ItemTypeEnum.kPhysicalPower
			|| type == ItemTypeEnum.kGiftBag
			|| type == ItemTypeEnum.kNoFight
			|| type == ItemTypeEnum.HeroStrongStone
		) return true;
		else return false;
	}

        /// <summary>
        /// Applies a delta from the server in a fixed order: adds, then deletions, then
        /// replacements, each matched by uid in the raw list. The index and hero equipment are
        /// rebuilt afterward.
        /// </summary>
        public void Recv_S2C_Item_Change(CPacket packet)
        {
            S2C_Item_Changed itemChange = packet.GetBsonPacket<S2C_Item_Changed>();

            if (itemChange.addItems != null && itemChange.addItems.Length > 0)
            {
                for (int i = 0; i < itemChange.addItems.Length; ++i)
                {
                    // A uid already in the list has its stack_count overwritten with the server
                    // value instead of being added again. Only a new uid grows the count.
                    ItemInfo search = _itemInven.item.Find(rsh => rsh.uid == itemChange.addItems[i].uid);
                    if( search == null )
                    {
                        _itemInven.item.Add(itemChange.addItems[i]);
						if(IsAddItemcount(itemChange.addItems[i].tableData.ItemType)){	_itemInven.item_inven_count ++;}
                    }
                    else
                    {
                        // 조제법이나 재료아이템은 이미 캐쉬에 4번일대 또 패킷으로 받으면 또추가돼서 합이 16이되버림
                        search.stack_count = itemChange.addItems[i].stack_count;
                    }
                }
            }

            if (itemChange.delItems != null && itemChange.delItems.Length > 0)
            {
                for (int i = 0; i < itemChange.delItems.Length; ++i)
                {
                    ItemInfo search = _itemInven.item.Find(rsh => rsh.uid == itemChange.delItems[i].uid);
                    if( search != null )
                    {
                        // Deletions subtract from the stack. For example, a stack of 5 with count
                        // 2 leaves 3 and stays; with count 5 it reaches 0, so the entry is removed
                        // and, for a counted type, item_inven_count drops by one. A uid not found
                        // is ignored.
                        search.stack_count -= itemChange.delItems[i].count;
                        if (search.stack_count <= 0)
                        {
                            _itemInven.item.Remove(search);
                            if (IsAddItemcount(search.tableData.ItemType))
                                _itemInven.item_inven_count--;
                        }
                    }
                }
            }

            if (itemChange.modifyItems != null && itemChange.modifyItems.Length > 0)
            {
                for (int i = 0; i < itemChange.modifyItems.Length; ++i)
                {
                    ItemInfo search = _itemInven.item.Find(rsh => rsh.uid == itemChange.modifyItems[i].uid);
                    if (search != null)
                    {
                        // The old object is swapped for the server's object, which goes to the end
                        // of the list. Its equipCharacter is restored by UpdateEquipItems below. A
                        // uid not in the list is not added.
                        _itemInven.item.Remove(search);
                        _itemInven.item.Add(itemChange.modifyItems[i]);
                    }
                }
            }

            // The order matters. The index must be emptied first because Dictionary.Add throws on
            // a duplicate uid. UpdateEquipItems then reads the freshly built index.
            ClearInfoList();
            UpdateInfoLists();
            UpdateEquipItems();
            _update = true;
        }

        /// <summary>
        /// Replaces the whole local inventory with the server's list and count, rebuilds the index
        /// and equipment, then notifies callbacks and the open UI screens.
        /// </summary>
        public void Recv_S2C_Item_Inven(CPacket packet)
        {
            S2C_Item_Inven list = packet.GetBsonPacket<S2C_Item_Inven>();

            if (_itemInven.item != null)
            {
                _itemInven.item.Clear();
            }
            else
            {
                _itemInven.item = new List<ItemInfo>();
            }
            // ToList builds a new list from the packet array, so the local list is never the
            // packet's own array.
            _itemInven.item = list.item.ToList<ItemInfo>();
            _itemInven.item_inven_count = list.item_inven_count;
            ClearInfoList();
            UpdateInfoLists();
            UpdateEquipItems();
            _update = true;
            // Callbacks fire only after the index and equip flags are rebuilt, so they see
            // consistent data.
            ItemCallBack.ExecuteCallBack();

            // When the equipment sell-all or specialize screen is showing, it is refreshed from
            // the new inventory.
            if (TopInfoUI.Instance && TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kEquipSellAllReady)
            {
                HeroUIEquipList.Instance.CancelEquipSellAll();
                HeroUIEquipList.Instance.RefreshCard();
            }
            else if (TopInfoUI.Instance && TopInfoUI.Instance._state == TopInfoUI.TopInfoUIState.kSpecialize)
            {
                HeroSpecializeUI.Instance.RefreshDetail();
            }
        }

        public bool IsHaveTownBattleSpeedUpItem()
        {
            // Looks at item type only, not stack_count.
            ItemInfo itemInfo = _itemInven.item.Find(rsh => rsh.tableData.ItemType == ItemTypeEnum.kPlunderSpeed);
            if (itemInfo != null)
                return true;

            return false;
        }

        /// <summary>
        /// Searches the raw list and returns the first entry with this table id, or null.
        /// </summary>
        public ItemInfo GetItem(int itemid)
        {
            if (_itemInven.item == null) return null;
            return _itemInven.item.Find(rsh => rsh.item_table_id == itemid);
        }

        public ItemInfo GetEventGatherItem(int item_table_id)
        {
            // Both the gather-coin type and the table ID must match.
            return _itemInven.item.Find(rsh => rsh.tableData.ItemType == ItemTypeEnum.kGatherCoin && rsh.tableData.ID == item_table_id);
        }

        /// <summary>
        /// Sums stack_count across every entry with this table id; for example, stacks of 10 and 4
        /// give 14. Inventory-type items have their item_table_id shifted by UpdateInfoLists, so
        /// they match their shifted id.
        /// </summary>
        public int GetItemCountByTableID(int tableID)
        {
            int count = 0;
            for (int i = 0; i < _itemInven.item.Count; i++)
            {
                if (_itemInven.item[i].item_table_id == tableID)
                    count += _itemInven.item[i].stack_count;
            }

            return count;
        }

        /// <summary>
        /// Returns the first raw-list entry with this table id, or null; stacks are not combined.
        /// </summary>
        public ItemInfo GetItemInfoByTableID(int tableID)
        {
            for (int i = 0; i < _itemInven.item.Count; i++)
            {
                if (_itemInven.item[i].item_table_id == tableID)
                    return _itemInven.item[i];
            }

            return null;
        }

        /// <summary>
        /// Lets a caller mark the current data as consumed before waiting for the next update.
        /// </summary>
        public void OnUpdate()
        {
            _update = false;
        }

        /// <summary>
        /// For every hero, checks the weapon, armor and accessory uids against the index and asks
        /// HeroInven to reset any slot whose item is gone. It then marks each found item with the
        /// hero's uid and works out an active set id.
        /// </summary>
        private void UpdateEquipItems()
        {
            if(_infoLists != null && HeroInven.Instance != null && HeroInven.Instance.InfoLists != null)
            {
                // HeroCount() is the loop bound over the hero array taken from HeroInvenData.hero.
                int cnt = HeroInven.Instance.HeroCount();
                HeroInfo[] heros = HeroInven.Instance.HeroInvenData.hero.ToArray();
                HeroInfo hero;
                int[] equipItems = new int[4];
                int uid = 0;
                List<int[]> setIdAndCount = new List<int[]>();
                ItemInfo itemInfo;

                for(int i=0; i<cnt; ++i)
                {
                    hero = heros[i];
                    // 무기
                    uid = 0;
                    if(0 < hero.weapon_id)
                    {
                        if(_infoLists.ContainsKey(hero.weapon_id))
                        {
                            uid = hero.weapon_id;
                        }
                        else
                        {
                            HeroInven.Instance.ResetHeroEquipItem(hero.uid, ItemTypeEnum.kWeapon);
                        }
                    }
                    equipItems[0] = uid;

                    // 갑옷
                    uid = 0;
                    if(0 < hero.armor_id)
                    {
                        if(_infoLists.ContainsKey(hero.armor_id))
                        {
                            uid = hero.armor_id;
                        }
                        else
                        {
                            HeroInven.Instance.ResetHeroEquipItem(hero.uid, ItemTypeEnum.kArmor);
                        }
                    }
                    equipItems[1] = uid;

                    //악세사리
                    uid = 0;
                    if(0 < hero.accessory_id)
                    {
                        if(_infoLists.ContainsKey(hero.accessory_id))
                        {
                            uid = hero.accessory_id;
                        }
                        else
                        {
                            HeroInven.Instance.ResetHeroEquipItem(hero.uid, ItemTypeEnum.kAccessory);
                        }
                    }
                    equipItems[2] = uid;

                    // 속성석
                    uid = 0;
                    // The attribute slot is taken as is, without an index check or reset. The
                    // marking loop below still skips it when its uid is absent.
                    if(0 < hero.attribute_id)
                    {
                        uid = hero.attribute_id;
                    }
                    equipItems[3] = uid;

                    // Collects a (SetID, SetCount) pair for each equipped, indexed item that
                    // belongs to a set.
                    setIdAndCount.Clear();
                    for(int j=0; j<equipItems.Length; ++j)
                    {
                        uid = equipItems[j];
                        if(0 < uid)
                        {
                            if(_infoLists.ContainsKey(uid))
                            {
                                _infoLists[uid].equipCharacter = hero.uid;

                                itemInfo = _infoLists[uid];
                                if(itemInfo != null && 0 < itemInfo.tableData.SetID)
                                {
                                    setIdAndCount.Add(new int[2] { itemInfo.tableData.SetID, itemInfo.tableData.SetCount });
                                }
                            }
                        }
                    }

                    // An entry is tried only if its required count is no more than the entries
                    // from its position onward. Its matches are counted from that position
                    // forward. For example, [(7,3),(7,3),(9,2),(7,3)] qualifies set 7 at position
                    // 0. There is no break here, so a later qualifying entry would overwrite
                    // SetItemID, and no qualifying set leaves SetItemID as it was.
                    if(0 < setIdAndCount.Count)
                    {
                        int setId = 0;
                        for(int outer=0; outer<setIdAndCount.Count; ++outer)
                        {
                            if(0 < setIdAndCount.ElementAt(outer)[0])
                            {
                                if(setIdAndCount.ElementAt(outer)[1] <= (setIdAndCount.Count - outer))
                                {
                                    int setItemCnt = 1;
                                    setId = setIdAndCount.ElementAt(outer)[0];

                                    for(int inner=outer+1; inner<setIdAndCount.Count; ++inner)
                                    {
                                        if(setId == setIdAndCount.ElementAt(inner)[0])
                                        {
                                            ++setItemCnt;
                                        }
                                    }

                                    if(setItemCnt >= setIdAndCount.ElementAt(outer)[1])
                                    {
                                        HeroInven.Instance.InfoLists[hero.uid].SetItemID = setId;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Debug.Log("Abort execute method [not prepare variables]");
            }
        }

        /// <summary>
        /// Sorts the raw list in place, because allItems is the same list object. It then moves
        /// inventory-type and plunder-speed items to the end and adds every entry to the index. An
        /// empty list leaves the index empty.
        /// </summary>
        private void UpdateInfoLists()
        {
            if(_itemInven != null && 0 < _itemInven.item.Count)
            {
                ItemInfo itemData;
                List<ItemInfo> allItems = new List<ItemInfo>();

                // 전체 인벤토리 
                if(_itemInven.item != null && 0 < _itemInven.item.Count)
                {
                    allItems = _itemInven.item;

                    if(1 < allItems.Count)
                    {
                        // Sorting and the move step run only when there are at least two items; a
                        // single item is indexed directly.
                        allItems.Sort((ItemInfo x, ItemInfo y) => ItemSort(x,y));

                        List<int> inventoryItemIndex = new List<int>();
                        for (int i = 0; i < allItems.Count; ++i)
                        {
                            if (allItems[i] != null)
                            {
                                if (allItems[i].tableData != null && allItems[i].tableData.ItemType== ItemTypeEnum.kInventory)
                                {
                                    // Adds the enchant offset to the table id once per object,
                                    // guarded by isEnchantInTableId, because objects survive
                                    // change packets and this runs after each one. For example, id
                                    // 100 with enchant 3 becomes 102.
                                    if (!allItems[i].isEnchantInTableId)
                                        allItems[i].item_table_id += ( allItems[i].enchant - 1 );
                                    allItems[i].isEnchantInTableId = true;
                                    inventoryItemIndex.Add(i);
                                }
                                else if (allItems[i].tableData.ItemType == ItemTypeEnum.kPlunderSpeed)
                                {
                                    inventoryItemIndex.Add(i);
                                }
                            }
                        }

                        if (0 < inventoryItemIndex.Count)
                        {
                            ItemInfo temp;
                            // Walks the collected indices from last to first, so each removal
                            // leaves earlier indices valid. Each item is appended in turn, which
                            // puts the moved items at the end in reverse order: A B C D E F with C
                            // and F moved becomes A B D E F C.
                            for (int i = inventoryItemIndex.Count - 1; 0 <= i; --i)
                            {
                                temp = allItems[inventoryItemIndex[i]];
                                allItems.RemoveAt(inventoryItemIndex[i]);
                                allItems.Insert(allItems.Count, temp);
                            }
                        }
                    }
                    
                    for (int i = 0; i < allItems.Count; ++i)
                    {
                        if (allItems[i] != null)
                        {
                            itemData = allItems[i];
                            if (itemData != null)
                            {
                                // Dictionary.Add throws on a duplicate uid, which is why
                                // ClearInfoList must run first.
                                _infoLists.Add(itemData.uid, itemData);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Comparison for a descending sort: higher Grade first, then higher ItemGrade, then higher
        /// enchant, with 0 when all three tie. Grade 3 against Grade 2 returns -1, so the Grade 3
        /// item comes first. Any null item or tableData returns 1.
        /// </summary>
        private int ItemSort(ItemInfo src, ItemInfo dest)
        {
            if (src != null && src.tableData != null && dest != null && dest.tableData != null)
            {
                if (src.tableData.Grade > dest.tableData.Grade)
                {
                    return -1;
                }
                else if (src.tableData.Grade == dest.tableData.Grade)
                {
                    if (src.tableData.ItemGrade > dest.tableData.ItemGrade)
                    {
                        return -1;
                    }
                    else if (src.tableData.ItemGrade == dest.tableData.ItemGrade)
                    {
                        if (src.enchant > dest.enchant)
                        {
                            return -1;
                        }
                        else if (src.enchant == dest.enchant)
                        {
                            return 0;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                return 1;
            }
        }

        private void ClearInfoList()
        {
            // Does nothing on an already empty index.
            if(_infoLists != null && 0 < _infoLists.Count)
            {
                _infoLists.Clear();
            }
        }

        public bool GetItemInfo(int uid, out ItemInfo item)
        {
            // A uid of zero or less always yields false and a null item.
            if(0 < uid && _infoLists.ContainsKey(uid))
            {
                item = _infoLists[uid];
                return true;
            }
            item = null;
            return false;
        }

    public ItemInfo GetItemInfo(int itemUID)
    {
        ItemInfo result = null;

        // Returns null when the uid is not indexed.
        if(InfoLists.TryGetValue(itemUID, out result)){
            return result;
        }

        return result;
    }

        /// <summary>
        /// Removes the item from both the raw list and the index. If the hero recorded in
        /// equipCharacter still holds this uid in the matching weapon, armor or accessory slot,
        /// that slot is set to 0. An attribute item changes no slot here, and item_inven_count is
        /// not adjusted.
        /// </summary>
        public bool RemoveItem(int uid)
        {
            ItemInfo item = _itemInven.item.Find(rsh => rsh.uid == uid);
            if (item != null)
            {
                if(item != null)
                {
                    int heroUID = item.equipCharacter;
                    HeroInfo heroInfo = HeroInven.Instance.GetHeroInfo(heroUID);
                    if(heroInfo != null)
                    {
                        if(item.tableData.ItemType == ItemTypeEnum.kWeapon && heroInfo.weapon_id == item.uid) {
                            heroInfo.weapon_id = 0;
                        } else if(item.tableData.ItemType == ItemTypeEnum.kArmor && heroInfo.armor_id == item.uid) {
                            heroInfo.armor_id = 0;
                        } else if(item.tableData.ItemType == ItemTypeEnum.kAccessory && heroInfo.accessory_id == item.uid) {
                            heroInfo.accessory_id = 0;
                        } else if(item.tableData.ItemType == ItemTypeEnum.kAttribute && heroInfo.attribute_id == item.uid) {
                        }
                    }
                    heroInfo = null;
                }
                _itemInven.item.Remove(item);
                _infoLists.Remove(uid);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Touches only the index, not the raw list. It rejects a uid of zero or less and an
        /// existing uid, so it never overwrites an entry.
        /// </summary>
        public bool AddItem(int uid, ItemInfo itemData)
        {
            if(0 < uid && !_infoLists.ContainsKey(uid))
            {
                _infoLists.Add(uid, itemData);
                return true;
            }
            return false;
        }

        public bool IsExist(int uid)
        {
            return _infoLists.ContainsKey(uid);
        }

        /// <summary>
        /// Both uids must be positive and present in their indexes; otherwise nothing changes and a
        /// debug line is logged. An attribute item writes no slot, but equipCharacter is still set.
        /// </summary>
        public void EquipItem(int heroUID, int itemUID)
        {
            if(0 < heroUID && 0 < itemUID && HeroInven.Instance != null && _infoLists.ContainsKey(itemUID) && HeroInven.Instance.InfoLists.ContainsKey(heroUID))
            {
              ItemTypeEnum enumType = _infoLists[itemUID].tableData.ItemType;
                
              // Called before the slot id is written, so FightRatioUI still sees the hero's
              // previous equipment.
              FightRatioUI.Instance.SetEquip(HeroInven.Instance.InfoLists[heroUID], enumType, itemUID, heroUID);
                if (enumType == ItemTypeEnum.kWeapon)
                {
                    HeroInven.Instance.InfoLists[heroUID].weapon_id = itemUID;
                }
                else if (enumType == ItemTypeEnum.kArmor)
                {
                    HeroInven.Instance.InfoLists[heroUID].armor_id = itemUID;
                }
                else if (enumType == ItemTypeEnum.kAccessory)
                {
                    HeroInven.Instance.InfoLists[heroUID].accessory_id = itemUID;
                }
                else if (enumType == ItemTypeEnum.kAttribute)
                {
                }
                _infoLists[itemUID].equipCharacter = heroUID;
                // Recomputes the hero's set from the updated slots.
                VerifySetItem(heroUID);
            } else {
                Debug.Log("Not prepare basic variables");
            }
        }

        /// <summary>
        /// Finds the hero from the item's own equipCharacter and resets the slot for the item's
        /// type. This overload makes no FightRatioUI call. When equipCharacter is 0, VerifySetItem
        /// does nothing because it needs a positive uid.
        /// </summary>
        public void UnEquipItem(int itemUID)
        {
            if(0 < itemUID && HeroInven.Instance != null && _infoLists.ContainsKey(itemUID))
            {
                ItemInfo itemInfo = _infoLists[itemUID];
                int heroUID = itemInfo.equipCharacter;
                ItemTypeEnum enumType = itemInfo.tableData.ItemType;
                if(enumType == ItemTypeEnum.kWeapon) { HeroInven.Instance.ResetHeroEquipItem(heroUID, enumType); }
                else if(enumType == ItemTypeEnum.kArmor) { HeroInven.Instance.ResetHeroEquipItem(heroUID, enumType); }
                else if(enumType == ItemTypeEnum.kAccessory) { HeroInven.Instance.ResetHeroEquipItem(heroUID, enumType); }
                else if(enumType == ItemTypeEnum.kAttribute) { HeroInven.Instance.ResetHeroEquipItem(heroUID, enumType); }
                itemInfo.equipCharacter = 0;
                VerifySetItem(heroUID);
            }
        }

        /// <summary>
        /// Unequips from a named hero. FightRatioUI.SetUnEquip runs after ResetHeroEquipItem and
        /// indexes InfoLists directly, so the hero uid must be a key there.
        /// </summary>
        public void UnEquipItem(int heroUID, int itemUID)
        {
            if(0 < heroUID && 0 < itemUID && HeroInven.Instance != null && _infoLists.ContainsKey(itemUID))
            {
                ItemInfo itemInfo = _infoLists[itemUID];
                ItemTypeEnum enumType = itemInfo.tableData.ItemType;
                if(enumType == ItemTypeEnum.kWeapon)
                    HeroInven.Instance.ResetHeroEquipItem(heroUID, enumType);
                else if(enumType == ItemTypeEnum.kArmor)
                    HeroInven.Instance.ResetHeroEquipItem(heroUID, enumType);
                else if(enumType == ItemTypeEnum.kAccessory)
                    HeroInven.Instance.ResetHeroEquipItem(heroUID, enumType);
                else if(enumType == ItemTypeEnum.kAttribute)
                    HeroInven.Instance.ResetHeroEquipItem(heroUID, enumType);

                FightRatioUI.Instance.SetUnEquip(HeroInven.Instance.InfoLists[heroUID], enumType, itemUID, heroUID);
                itemInfo.equipCharacter = 0;
                VerifySetItem(heroUID);
            }
        }

		/// <summary>
		/// 등록한 ItemInfo의 new 표시 아이템을 찾는다.
		/// </summary>
		/// <returns><c>true</c>, if new sign was checked, <c>false</c> otherwise.</returns>
		public bool CheckNewSign(){
			// Timestamps are loaded on first use. Items are checked only when the load returned 2,
			// meaning every key already existed. After a load that had to seed keys with the
			// current time, no item can be newer and the check is skipped. It returns true at the
			// first unequipped item created after its category's stored time; for example, a
			// weapon created at 1200 against a stored 1000 returns true.
			if(_isUpdateTimeNewSign || 1 < LoadNewSignUpdateTime()){
				ItemInfo info = null;
				for(var i = 0; i < _itemInven.item.Count; i++){
					info = _itemInven.item[i];
					if(info != null && info.equipCharacter == 0){
						// UseItem value 4 is tested before the item-type branches, so such an item
						// always uses slot 0 whatever its type. Slot 6 is never compared in this
						// method.
						if(info.tableData.UseItem == 4){
							if(0L < info.create_time && _newSignUpdateTimes[0] < info.create_time){
								return true;
							}
							continue;
						} else if(info.tableData.ItemType == ItemTypeEnum.kWeapon){
							if(0L < info.create_time && _newSignUpdateTimes[1] < info.create_time){
								return true;
							}
							continue;
						} else if(info.tableData.ItemType == ItemTypeEnum.kArmor){
							if(0L < info.create_time && _newSignUpdateTimes[2] < info.create_time){
								return true;
							}
							continue;
						} else if(info.tableData.ItemType == ItemTypeEnum.kAccessory){
							if(0L < info.create_time && _newSignUpdateTimes[3] < info.create_time){
								return true;
							}
							continue;
						} else if(info.tableData.ItemType == ItemTypeEnum.kAttribute){
							if(0L < info.create_time && _newSignUpdateTimes[4] < info.create_time){
								return true;
							}
							continue;
						} else if(info.tableData.UseItem == 5){
							if(0L < info.create_time && _newSignUpdateTimes[5] < info.create_time){
								return true;
							}
							continue;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// new 표시할 마지막 아이템의 타입별 최신화한 시간을 읽어온다.
		/// </summary>
		/// <returns>The new sign update time.</returns>
		private int LoadNewSignUpdateTime(){
			// Returns 0 when the login result, user id or server time is unavailable. Otherwise
			// every missing key is seeded with the current server time, which makes the result 1
			// and saves PlayerPrefs; the result is 2 when all seven keys were read. long.Parse
			// throws if a stored value is not numeric.
			int result = 0;
			if(_itemInven != null && _itemInven.item != null && ClientSocket.Instance != null && ClientSocket.Instance._loginResult != null){
				var userId = ClientSocket.Instance._loginResult.userID;
				var currentTime = GameUtil.GetServerTimeToSeconds();
				if(!string.IsNullOrEmpty(userId) && 0 < currentTime){
					result = 2;
					if(PlayerPrefs.HasKey(userId + KEY_ITEM_CONSUME )){
						_newSignUpdateTimes[0] = long.Parse(PlayerPrefs.GetString(userId + KEY_ITEM_CONSUME));
					} else {
						_newSignUpdateTimes[0] = currentTime;
						PlayerPrefs.SetString(userId + KEY_ITEM_CONSUME, currentTime.ToString());
						result = 1;
					}

					if(PlayerPrefs.HasKey(userId + KEY_ITEM_WEAPON )){
						_newSignUpdateTimes[1] = long.Parse(PlayerPrefs.GetString(userId + KEY_ITEM_WEAPON));
					} else {
						_newSignUpdateTimes[1] = currentTime;
						PlayerPrefs.SetString(userId + KEY_ITEM_WEAPON, currentTime.ToString());
						result = 1;
					}

					if(PlayerPrefs.HasKey(userId + KEY_ITEM_ARMOR )){
						_newSignUpdateTimes[2] = long.Parse(PlayerPrefs.GetString(userId + KEY_ITEM_ARMOR));
					} else {
						_newSignUpdateTimes[2] = currentTime;
						PlayerPrefs.SetString(userId + KEY_ITEM_ARMOR, currentTime.ToString());
						result = 1;
					}

					if(PlayerPrefs.HasKey(userId + KEY_ITEM_ACCESSORY )){
						_newSignUpdateTimes[3] = long.Parse(PlayerPrefs.GetString(userId + KEY_ITEM_ACCESSORY));
					} else {
						_newSignUpdateTimes[3] = currentTime;
						PlayerPrefs.SetString(userId + KEY_ITEM_ACCESSORY, currentTime.ToString());
						result = 1;
					}

					if(PlayerPrefs.HasKey(userId + KEY_ITEM_ATTRIBUTE )){
						_newSignUpdateTimes[4] = long.Parse(PlayerPrefs.GetString(userId + KEY_ITEM_ATTRIBUTE));
					} else {
						_newSignUpdateTimes[4] = currentTime;
						PlayerPrefs.SetString(userId + KEY_ITEM_ATTRIBUTE, currentTime.ToString());
						result = 1;
					}

					if(PlayerPrefs.HasKey(userId + KEY_ITEM_POTION )){
						_newSignUpdateTimes[5] = long.Parse(PlayerPrefs.GetString(userId + KEY_ITEM_POTION));
					} else {
						_newSignUpdateTimes[5] = currentTime;
						PlayerPrefs.SetString(userId + KEY_ITEM_POTION, currentTime.ToString());
						result = 1;
					}

					if(PlayerPrefs.HasKey(userId + KEY_ITEM_JEWEL )){
						_newSignUpdateTimes[6] = long.Parse(PlayerPrefs.GetString(userId + KEY_ITEM_JEWEL));
					} else {
						_newSignUpdateTimes[6] = currentTime;
						PlayerPrefs.SetString(userId + KEY_ITEM_JEWEL, currentTime.ToString());
						result = 1;
					}
					
					// Set for both the 1 and 2 results, so later calls use the cached array
					// instead of reading PlayerPrefs again.
					_isUpdateTimeNewSign = true;
					if(result == 1){
						PlayerPrefs.Save();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// 등록된 아이템 타입별 최신화 한 시간을 가져온다.
		/// </summary>
		/// <returns>The update time new sign.</returns>
		public long[] GetUpdateTimeNewSign(){
			// Returns the internal array itself, so a caller's writes change the cached times.
			// Returns null only when loading could not run.
			if(_isUpdateTimeNewSign){
				return _newSignUpdateTimes;
			}
			if(0 < LoadNewSignUpdateTime()){
				return _newSignUpdateTimes;
			}
			return null;
		}
			
		/// <summary>
		/// 등록된 아이템 타입의 갱신시간을 갱신해준다.
		/// </summary>
		/// <param name="itemType">Item type.</param>
		public void SetUpdateTimeNewSign(ItemTypeEnum itemType){
			// Sets the category's time to now in memory and in PlayerPrefs, saving at once.
			// kFragment maps to slot 5 under the potion key and kDiamond to slot 6 under the jewel
			// key. Other types are ignored.
			if(ClientSocket.Instance != null && ClientSocket.Instance._loginResult != null){
				var userId = ClientSocket.Instance._loginResult.userID;
				var currentTime = GameUtil.GetServerTimeToSeconds();
				switch(itemType)
				{
				case ItemTypeEnum.kConsume:
					_newSignUpdateTimes[0] = currentTime;
					PlayerPrefs.SetString(userId + KEY_ITEM_CONSUME, currentTime.ToString());
					PlayerPrefs.Save();
					break;
				case ItemTypeEnum.kWeapon:
					_newSignUpdateTimes[1] = currentTime;
					PlayerPrefs.SetString(userId + KEY_ITEM_WEAPON, currentTime.ToString());
					PlayerPrefs.Save();
					break;
				case ItemTypeEnum.kArmor:
					_newSignUpdateTimes[2] = currentTime;
					PlayerPrefs.SetString(userId + KEY_ITEM_ARMOR, currentTime.ToString());
					PlayerPrefs.Save();
					break;
				case ItemTypeEnum.kAccessory:
					_newSignUpdateTimes[3] = currentTime;
					PlayerPrefs.SetString(userId + KEY_ITEM_ACCESSORY, currentTime.ToString());
					PlayerPrefs.Save();
					break;
				case ItemTypeEnum.kAttribute:
					_newSignUpdateTimes[4] = currentTime;
					PlayerPrefs.SetString(userId + KEY_ITEM_ATTRIBUTE, currentTime.ToString());
					PlayerPrefs.Save();
					break;
				case ItemTypeEnum.kFragment:
					_newSignUpdateTimes[5] = currentTime;
					PlayerPrefs.SetString(userId + KEY_ITEM_POTION, currentTime.ToString());
					PlayerPrefs.Save();
					break;
				case ItemTypeEnum.kDiamond:
					_newSignUpdateTimes[6] = currentTime;
					PlayerPrefs.SetString(userId + KEY_ITEM_JEWEL, currentTime.ToString());
					PlayerPrefs.Save();
					break;
				}
			}
		}

		/// <summary>
		/// 아이템 인벤토리의 소비 6타입의 아이템인지. 장착이 안된 경우
		/// </summary>
		/// <returns><c>true</c> if this instance town item inven in six type the specified itemInfo; otherwise, <c>false</c>.</returns>
		/// <param name="itemInfo">Item info.</param>
		public bool townItemInvenInSixType(ItemInfo itemInfo){
			// kBuff items are excluded even when their UseItem value would match.
			if(0 < itemInfo.equipCharacter) { return false; } // 이미 캐릭터에 장착이 되어 있으면 새로운 표시를 하지 않는다.
			if(itemInfo.tableData.ItemType != ItemTypeEnum.kBuff) {
				if(itemInfo.tableData.UseItem == 4 || itemInfo.tableData.ItemType == ItemTypeEnum.kWeapon 
				   || itemInfo.tableData.ItemType == ItemTypeEnum.kArmor || itemInfo.tableData.ItemType == ItemTypeEnum.kAccessory 
				   || itemInfo.tableData.ItemType == ItemTypeEnum.kAttribute || itemInfo.tableData.UseItem == 5 
				   || itemInfo.tableData.ItemType == ItemTypeEnum.kDrawEquip || itemInfo.tableData.ItemType == ItemTypeEnum.kDrawHero 
				   || itemInfo.tableData.ItemType == ItemTypeEnum.kDrawItem || itemInfo.tableData.ItemType == ItemTypeEnum.kDiamond) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 서버로 받아온 인벤토리에서 아이템 테이블 ID로 해당 아이템을 찾아 새로 갱신해준다.
		/// </summary>
		/// <param name="count">Count.</param>
		public void SyncItemInfoByItemID(int count){
			// The count becomes the stack_count of the first matching entry. The index is not
			// rebuilt, but it holds the same object and sees the new value.
			ItemInfo info = _itemInven.item.Find(rsh => rsh.tableData.ID == wipeOutTicket);
			if(info != null) { info.stack_count = count; }
		}

		/// <summary>
		/// 일소의 증표가 몇 개인지 
		/// </summary>
		/// <returns>The wipe out ticket.</returns>
		public int GetWipeOutTicket(){
			int result = 0;
			// Returns the first matching entry's stack, or 0 when none is held.
			ItemInfo info = _itemInven.item.Find(rsh => rsh.tableData.ID == wipeOutTicket);
			if(info != null) { result = info.stack_count; }
			return result;
		}
			
		/// <summary>
		/// 용병 세트 장비를 검증하여 장비에 적용.
		/// </summary>
		/// <param name="heroUID">Hero U I.</param>
	private void VerifySetItem(int heroUID) {
		// Recomputes the set for one hero. SetItemID is reset to 0 first, then the same
		// forward-count scan as UpdateEquipItems runs, stopping at the first qualifying set. The
		// hero must be a key of HeroInven.Instance.InfoLists because the indexer is used directly.
		// Slot uids are not validated here; an uid missing from the index is simply skipped.
		if(0 < heroUID && _infoLists != null && HeroInven.Instance != null && HeroInven.Instance.InfoLists != null)
		{
			HeroInfo hero;
			int[] equipItems = new int[4];
			int uid = 0;
			List<int[]> setIdAndCount = new List<int[]>();
			ItemInfo itemInfo;

			hero = HeroInven.Instance.InfoLists[heroUID];
			HeroInven.Instance.InfoLists[heroUID].SetItemID = 0;
			equipItems[0] = hero.weapon_id;
			equipItems[1] = hero.armor_id;
			equipItems[2] = hero.accessory_id;
			equipItems[3] = hero.attribute_id;

			setIdAndCount.Clear();
			for(int j=0; j<equipItems.Length; ++j)
			{
				uid = equipItems[j];
				if(0 < uid)
				{
					if(_infoLists.ContainsKey(uid))
					{
						itemInfo = _infoLists[uid];
						if(itemInfo != null && 0 < itemInfo.tableData.SetID)
						{
							setIdAndCount.Add(new int[2] { itemInfo.tableData.SetID, itemInfo.tableData.SetCount });
						}
					}
				}
			}

			if(0 < setIdAndCount.Count)
			{
				int setId = 0;
				for(int outer=0; outer<setIdAndCount.Count; ++outer)
				{
					if(0 < setIdAndCount.ElementAt(outer)[0])
					{
						if(setIdAndCount.ElementAt(outer)[1] <= (setIdAndCount.Count - outer))
						{
							int setItemCnt = 1;
							setId = setIdAndCount.ElementAt(outer)[0];

							for(int inner=outer+1; inner<setIdAndCount.Count; ++inner)
							{
								if(setId == setIdAndCount.ElementAt(inner)[0])
								{
									++setItemCnt;
								}
							}

							if(setItemCnt >= setIdAndCount.ElementAt(outer)[1])
							{
								HeroInven.Instance.InfoLists[heroUID].SetItemID = setId;
								break;
							}
						}
					}
				}
			}
		}
	}

	public string DefaultEnchantGradeSpriteName() {
		// The lookup runs once; after the cache is filled, later calls return it without reading
		// the table again.
		if(string.IsNullOrEmpty(_enchantGradeSpriteStr)) {
			var info = Table<GlobalTableData>.GetProperty("ItemEnchantLine0");
			if(info != null && !string.IsNullOrEmpty(info.StringNote)) {
				_enchantGradeSpriteStr = info.StringNote;
			}
			else {
				// Fallback when the global entry is missing or its StringNote is empty.
				_enchantGradeSpriteStr = "Item_card_grade00";
			}
		}
		return _enchantGradeSpriteStr;
	}

	
	/// <summary>
	/// 남의 용병의 사용중인 아이템 세트 IDx
	/// </summary>
	/// <returns>The some one hero set item I.</returns>
	/// <param name="someone">Someone.</param>
	public int GetSomeOneHeroSetItemID(SomeoneInfo someone){
		// Applies the same set rule to another player's four equipped items. It returns the first
		// qualifying set id, or 0 when someone is null or no set completes. Items with a table id
		// of zero or less are skipped.
		if (someone != null) {
			ItemInfo [] list = new ItemInfo[4]; 
			List<int[]> setIdAndCount = new List<int[]>();

			list [0] = someone.weaponInfo;
			list [1] = someone.armorInfo;
			list [2] = someone.accessoryInfo;
			list [3] = someone.attributeInfo;

			setIdAndCount.Clear();
			for (int i = 0; i < list.Length; i++) {
				ItemInfo itemInfo = list [i];
				if (itemInfo != null && itemInfo.item_table_id > 0 && itemInfo.tableData.SetID > 0) {
					setIdAndCount.Add(new int[2] { itemInfo.tableData.SetID, itemInfo.tableData.SetCount });
				}
			}

			if(0 < setIdAndCount.Count)
			{
				int setId = 0;
				for(int outer=0; outer<setIdAndCount.Count; ++outer)
				{
					if(0 < setIdAndCount.ElementAt(outer)[0])
					{
						if(setIdAndCount.ElementAt(outer)[1] <= (setIdAndCount.Count - outer))
						{
							int setItemCnt = 1;
							setId = setIdAndCount.ElementAt(outer)[0];

							for(int inner=outer+1; inner<setIdAndCount.Count; ++inner)
							{
								if(setId == setIdAndCount.ElementAt(inner)[0])
								{
									++setItemCnt;
								}
							}

							if(setItemCnt >= setIdAndCount.ElementAt(outer)[1])
							{
								return setId;
							}
						}
					}
				}
			}

		}
		return 0;
	}

	/// <summary>
	/// 아이템에 부여된 석상에 정보 요청.
	/// </summary>
	public void Send_C2S_Item_Stone_Inven(){
		// Clears the flag before sending so IsUpdateStone stays false until the reply is applied.
		// The handler is registered only on first use, and the request always waits.
		_updateStone = false;
		if (!PacketManager.Instance._packetEvent.ContainsKey(PacketType.Item_Stone_Inven))
		{
			PacketManager.Instance.AddPacket(PacketType.Item_Stone_Inven, new EventHandler(Recv_S2C_Item_Stone_Inven));
		}

		CPacket packet = new CPacket();
		C2S_Item_Stone_Inven query = new C2S_Item_Stone_Inven();
		packet.AddBsonPacket<C2S_Item_Stone_Inven>(query, PacketType.Item_Stone_Inven);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	/// <summary>
	/// The answers to a gem's sale and mix: the gems left, and the gold or jewels after it.
	/// </summary>
	void Recv_S2C_Item_Stone_Sell(CPacket packet){
		// Stores the new gold, then decodes the same packet again as S2C_Item_Stone_Inven to
		// refresh the stone list.
		UserInfo.Instance.UserInfoData.gold = packet.GetBsonPacket<S2C_Item_Stone_Sell>().gold;
		Recv_S2C_Item_Stone_Inven(packet);
	}

	void Recv_S2C_Item_Stone_Compose(CPacket packet){
		// Same pattern as the sell reply, updating gems instead of gold.
		UserInfo.Instance.UserInfoData.gem = packet.GetBsonPacket<S2C_Item_Stone_Compose>().gem;
		Recv_S2C_Item_Stone_Inven(packet);
	}

	/// <summary>
	/// 아이템에 부여된 석상정보 수신.
	/// </summary>
	/// <param name="packet">Packet.</param>
	public void Recv_S2C_Item_Stone_Inven(CPacket packet){
		// Replaces the list contents in place, so a reference taken earlier from StoneList sees
		// the new entries.
		S2C_Item_Stone_Inven recvMsg = packet.GetBsonPacket<S2C_Item_Stone_Inven>();
		_stoneList.Clear ();
		for (int i = 0; i < recvMsg.stone_list.Length; i++) {
			_stoneList.Add (recvMsg.stone_list [i]);
		}
		_updateStone = true;
		// The equipment card refresh runs only while that UI exists.
		if (HeroUIEquipList.Instance) {
			HeroUIEquipList.Instance.RefreshCardGem ();
		}
	}

	/// <summary>
	/// 아이템 등급을 문자열로 반환
	/// </summary>
	/// <returns>The item grade to string.</returns>
	/// <param name="quality">Quality.</param>
	public string GetItemGradeToString(int quality){
		// Maps quality 1 through 5 to the letters S, A, B, C and D and inserts the letter into the
		// localized "NoticeRollTips" template; quality 2, for example, formats with "A". Any other
		// value returns an empty string without reading the template.
		string gradeString;
		if (quality == 1) {
			gradeString = "S";
		} else if (quality == 2) {
			gradeString = "A";
		} else if (quality == 3) {
			gradeString = "B";
		} else if (quality == 4) {
			gradeString = "C";
		} else if (quality == 5) {
			gradeString = "D";
		} else {
			return string.Empty;
		}
		return string.Format (InGameMessageTable.GetPropertyFromLanguage ("NoticeRollTips"), gradeString);
	}
}
