/*
 * Shows one invasion boss in detail (preview model, name and level, owner, HP bar, item or help
 * count, friend and online counts) and lets the player start the fight, drop the boss, or open the
 * invite and reward panels. Show stores the boss record in currBossinfo, and every later method
 * reads it, so Show must run before Refresh, Update or any click handler. Start requests go out as
 * packets, and the reply comes back through the handler registered in Start; a zero result
 * launches the battle. Buttons and item text depend on whether the local user owns the boss.
 */
using UnityEngine;

public class InvasionBossDetailUI : MonoBehaviour
{
    /// <summary>
    /// Static handle set in Awake; the slot list and the invite dialog reach this panel and its
    /// currBossinfo through it.
    /// </summary>
    public static InvasionBossDetailUI instance;

    [Header("left")]
    public UILabel name;
    public UILabel bossUser;
    public UILabel remainTime;
    public UIProgressBar hp;
    public UILabel item;
    public GameObject postion;

    [Header("right")]
    public GameObject inviteBtn;
    public GameObject dropBtn;
    public UILabel friendCount;
    public UILabel noFriendCount;
    
    /// <summary>
    /// The preview model currently shown; CreateModel destroys it before spawning a replacement, so
    /// only one sits under postion.
    /// </summary>
    private GameObject monster;

    public InvasionBossInfo currBossinfo;

    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () 
    {
        // The panel starts hidden until Show. The packet handlers are registered here, so they
        // exist only after this object's first Start.
        this.gameObject.SetActive(false);
        PacketManager.Instance.AddPacket(PacketType.invasionboss_start, new EventHandler(S2C_InvasionStart));
        PacketManager.Instance.AddPacket(PacketType.invasionboss_end, new EventHandler(S2C_InvasionEnd));
    }

    public void Show(InvasionBossInfo currBossinfo)
    {
        this.gameObject.SetActive(true);
        this.currBossinfo = currBossinfo;
        // Refresh has to follow the assignment because InitLeft and InitRight both read
        // currBossinfo.
        Refresh();
    }

    public void Refresh()
    {
        InitLeft();
        InitRight();
        TopInfoUI.Instance.Show();
        InvasionRank.instance.SendRank();
    }

