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
	/// The lowest star (grade) among the player's best heroes of each group the fetter needs;
	/// 7 while a group has no hero (the fetter is off).
	/// </summary>
	public int GetActiveFetterMinStar(FetterTableData fetter)
	{
		return FetterMinStar(fetter, _heroInven.hero.Select(hero => hero.tableData));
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
			List<int> stars = heroes.Where(hero => hero != null && hero.HeroGroup == group).Select(hero => hero.Grade).ToList();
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
