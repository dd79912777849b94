/*
 * Requests and shows the damage ranking for the boss currently selected in InvasionBossDetailUI.
 * Awake registers S2C_Rank for the invasionboss_rank reply, and SendRank sends the request. The
 * reply's bossrank array goes to Refresh, which fills a pooled list of row slots cloned from
 * rankSlot. rankSlot itself is also used to show the local player's own row.
 */
using UnityEngine;
using System.Collections.Generic;

public class InvasionRank : MonoBehaviour
{
    public static InvasionRank instance;
    public InvasionRankSlot rankSlot;
    public UIGrid grid;

    private List<InvasionRankSlot> slots;

    void Awake()
    {
        instance = this;
        PacketManager.Instance.AddPacket(PacketType.invasionboss_rank, new EventHandler(S2C_Rank));
        slots = new List<InvasionRankSlot>();
    }

    public void SendRank()
    {
        C2S_InvasionBossRank pData = new C2S_InvasionBossRank();
        pData.boss_userid = InvasionBossDetailUI.instance.currBossinfo.boss_userid;
        pData.seq = InvasionBossDetailUI.instance.currBossinfo.seq;
        CPacket To = new CPacket();
        To.AddBsonPacket(pData, PacketType.invasionboss_rank);
        ClientSocket.Instance.SendPacketWaitRequest(To);
    }

    public void S2C_Rank(CPacket packet)
    {
        var Data = packet.GetBsonPacket<S2C_InvasionBossRank>();
        Refresh(Data.bossrank);
    }

    private void Refresh(Bossrank[] ranks)
    {
        for (int i=0; i<ranks.Length; i++)
        {
            // The player's own row is found by comparing names with the local nickname. If no
            // entry matches, rankSlot keeps whatever it showed before.
            if (ranks[i].name == UserInfo.Instance.UserInfoData.nickname)
            {
                rankSlot.Init(ranks[i],true);
            }

            // Grows the pool only when needed. For example, with 3 slots and 5 ranks, indices 3
            // and 4 clone new slots; a later reply with 2 ranks hides slots 2 to 4.
            if (i > slots.Count - 1)
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, rankSlot.gameObject);
                slots.Add(go.GetComponent<InvasionRankSlot>());
            }
            slots[i].gameObject.SetActive(true);
            // Init is called without ismy, so it turns off the highlight border that a clone may
            // have copied from the template.
            slots[i].Init(ranks[i]);
        }

        for (int i = ranks.Length; i < slots.Count; i++)
        {
            slots[i].gameObject.SetActive(false);
        }

        grid.Reposition();
    }
}
