using UnityEngine;

/// <summary>
/// The adventure's friend list: the friends' heroes that the quest can call in (Adv_FriendList), one
/// of which the player may take along; Start starts the adventure (Adv_Start).
/// </summary>
public class AdvFriendListUI : MonoBehaviour
{
	public static AdvFriendListUI Instance;

	/// <summary>The friends' heroes, one a line.</summary>
	public UILabel[] _friendLabels;

	/// <summary>The friend's hero taken along, or null.</summary>
	public AdvFriendHeroInfo _friendHeroInfo;

	AdvFriendHeroInfo[] _friendHeroes = new AdvFriendHeroInfo[0];

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>The uid of the friend's hero taken along; 0 for none.</summary>
	public int WithFriendUID
	{
		get { return _friendHeroInfo != null ? _friendHeroInfo.uid : 0; }
	}

	/// <summary>Asks for the friends' heroes that the quest can call in, and shows them when they come.</summary>
	public void Show(int questID)
	{
		_friendHeroInfo = null;
		PacketManager.Instance.AddPacket(PacketType.Adv_FriendList, new EventHandler(Recv_S2C_AdvFriendList));

		C2S_AdvFriendList sendData = new C2S_AdvFriendList();
		sendData.advIdx = questID;

		CPacket packet = new CPacket();
		packet.AddBsonPacket(sendData, PacketType.Adv_FriendList);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
		gameObject.SetActive(true);
	}

	void Recv_S2C_AdvFriendList(CPacket packet)
	{
		_friendHeroes = packet.GetBsonPacket<S2C_AdvFriendList>().friend_heroes;
		for (int i = 0; i < _friendLabels.Length; i++)
		{
			bool shown = i < _friendHeroes.Length;
			_friendLabels[i].gameObject.SetActive(shown);
			_friendLabels[i].text = shown ? string.Format("{0} {1} Lv.{2}", _friendHeroes[i].nickname, HeroTable.GetProperty(_friendHeroes[i].hero_table_id).name, _friendHeroes[i].level) : string.Empty;
		}
	}

	/// <summary>The friend's hero of the line is taken along.</summary>
	public void OnClickFriend(GameObject line)
	{
		_friendHeroInfo = _friendHeroes[System.Array.FindIndex(_friendLabels, label => label.gameObject == line)];
	}

	/// <summary>The adventure starts, from the battle HUD.</summary>
	public void OnClickStart()
	{
		BattleModeManager.CreateAdvQuestUI();
		AdvQuestUI.Instance.StartAdventure();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
