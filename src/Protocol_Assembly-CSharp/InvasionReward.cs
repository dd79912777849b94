/*
 * Lists the rewards for the current invasion boss in two grids: rank-bracket rewards and the two
 * kill rewards. Awake stores the singleton, sets up the slot pools and hides the panel. Show
 * activates it and rebuilds both lists. Every row is an InvasionRewardSlot cloned from the slot
 * template. Rows receive parallel id and count lists built by skipping zero item ids.
 */
using UnityEngine;
using System.Collections.Generic;
public class InvasionReward : MonoBehaviour
{
    [Header("rank")]
    public UIGrid rankGrid;
    public InvasionRewardSlot slot;
    private List<InvasionRewardSlot> rankSlotList;
    [Header("kill")]
    public UIGrid killGrid;
    private List<InvasionRewardSlot> killSlotList;


    public static InvasionReward instance;
    void Awake()
    {
        instance = this;
        rankSlotList = new List<InvasionRewardSlot>();
        // The template slot is the first rank row itself, so rank row 0 reuses it and only later
        // rows are cloned.
        rankSlotList.Add(slot);
        killSlotList = new List<InvasionRewardSlot>();
        // The panel starts hidden and only becomes visible through Show.
        gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        InitRankList();
        InitKillList();
    }

    public void InitRankList()
    {
        // The argument 9 selects which reward list the table returns; each entry covers a
        // MinRanking to MaxRanking bracket.
        List<PvPRankRewardTableData> TableDataList = PvPRankRewardTable.GetRankRewardListForBattle(9);
        for (int j = 0; j < TableDataList.Count; j++)
        {
            if (j > rankSlotList.Count - 1)
            {
                GameObject go = NGUITools.AddChild(rankGrid.gameObject, slot.gameObject);
                rankSlotList.Add(go.GetComponent<InvasionRewardSlot>());
            }
            rankSlotList[j].gameObject.SetActive(true);

            List<int> ids = new List<int>();
            List<int> counts = new List<int>();
            // An item id of 0 means an empty reward column. For example, items 0, 500 and 0 give
            // ids [500] with its single count.
            if (TableDataList[j].RewardItem1 != 0)
            {
                ids.Add(TableDataList[j].RewardItem1);
                counts.Add(TableDataList[j].RewardNum1);
            }
            if (TableDataList[j].RewardItem2 != 0)
            {
                ids.Add(TableDataList[j].RewardItem2);
                counts.Add(TableDataList[j].RewardNum2);
            }
            if (TableDataList[j].RewardItem3 != 0)
            {
                ids.Add(TableDataList[j].RewardItem3);
                counts.Add(TableDataList[j].RewardNum3);
            }

            // The localized format receives MinRanking as its first argument and MaxRanking as its
            // second.
            string head = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_RewardUI_Att2"), TableDataList[j].MinRanking, TableDataList[j].MaxRanking);
            rankSlotList[j].Init(head, ids, counts);
        }

        // Hides pooled rows left over from a longer earlier list.
        for (int i = TableDataList.Count; i < rankSlotList.Count; i++)
        {
            rankSlotList[i].gameObject.SetActive(false);
        }

        rankGrid.Reposition();
    }

    public void InitKillList()
    {
        InvasionBossTableData data = InvasionBossTable.GetProperty(InvasionBossDetailUI.instance.currBossinfo.bossid);
        // Exactly two kill rows are kept: index 0 for the find rewards and index 1 for the kill
        // rewards. Clones are made only on the first call.
        for (int i = 0; i < 2; i++)
        {
            if (i > killSlotList.Count - 1)
            {
                GameObject go = NGUITools.AddChild(killGrid.gameObject, slot.gameObject);
                killSlotList.Add(go.GetComponent<InvasionRewardSlot>());
            }
        }

        List<int> ids = new List<int>();
        List<int> counts = new List<int>();

        // Up to five find rewards are collected, again skipping zero ids. The target slot
        // therefore needs at least that many rewardItems.
        if (data.FindRewardItem1 != 0)
        {
            ids.Add(data.FindRewardItem1);
            counts.Add(data.FindRewardNum1);
        }
        if (data.FindRewardItem2 != 0)
        {
            ids.Add(data.FindRewardItem2);
            counts.Add(data.FindRewardNum2);
        }
        if (data.FindRewardItem3 != 0)
        {
            ids.Add(data.FindRewardItem3);
            counts.Add(data.FindRewardNum3);
        }
        if (data.FindRewardItem4 != 0)
        {
            ids.Add(data.FindRewardItem4);
            counts.Add(data.FindRewardNum4);
        }
        if (data.FindRewardItem5 != 0)
        {
            ids.Add(data.FindRewardItem5);
            counts.Add(data.FindRewardNum5);
        }
        string head = InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_RewardUI_KillFound");
        killSlotList[0].Init(head, ids, counts);


        List<int> ids2 = new List<int>();
        List<int> counts2 = new List<int>();

        if (data.KillRewardItem1 != 0)
        {
            ids2.Add(data.KillRewardItem1);
            counts2.Add(data.KillRewardNum1);
        }
        if (data.KillRewardItem2 != 0)
        {
            ids2.Add(data.KillRewardItem2);
            counts2.Add(data.KillRewardNum2);
        }
        if (data.KillRewardItem3 != 0)
        {
            ids2.Add(data.KillRewardItem3);
            counts2.Add(data.KillRewardNum3);
        }
        if (data.KillRewardItem4 != 0)
        {
            ids2.Add(data.KillRewardItem4);
            counts2.Add(data.KillRewardNum4);
        }
        if (data.KillRewardItem5 != 0)
        {
            ids2.Add(data.KillRewardItem5);
            counts2.Add(data.KillRewardNum5);
        }
        string head2 = InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_RewardUI_KillAll");
        killSlotList[1].Init(head2, ids2, counts2);
        // The kill grid is repositioned after both rows are filled, so the layout sees their final
        // content.
        killGrid.Reposition();
    }

    public void OnClickExit()
    {
        gameObject.SetActive(false);
    }
}