    void InitRight()
    {
        // The owner sees the invite button and anyone else sees the drop button, so exactly one of
        // the two is active.
        if (currBossinfo.boss_userid == UserInfo.Instance.UserInfoData.kakaoid)
        {
            inviteBtn.SetActive(true);
            dropBtn.SetActive(false);
        }
        else
        {
            inviteBtn.SetActive(false);
            dropBtn.SetActive(true);
        }

        friendCount.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_MainUI_FriedNumber"),
             currBossinfo.firendCount, GlobalTable.GetNote("InvasionBoss_MaxFriend"));
        noFriendCount.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_MainUI_OnlineNumbe"),
            currBossinfo.noFirendCount, GlobalTable.GetNote("InvasionBoss_MaxOnlineP"));
    }

    void InitLeft()
    {
         // The record's bossid indexes the invasion table, and that row's BossID indexes the
         // monster table for name, HP and model code.
         InvasionBossTableData info = InvasionBossTable.GetProperty(currBossinfo.bossid);
         MonsterTableData bossInfo = MonsterTable.GetProperty(info.BossID);
        CreateModel(bossInfo.DataCode);
        
        name.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_Boss"), bossInfo.Name, info.Level);
        bossUser.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_Owen"), currBossinfo.disCover);
        // Fraction of the table's max HP: 2500 left of 10000 gives 0.25. The float casts stop
        // integer division from truncating it to 0.
        hp.value = (float)currBossinfo.bossHP / (float)bossInfo.HP;

        // Helpers see their count with 1 as the second argument. The owner sees the needed item's
        // name and "need/have", e.g. "1/3" when one is needed and three are held; a missing
        // inventory entry counts as zero.
        if (currBossinfo.boss_userid != UserInfo.Instance.UserInfoData.kakaoid)
        {
            item.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_MainUI_HelpTime"), currBossinfo.count, 1);
        }
        else
        {
            ItemTableData needItem = ItemTable.GetProperty(info.NeedItemID);
            ItemInfo myItem = ItemInven.Instance.GetItem(info.NeedItemID);
            int currItemCount = myItem == null ? 0 : myItem.stack_count;
            item.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_Item"),
                needItem.Name, info.NeedItemNum + "/" + currItemCount);

        }
    }

    void Update()
    {
        // Redrawn every frame from currBossinfo.remainingTime, which nothing in this class
        // decrements.
        remainTime.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_BossTime"),
            GameUtil.GetTimeString(currBossinfo.remainingTime));
    }
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClickInviteBtn()
    {
        InvasionInviteFriend.instance.Show();
    }

    public void OnClickReward()
    {
        InvasionReward.instance.Show();
    }

    /// <summary>
    /// Loads the character prefab named by hero and spawns it as a menu preview under postion. It
    /// hides the shadow renderer and removes any NavMeshAgent. A null or empty code keeps the
    /// current model. A failed load logs an error and leaves no model, because the previous one has
    /// already been destroyed.
    /// </summary>
    public void CreateModel(string hero)
    {
        if(!string.IsNullOrEmpty(hero))
        {
            if(monster!=null)
                DestroyImmediate(monster);

        
            string rcName = ResourceManager.CharacterPath() + hero;
            GameObject obj = ResourceManager.Instance.RetrieveObject<GameObject>(rcName);
            if (obj == null)
            {
                NativeDebug.LogError("modele is null" + hero);
                return;
            }

            monster = (GameObject)Instantiate(obj);
            Transform shadow = monster.transform.FindChild("shadow");
            if (shadow != null)
                shadow.renderer.enabled = false;

            UICharacter chr = monster.AddComponent<UICharacter>();
            chr.SetParticleScale(120.0f);
            // Passing false keeps the prefab's local position, rotation and scale relative to
            // postion. NGUI layering then lets the UI camera draw it.
            monster.transform.SetParent(postion.transform, false);
            NGUITools.SetLayer(monster, LayerMask.NameToLayer("NGUI")); 

            UnityEngine.NavMeshAgent agent = monster.GetComponent<UnityEngine.NavMeshAgent>();
            if (agent != null)
                DestroyImmediate(agent);  
        }
    }

    public void OnClickEnterBoss()
    {
        // Non-owners may enter only while count is zero; otherwise a message is shown and nothing
        // is sent.
        if (currBossinfo.boss_userid != UserInfo.Instance.UserInfoData.kakaoid)
        {
            if (currBossinfo.count != 0)
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_FriendUI_HlepTimeError"));
                return;
            }
        }

        InvasionBossTableData info = InvasionBossTable.GetProperty(currBossinfo.bossid);
        ItemInfo myItem = ItemInven.Instance.GetItem(info.NeedItemID);
        int currItemCount = myItem == null ? 0 : myItem.stack_count;

        // The item check applies to owners and helpers alike. With too few items a message is
        // shown and no packet goes out.
        if (currItemCount < info.NeedItemNum)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_MainMsgBox_NoItem"));
            return;
        }
        // The boss is identified by bossid, seq and owner id, and the reply arrives in
        // S2C_InvasionStart.
        C2S_InvasionBossStartBattle packetContent = new C2S_InvasionBossStartBattle();
        packetContent.bossid = currBossinfo.bossid;
        packetContent.seq = currBossinfo.seq;
        packetContent.boss_userid = currBossinfo.boss_userid;

        CPacket packet = new CPacket();
        packet.AddBsonPacket(packetContent, PacketType.invasionboss_start);

        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    public void OnClickDropBoss()
    {
        C2S_InvasionAcceptOrRefuse packetContent = new C2S_InvasionAcceptOrRefuse();
        // Sends type 2 on the friendboss packet; the reply is handled by InvasionInviteNotice's
        // listener for that packet type.
        packetContent.type = 2;
        packetContent.seq = currBossinfo.seq;
        packetContent.boss_userid = currBossinfo.boss_userid;

        CPacket packet = new CPacket();
        packet.AddBsonPacket(packetContent, PacketType.invasionboss_friendboss);

        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }

    void S2C_InvasionStart(CPacket packet)
    {
        S2C_InvasionBossStartBattle packetContent = packet.GetBsonPacket<S2C_InvasionBossStartBattle>();
        // 0 starts the battle and hides this panel and the top bar. 1 repeats the no-item message.
        // 2 and 3 show messages whose confirmation calls OnBackButtonClick on the top bar. Any
        // other value does nothing.
        if (packetContent.result == 0)
        {
            WorldBossBattleManager.Instance.StartInvasionBossAdventure();
            this.gameObject.SetActive(false);
            TopInfoUI.Instance.Hide();
        }
        else if (packetContent.result == 1)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_MainMsgBox_NoItem"));
        }
        else if (packetContent.result == 2)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_MainMsgBox_BossDied"), TopInfoUI.Instance.gameObject, "OnBackButtonClick");
        }
        else if (packetContent.result == 3)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_MainMsgBox_TimeOut"), TopInfoUI.Instance.gameObject, "OnBackButtonClick");
        }
    }

    void S2C_InvasionEnd(CPacket packet)
    {
        S2C_InvasionBossBattleEnd packetContent = packet.GetBsonPacket<S2C_InvasionBossBattleEnd>();
    }

}
