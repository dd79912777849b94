/*
 * Invite dialog for the boss held by InvasionBossDetailUI. Show requests the recommended-friend
 * list, and FreshFriend then lists friends followed by recommendations in a pooled slot grid.
 * SendInvite gathers the checked, visible slots and sends type 0 when the all-users toggle is on
 * and type 1 when any friend is checked, possibly both, then hides the dialog.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvasionInviteFriend : MonoBehaviour {


	public static InvasionInviteFriend instance;

	public UIGrid grid;
	public GameObject slot;

	private List<InvasionFriendSlot> slots;

	public UIToggle AllUserToggle;
	private List<string> chooseID;

	private List<FriendInfo> FriendInfoList = new List<FriendInfo>();


	void Start () 
	{
		PacketManager.Instance.AddPacket(PacketType.invasionboss_invite, new EventHandler(S2C_InviteFriend));
		// instance and the slot pool are set only here, so Show works only after Start has run.
		instance = this;

        slots = new List<InvasionFriendSlot>();
        chooseID = new List<string>();
		slots.Add(slot.GetComponent<InvasionFriendSlot>());
		Hide();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void SendInvite()
	{
		GetUserid();

		if(AllUserToggle.value)
		{		
			C2S_InviteFriend(0);
		}

		if(chooseID.Count >0)
		{
			C2S_InviteFriend(1);
		}

		Hide();
	}

	public void C2S_InviteFriend(int type)
	{
		C2S_InvasionBossInvite packetContent = new C2S_InvasionBossInvite();

		packetContent.boss_userid = InvasionBossDetailUI.instance.currBossinfo.boss_userid;
		packetContent.seq = InvasionBossDetailUI.instance.currBossinfo.seq;
		packetContent.type = type;
		packetContent.user_uid = chooseID.ToArray();
		CPacket packet = new CPacket();
		packet.AddBsonPacket(packetContent, PacketType.invasionboss_invite);
		ClientSocket.Instance.SendPacket(packet);
	}

	void GetUserid()
	{
		chooseID.Clear();
		foreach(InvasionFriendSlot slot in slots)
		{
			// Hidden pool slots keep stale toggle values, so only active slots count.
			if(slot.gameObject.activeSelf && slot.invateToggle.value)
			{
				chooseID.Add(slot.info.user_uid);
			}
		}
	}

	public void S2C_InviteFriend(CPacket packet)
	{
		S2C_InvasionBossFriendBoss packetContent = packet.GetBsonPacket<S2C_InvasionBossFriendBoss>();
		if(packetContent.result == 1)
		{
			// The cooldown note is divided by 60 before formatting, so 600 gives 10.
			MessageBoxUI.Instance.PushMessageBox(string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_inviteInterval"),GlobalTable.GetNote("InvasionBoss_FriendCoolDown")/60)); 
		}
	}

	public void Show()
	{
		this.gameObject.SetActive(true);

		UserInfo.Instance.RecommandFriendCallBack.AddRecvCallBack(FreshFriend,true);

		UserInfo.Instance.Send_C2S_RecommandFriendList();
	}

	void FreshFriend()
	{
		FriendInfoList.Clear ();
		// Friends come first and recommendations after, and slot order follows.
		FriendInfoList.AddRange (UserInfo.Instance.FriendList.friend_list);    
		FriendInfoList.AddRange (UserInfo.Instance.RecommandFriendList.find_friend_list);


		for (int i = 0; i < FriendInfoList.Count; i++)
		{
			if (i > slots.Count - 1)//必要时动态生成 
			{
				GameObject _newObj = NGUITools.AddChild(grid.gameObject, slot);
				slots.Add(_newObj.GetComponent<InvasionFriendSlot>());
			}
			slots[i].gameObject.SetActive(true);
			slots[i].Init(FriendInfoList[i]);
		}

		//把不用的隐藏起来
		for (int i = FriendInfoList.Count; i < slots.Count; i++)
		{
			slots[i].gameObject.SetActive(false);
		}
		grid.Reposition();
	}


	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

}
