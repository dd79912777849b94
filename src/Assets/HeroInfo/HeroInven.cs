using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player's heroes, by their uid.
/// </summary>
public class HeroInven : MonoBehaviour
{
	public static HeroInven Instance;

	CHeroInvenData _heroInven = new CHeroInvenData();
	Dictionary<int, HeroInfo> _infoLists = new Dictionary<int, HeroInfo>();

	public CHeroInvenData HeroInvenData
	{
		get { return _heroInven; }
	}

	public Dictionary<int, HeroInfo> InfoLists
	{
		get { return _infoLists; }
	}

	/// <summary>
	/// Where a hero stands: in the castle's parties, or in a town building (the building's TownObjectTypeEnum).
	/// </summary>
	public enum PlacementEnum
	{
		kTree = 1,
		kMine = 2,
		kSkin = 3,
		kMagic = 4,
		kForge = 5,
		kCastle = 6,
	}

	/// <summary>
	/// An empty team slot's star frame.
	/// </summary>
	public enum StarSlot
	{
		kOpen = 0,
	}

	/// <summary>
	/// The hero the hero screens show.
	/// </summary>
	public HeroInfo ActiveHero;

	/// <summary>
	/// The heroes chosen to be sold at once, by uid.
	/// </summary>
	public Dictionary<int, Sell_Hero_Info> SellHeroUidList = new Dictionary<int, Sell_Hero_Info>();

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public int HeroCount()
	{
		return _heroInven.hero.Count;
	}

	public HeroInfo GetHeroInfo(int uid)
	{
		HeroInfo hero;
		_infoLists.TryGetValue(uid, out hero);
		return hero;
	}

	/// <summary>
	/// Takes the hero out of the inventory (sold or broken down).
	/// </summary>
	public void RemoveHero(int uid)
	{
		_heroInven.hero.RemoveAll(hero => hero.uid == uid);
		_infoLists.Remove(uid);
	}

	/// <summary>
	/// Takes the item of that type off the hero.
	/// </summary>
	public void ResetHeroEquipItem(int uid, ItemTypeEnum type)
	{
		HeroInfo hero = GetHeroInfo(uid);
		if (hero == null)
		{
			return;
		}

		switch (type)
		{
			case ItemTypeEnum.kWeapon:
				hero.weapon_id = 0;
				break;
			case ItemTypeEnum.kArmor:
				hero.armor_id = 0;
				break;
			case ItemTypeEnum.kAccessory:
				hero.accessory_id = 0;
				break;
			case ItemTypeEnum.kAttribute:
				hero.attribute_id = 0;
				break;
		}
	}

	/// <summary>
	/// The lowest star (grade) among the player's best heroes of each kind (Category) the fetter needs;
	/// 7 while a kind has no hero (the fetter is off).
	/// </summary>
	public int GetActiveFetterMinStar(FetterTableData fetter)
	{
		return FetterMinStar(fetter, _heroInven.hero.Select(hero => hero.tableData));
	}

	/// <summary>
	/// GetActiveFetterMinStar, naming in heroNames the player's heroes of the fetter's kinds.
	/// </summary>
	public int GetActiveFetterMinStar(FetterTableData fetter, List<string> heroNames)
	{
		heroNames.AddRange(_heroInven.hero.Where(hero => hero.tableData != null && fetter.FetterHeroGroup.Contains(hero.tableData.Category)).Select(hero => hero.tableData.name).Distinct());
		return GetActiveFetterMinStar(fetter);
	}

	/// <summary>
	/// The heroes of the party chosen to play: they stand in the town.
	/// </summary>
	public List<HeroInfo> townHeroList
	{
		get
		{
			if (_heroInven.party == null)
				return new List<HeroInfo>();
			return _heroInven.party[_heroInven.selectPartyNumber].Where(uid => _infoLists.ContainsKey(uid)).Select(uid => _infoLists[uid]).ToList();
		}
	}

	/// <summary>
	/// Where the town building of that uid places its heroes.
	/// </summary>
	public PlacementEnum GetTypeFromBuildingUid(int buildingUid)
	{
		TownObjectInfo building = System.Array.Find(TownInfo.Instance.TownInfoData.town_objects, obj => obj.uid == buildingUid);
		return building != null ? (PlacementEnum)building.tableData.TownObjectType : PlacementEnum.kCastle;
	}

