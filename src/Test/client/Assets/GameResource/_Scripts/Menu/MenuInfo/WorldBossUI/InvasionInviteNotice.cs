/*
 * Listens for incoming invasion invites and for replies to accept or refuse requests. Public and
 * private invites each spawn a notice from the inviteNotice prefab and skip the user's own boss;
 * public ones also skip bosses already listed in TownInfo. Friendboss replies show errors for
 * results 5 and 6. On success they either open the confirm panel and refresh the town's invasion
 * boss, or show a quit message.
 */
using UnityEngine;

public class InvasionInviteNotice : MonoBehaviour {

	public GameObject inviteNotice;

	public GameObject confirm;
	void Start () 
	{
		PacketManager.Instance.AddPacket(PacketType.invasionboss_recvInfo, new EventHandler(S2C_Invite));

        PacketManager.Instance.AddPacket(PacketType.invasionboss_private_recvInfo, new EventHandler(S2C_InvitePrivate));
		
		PacketManager.Instance.AddPacket(PacketType.invasionboss_friendboss, new EventHandler(S2C_InviteFriend));
		
		confirm.SetActive(false);
	}


	public void S2C_Invite(CPacket packet)
	{
		S2C_InvasionInvite packetContent = packet.GetBsonPacket<S2C_InvasionInvite>();

		if (packetContent.boss_userid != UserInfo.Instance.UserInfoData.kakaoid)
		{
            if (!isExist(packetContent.boss_userid, packetContent.seq))
            {
                GameObject obj = NGUITools.AddChild(gameObject, inviteNotice);

                string summary = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BeInvite_WorldWord"),
                    packetContent.disCover);
                obj.GetComponent<InvasionInviteNoticeSlot>().Init(summary, packetContent);
            }
        }
	}

    /// <summary>
    /// A boss matches on both owner id and seq; a null list counts as not found.
    /// </summary>
    bool isExist(string boss_userid, int seq)
    {
        InvasionBossInfo[] bossinfo = TownInfo.Instance._InvasionBossInfo.bossinfo;
        if (bossinfo != null)
        {
            foreach (InvasionBossInfo info in bossinfo)
            {
                if (info.boss_userid == boss_userid && info.seq == seq)
                    return true;
            }
        }

        return false;
    }

	/// <summary>
	/// Unlike S2C_Invite, this makes no duplicate check, so every private invite adds a notice.
	/// </summary>
	public void S2C_InvitePrivate(CPacket packet)
	{
		S2C_InvasionInvite packetContent = packet.GetBsonPacket<S2C_InvasionInvite>();
		
		if (packetContent.boss_userid != UserInfo.Instance.UserInfoData.kakaoid)
		{
			GameObject obj = NGUITools.AddChild(gameObject, inviteNotice);
			
			string summary = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_FriendBeInvite_TitleTips"),
				packetContent.disCover);
			obj.GetComponent<InvasionInviteNoticeSlot>().Init(summary, packetContent);
		}
	}
	
	public void S2C_InviteFriend(CPacket packet)
	{
		S2C_InvasionAcceptOrRefuse packetContent = packet.GetBsonPacket<S2C_InvasionAcceptOrRefuse>();
		
		if(packetContent.result == 5)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_MainMsgBox_FriendError")); 
		}
		else if(packetContent.result == 6)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_InviteMsgBox_OnlinePlayerError"));
		}
		

		
		// Type 1 with result 0 opens confirm. Any other type with result 0, such as the type 2
		// sent by the drop button, shows a quit message whose confirmation calls OnBackButtonClick
		// on the top bar.
		if(packetContent.type == 1)
		{
			if(packetContent.result == 0 )
			{
				confirm .SetActive(true);

				TownObject.Instance.RefreshInvasionBoss();
			}
		}
		else
		{
			if(packetContent.result == 0 )
			{
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_FriednUI_QuitMsgBox"),TopInfoUI.Instance.gameObject,"OnBackButtonClick");
			}
		}




	}

	public void OnClickConfirm()
	{
		confirm.SetActive(false);
	}
}
