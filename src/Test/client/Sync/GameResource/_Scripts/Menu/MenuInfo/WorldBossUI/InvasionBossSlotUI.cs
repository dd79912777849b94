/*
 * One row of the invasion boss list. It fills owner, boss name and level, icon and HP from the
 * record and tables, and runs a once-per-second timer that redraws the remaining time. Its button
 * claims the reward for a defeated boss or opens InvasionBossDetailUI for a living one.
 */
using UnityEngine;

public class InvasionBossSlotUI : MonoBehaviour
{
    public UILabel _label_NickName;
    public UILabel _label_HP;
    public UILabel _label_FinderName;
    public UILabel _label_RemainedTime;
    public UISprite _image_BossPic;
    public UILabel _label_ButtonFun;
    public UIButton entButton;

    InvasionBossTableData _InvasionBossTableData;

    InvasionBossInfo bossinfo;

    public void Init(InvasionBossInfo boss_info)
    {
        bossinfo = boss_info;
        _label_FinderName.text = boss_info.disCover;

        _InvasionBossTableData = InvasionBossTable.GetProperty(boss_info.bossid);
        // If either table lookup fails, the name, icon and HP labels keep their previous text.
        if (_InvasionBossTableData != null)
        {
            MonsterTableData monsterInfo = MonsterTable.GetProperty(_InvasionBossTableData.BossID);
            if (monsterInfo != null)
            {
                _label_NickName.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_Boss"), monsterInfo.Name, _InvasionBossTableData.Level);
                _image_BossPic.spriteName = monsterInfo.IconID;
                _label_HP.text = string.Format("HP:{0}/{1}", boss_info.bossHP, monsterInfo.HP);
            }
        }

        // Disabled only for a boss that is still alive with no time left; a dead boss stays
        // clickable for its reward even at zero time.
        if (boss_info.remainingTime <= 0 && boss_info.bossHP > 0)
        {
            entButton.isEnabled = false;
        }
        else
        {
            entButton.isEnabled = true;
        }

        if (boss_info.bossHP > 0)
        {
            _label_ButtonFun.text = InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_ButtonIn");
        }
        else
        {
            _label_ButtonFun.text = InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_ButtonReward");
        }

        // Init can run again on the same pooled slot, so the old timer is cancelled before a new
        // one starts.
        CancelInvoke("RemainTime");
        InvokeRepeating("RemainTime", 1f, 1f);
    }

    void RemainTime()
    {
        _label_RemainedTime.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_BossTime"), GameUtil.GetTimeString(bossinfo.remainingTime));
    }

    public void OnEnterBtnClick()
    {
        // HP 0 sends the reward request, whose reply InvasionBossUI handles; otherwise the detail
        // panel opens and the list hides.
        if (bossinfo.bossHP == 0)
        {
            Send_InvasionReward();
        }
        else
        {
            InvasionBossDetailUI.instance.Show(bossinfo);
            InvasionBossUI.Instance.Hide();
            TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kInvasionBossDetailUI);
        }
        
    }

    void Send_InvasionReward()
    {
        C2S_InvasionBossGetReward packetContent = new C2S_InvasionBossGetReward();
        packetContent.boss_userid = bossinfo.boss_userid;
        packetContent.seq = bossinfo.seq;

        CPacket packet = new CPacket();
        packet.AddBsonPacket(packetContent, PacketType.invasionboss_reward);
        ClientSocket.Instance.SendPacketWaitRequest(packet);
    }
       
    

}