	/// <summary>
	/// The uid of the town building of that placement; 0 for none.
	/// </summary>
	public int GetBuildingUidFromType(PlacementEnum type)
	{
		TownObjectInfo building = System.Array.Find(TownInfo.Instance.TownInfoData.town_objects, obj => (PlacementEnum)obj.tableData.TownObjectType == type);
		return building != null ? building.uid : 0;
	}

	/// <summary>
	/// Whether a hero of that kind (HeroTableData.Category) is in the team the team screen shows.
	/// </summary>
	public bool IsTeamUseHeroTableId(int category)
	{
		return _heroInven.party[HeroTeamUI.Instance.GetSelectTeam() - 1].Any(uid => _infoLists.ContainsKey(uid) && _infoLists[uid].tableData.Category == category);
	}

	/// <summary>
	/// Whether a hero of that kind is placed in a town building.
	/// </summary>
	public bool IsPlaceUseHeroTableId(int category)
	{
		return _heroInven.hero.Exists(hero => 0 < hero.town_object_seq && hero.tableData.Category == category);
	}

	/// <summary>
	/// Whether a guild battle holds any of the heroes.
	/// </summary>
	public bool IsHeroGuildPVPLock()
	{
		return _heroInven.hero.Exists(hero => hero.IsGuildPVPLock);
	}

	/// <summary>
	/// Whether the hero of that table id leads the party chosen to play.
	/// </summary>
	public bool IsMasterHero(int heroTableID)
	{
		return townHeroList.Count > 0 && townHeroList[0].hero_table_id == heroTableID;
	}

	/// <summary>
	/// The attack, defence and HP fetter rates that another player's hero gets from that player's heroes.
	/// </summary>
	public int[] GetOtherHeroFetterRate(HeroTableData heroData, SomeoneInfo[] heroes)
	{
		int[] rate = new int[3];
		IEnumerable<HeroTableData> tableDatas = heroes.Select(hero => HeroTable.GetProperty(hero.hero_table_id));
		foreach (int fetterID in heroData.Fetters)
		{
			if (fetterID == 0)
				continue;

			FetterTableData fetter = FetterTable.GetProperty(fetterID);
			if (fetter == null)
				continue;

			int step = FetterMinStar(fetter, tableDatas) - 1;
			if (step != 6 && fetter.FetterType != FetterType.kNone)
				rate[(int)fetter.FetterType - 1] += fetter.FetterEffect[step];
		}
		return rate;
	}

	static int FetterMinStar(FetterTableData fetter, IEnumerable<HeroTableData> heroes)
	{
		int minStar = 7;
		foreach (int group in fetter.FetterHeroGroup)
		{
			List<int> stars = heroes.Where(hero => hero != null && hero.Category == group).Select(hero => hero.Grade).ToList();
			if (stars.Count == 0)
				return 7;
			minStar = Mathf.Min(minStar, stars.Max());
		}
		return minStar;
	}

	public void Send_C2S_Hero_Inven(bool bWait)
	{
		PacketManager.Instance.AddPacket(PacketType.Hero_Inven, new EventHandler(Recv_S2C_Hero_Inven));

		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Hero_Inven(), PacketType.Hero_Inven);

		if (bWait)
		{
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		}
		else
		{
			ClientSocket.Instance.SendPacket(packet);
		}
	}

	void Recv_S2C_Hero_Inven(CPacket packet)
	{
		S2C_Hero_Inven recvPacket = packet.GetBsonPacket<S2C_Hero_Inven>();

		_heroInven.hero_inven_count = recvPacket.hero_inven_count;
		_heroInven.hero = new List<HeroInfo>(recvPacket.hero ?? new HeroInfo[0]);
		_heroInven.party = recvPacket.party;
		_heroInven.selectPartyNumber = recvPacket.selectPartyNumber;
		_infoLists.Clear();
		foreach (HeroInfo hero in _heroInven.hero)
		{
			_infoLists[hero.uid] = hero;
		}

		if (LoginMain.Instance != null)
		{
			LoginMain.Instance.OnRecvLoginInfo(LoginMain.LoginRecvInfoType.kHeroInven);
		}
	}

	/// <summary>The uids of the heroes placed at the town's object of this type; null if the town has none.</summary>
	public int[] GetPlaceHerosFromTownObjectType(TownObjectTypeEnum type)
	{
		TownObjectInfo townObject = System.Array.Find(TownInfo.Instance.TownInfoData.town_objects, obj => obj.tableData.TownObjectType == type);
		return townObject != null ? townObject.place_hero_uids : null;
	}
}
