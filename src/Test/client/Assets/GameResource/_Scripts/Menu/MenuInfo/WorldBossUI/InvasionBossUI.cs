/*
 * Main invasion-boss screen: entry-item count, total kills, a shared countdown and one
 * InvasionBossSlotUI per active boss. Show reloads the monster table, registers reply callbacks,
 * and then requests the inventory, friend list and invasion info; the callbacks fill the labels
 * and the boss list. RemaindTime counts the shared remaining time down once per second. A
 * successful reward reply refreshes user info and re-runs Show.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvasionBossUI : MonoBehaviour
{
    public static InvasionBossUI Instance;

    public UILabel _label_InvasionDefenseScroll;
    public UILabel _label_Static_RemainedItem;
    public UILabel _label_Static_RemainedTime;
    public UILabel _label_Static_Score;
    public UILabel _label_EliteBoss;
    public UILabel _label_NormalBoss;
    public UILabel _label_RemainedTime;
    public UILabel _label_Static_RightBossInfo;
    public UIGrid _BossInfoGrid;
    public InvasionBossSlotUI _BossInfoSlot;

    /// <summary>
    /// Slot pool: the scene's template slot is entry 0, and InitRight adds clones.
    /// </summary>
    List<InvasionBossSlotUI> _BossInfoSlotList;
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // Registered in Awake because the object deactivates itself below, so Start would not run
        // until the first Show.
        PacketManager.Instance.AddPacket(PacketType.invasionboss_reward, new EventHandler(S2C_InvasionbossReward));

        _label_Static_Score.text = InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_Report");
        _label_Static_RightBossInfo.text = InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_Title");
        _label_EliteBoss.gameObject.SetActive(false);
        
        gameObject.SetActive(false);
        _BossInfoSlotList = new List<InvasionBossSlotUI>();
        _BossInfoSlotList.Add(_BossInfoSlot);
        
    }

    void Start()
    {

    }

    public void Show()
    {
        MonsterTable.Instance.ReadFile("MonsterTable_1");	// the invading bosses: a quest may have read its own table since
        TopInfoUI.Instance.Show();
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kInvasionBossUI);

        // The count shown is for the first invasion table row's NeedItemID only.
        ItemInven.Instance.ItemCallBack.AddRecvCallBack(() => {
            ItemInfo myItem = ItemInven.Instance.GetItem(InvasionBossTable.Instance.Table[0].NeedItemID);
            ItemTableData needItem = ItemTable.GetProperty(InvasionBossTable.Instance.Table[0].NeedItemID);
            _label_InvasionDefenseScroll.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_Item"), needItem.Name, myItem == null ? 0 : myItem.stack_count);
        }, true);
        ItemInven.Instance.Send_C2S_Item_Inven(true);

        this.gameObject.SetActive(true);
        UserInfo.Instance.Send_C2S_FriendList();

        // The callback is registered before the request is sent, so the reply finds it; InitLeft
        // and InitRight both read the refreshed _InvasionBossInfo.
        TownInfo.Instance.InvasionInfoCallBack.AddRecvCallBack(() => 
        {
            InitLeft();
            InitRight();
        }, true);
        TownInfo.Instance.Send_C2S_InvasionBossInfo(true);

        // Cancelling first stops repeated Show calls from stacking several timers.
        CancelInvoke("RemaindTime");
        InvokeRepeating("RemaindTime", 1f, 1f);
    }
    void InitLeft()
    {
        _label_Static_RemainedItem.text = InGameMessageTable.GetPropertyFromLanguage("Specialization_ Tips6");
        _label_Static_RemainedTime.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_BossTime"),string.Empty);
        _label_NormalBoss.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_ReportN"), TownInfo.Instance._InvasionBossInfo.killAllCount);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void OnClickEnterBtn()
    {
 
 
        
    }
    public void InitRight()
    {
        InvasionBossInfo[] bossInfos = TownInfo.Instance._InvasionBossInfo.bossinfo;
        for (int i = 0; i < bossInfos.Length; i++)
        {
            if (i > _BossInfoSlotList.Count - 1)//必要时动态生成 
            {
                GameObject _newObj = NGUITools.AddChild(_BossInfoGrid.gameObject, _BossInfoSlot.gameObject);
                _BossInfoSlotList.Add(_newObj.GetComponent<InvasionBossSlotUI>());
            }
            _BossInfoSlotList[i].gameObject.SetActive(true);
            _BossInfoSlotList[i].Init(bossInfos[i]);
        }
        // Slots left over from a longer list are hidden: 2 bosses after 5 hide slots 2 to 4.
        for (int i = bossInfos.Length; i < _BossInfoSlotList.Count; i++)
        {
            _BossInfoSlotList[i].gameObject.SetActive(false);
        }
        _BossInfoGrid.Reposition();
    }



    void RemaindTime()
    {
        // Decrements the value stored on TownInfo, so every reader sees the same count. At zero or
        // below it is clamped to 0 and the timer stops.
        TownInfo.Instance._InvasionBossInfo.remainTime--;
        if (TownInfo.Instance._InvasionBossInfo.remainTime <= 0)
        {
            TownInfo.Instance._InvasionBossInfo.remainTime = 0;
            CancelInvoke("RemaindTime");
        }
        _label_RemainedTime.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_ActivityTime"), GameUtil.GetTimeString(TownInfo.Instance._InvasionBossInfo.remainTime));
    }

    void S2C_InvasionbossReward(CPacket packet)
    {
        S2C_InvasionBossGetReward packetContent = packet.GetBsonPacket<S2C_InvasionBossGetReward>();
        // Only result 0 reacts; any other result leaves the screen unchanged.
        if (packetContent.result == 0)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("AllActivityButton_GetSucceed"));
            UserInfo.Instance.SendUserInfo(false);
            Show();
        }
    }
}
