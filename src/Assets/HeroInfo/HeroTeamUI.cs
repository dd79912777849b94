using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero screen's team management (HeroUIConst.StateType.kTeam): the hero list, the team it shows,
/// and the team members that the hero info adds, removes and changes; it also sells and resolves heroes.
/// </summary>
public class HeroTeamUI : HeroUIStateBase
{
	public static HeroTeamUI Instance;

	/// <summary>Whether the list comes back as it was when the screen shows again.</summary>
	public bool IsRecoveryShow;

	/// <summary>Where the screen places heroes: the castle's parties, or a town building.</summary>
	public HeroInven.PlacementEnum PlacementStatus = HeroInven.PlacementEnum.kCastle;
	public TownObjectTypeEnum objectType;
	public TownObjectInfo tempCaslt;

	// The team shown, from 1.
	int _selectTeam = 1;
	/// <summary>
	/// The list of the most recent sell request; its reply removes exactly these uids, and a new
	/// request replaces it.
	/// </summary>
	Sell_Hero_Info[] _sellList;

	void Awake()
	{
		Instance = this;
		Hide();
	}

	public override void Show()
	{
		// selectPartyNumber counts from 0, so 0 shows team 1. IsRecoveryShow is cleared below, so
		// it holds for one Show only.
		if (!IsRecoveryShow)
			_selectTeam = HeroInven.Instance.HeroInvenData.selectPartyNumber + 1;
		IsRecoveryShow = false;
		base.Show();
		HeroListUI.Instance.Show();
	}

	public int GetSelectTeam()
	{
		return _selectTeam;
	}

	public void SetSelectTeam(int team)
	{
		_selectTeam = team;
	}

	/// <summary>Puts the hero in the first free place of the team shown; a full team takes no one.</summary>
	public void MemberAdd(HeroInfo hero)
	{
		int[] members = HeroInven.Instance.HeroInvenData.party[_selectTeam - 1];
		// A 0 marks a free place in a party.
		int free = System.Array.IndexOf(members, 0);
		if (free < 0)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("TeamMemberFull"));
			return;
		}
		members[free] = hero.uid;
		SendTeam();
	}

	/// <summary>Takes the hero out of the team shown; the members behind it move up.</summary>
	public void MemberRemove(HeroInfo hero)
	{
		// For example, [5,7,9,0] with 7 removed becomes [5,9,0,0]; the trailing 0 keeps the
		// party's length.
		List<int> members = new List<int>(HeroInven.Instance.HeroInvenData.party[_selectTeam - 1]);
		members.Remove(hero.uid);
		members.Add(0);
		HeroInven.Instance.HeroInvenData.party[_selectTeam - 1] = members.ToArray();
		SendTeam();
	}

	/// <summary>Makes the hero the team's leader, in the place of the leader it had.</summary>
	public void MemberChange(HeroInfo hero)
	{
		int[] members = HeroInven.Instance.HeroInvenData.party[_selectTeam - 1];
		// The hero has to be in the team shown. For example, [5,7,9,0] with 9 becomes [9,7,5,0].
		int place = System.Array.IndexOf(members, hero.uid);
		members[place] = members[0];
		members[0] = hero.uid;
		SendTeam();
	}

	void SendTeam()
	{
		// The whole party table goes to the server along with the index, from 0, of the team
		// changed.
		HeroUIStateTeam.Instance.Send_C2S_Hero_Team(_selectTeam - 1, HeroInven.Instance.HeroInvenData.party);
	}

	/// <summary>Places the hero in the town building that the screen places heroes in.</summary>
	public void OnPlaceHero(HeroInfo hero)
	{
		hero.town_object_seq = HeroInven.Instance.GetBuildingUidFromType(PlacementStatus);
		HeroListUI.Instance.UpdateSlotList();
	}

	public void OnPlaceLeaveHero(HeroInfo hero)
	{
		hero.town_object_seq = 0;
		HeroListUI.Instance.UpdateSlotList();
	}

	/// <summary>The sprite of a building's mark on the hero cards.</summary>
	public string GetBuildingImgStrFromType(HeroInven.PlacementEnum type)
	{
		// The enum's name goes into the sprite name, so kCastle gives "Icon_Building_kCastle".
		return "Icon_Building_" + type;
	}

	public void Send_C2S_Hero_Sell(int uid, bool bWait)
	{
		Sell_Hero_Info info = new Sell_Hero_Info();
		info.sell_uid = uid;
		SendSell(new Sell_Hero_Info[] { info }, bWait);
	}

	/// <summary>Sells the heroes chosen on the sell screen.</summary>
	public void DevideHeroChoose()
	{
		SendSell(new List<Sell_Hero_Info>(HeroInven.Instance.SellHeroUidList.Values).ToArray(), true);
	}

	void SendSell(Sell_Hero_Info[] sellList, bool bWait)
	{
		// The reply handler is registered before the request is sent.
		PacketManager.Instance.AddPacket(PacketType.Hero_Sell, new EventHandler(Recv_S2C_Hero_Sell));
		_sellList = sellList;

		C2S_Hero_Sell data = new C2S_Hero_Sell();
		data.sell_list = sellList;
		Send(data, PacketType.Hero_Sell, bWait);
	}

	void Recv_S2C_Hero_Sell(CPacket packet)
	{
		S2C_Hero_Sell recv = packet.GetBsonPacket<S2C_Hero_Sell>();
		UserInfo.Instance.UserInfoData.gold = recv.gold;
		foreach (Sell_Hero_Info info in _sellList)
			HeroInven.Instance.RemoveHero(info.sell_uid);
		HeroInven.Instance.SellHeroUidList.Clear();
		TopInfoUI.Instance._state = TopInfoUI.TopInfoUIState.kNone;
		BackToList();
	}

	/// <summary>Breaks the hero shown down into its materials.</summary>
	public void Send_Hero_Resolve(bool bWait)
	{
		PacketManager.Instance.AddPacket(PacketType.Hero_Resolve, new EventHandler(Recv_S2C_Hero_Resolve));

		C2S_Hero_Resolve data = new C2S_Hero_Resolve();
		data.hero_uid = HeroInven.Instance.ActiveHero.uid;
		Send(data, PacketType.Hero_Resolve, bWait);
	}

	void Recv_S2C_Hero_Resolve(CPacket packet)
	{
		// This must run before BackToList, which sets ActiveHero to null.
		HeroInven.Instance.RemoveHero(HeroInven.Instance.ActiveHero.uid);
		ItemInven.Instance.Send_C2S_Item_Inven(false);
		BackToList();
	}

	static void Send<T>(T data, PacketType type, bool bWait)
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(data, type);
		// bWait chooses SendPacketWaitRequest over SendPacket.
		if (bWait)
			ClientSocket.Instance.SendPacketWaitRequest(packet);
		else
			ClientSocket.Instance.SendPacket(packet);
	}

	void BackToList()
	{
		HeroInven.Instance.ActiveHero = null;
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kTeam);
		HeroListUI.Instance.UpdateSlotList();
	}
}
