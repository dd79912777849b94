using System.Collections.Generic;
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
}
