/*
 * Reward preview window with two pages. ShowKillAward fills two slots from the current world boss
 * row. ShowAllAward lists every rank-reward row whose BattleType is 9, reusing grid children and
 * cloning tempObj for extra rows. rewardObj[0] and rewardObj[1] flag which page is active, and
 * item ids are turned into item table rows by getRewardItem before each WorldBossRewardSlotUI is
 * refreshed.
 */
using UnityEngine;

public class InvasionBossRewardList : MonoBehaviour
{
    public static InvasionBossRewardList Instance;

    public UIGrid gridAll;
    public GameObject gridKill;
    public GameObject[] rewardObj;
    public GameObject tempObj;
    public Camera dragCamera;

    void Awake()
    {
        // Only the first instance claims the static handle, but every copy still hides itself.
        if (Instance == null)
        {
            Instance = this;
        }
        gameObject.SetActive(false);
    }

    public void ShowKillAward()
    {
        TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kWorldBossAward);
        gameObject.SetActive(true);

        WorldBossTableData bossInfo = WorldBossManager.Instance.CurBossTable;
        // Index 1 flags the kill page and index 0 the ranking page; ShowAllAward sets the opposite
        // pair.
        rewardObj[0].SetActive(false);
        rewardObj[1].SetActive(true);

        // With no current boss the kill grid is hidden, but the window stays open.
        if (null == bossInfo)
        {
            gridKill.gameObject.SetActive(false);
            return;
        }
        gridKill.gameObject.SetActive(true);
        // Child 0 gets the RewardItems/RewardNums pair and child 1 gets the KillReward pair, both
        // with an empty caption; the grid must already hold two children carrying
        // WorldBossRewardSlotUI.
        gridKill.transform.GetChild(0).GetComponent<WorldBossRewardSlotUI>().RefreshView(getRewardItem(bossInfo.RewardItems), bossInfo.RewardNums, string.Empty);
        gridKill.transform.GetChild(1).GetComponent<WorldBossRewardSlotUI>().RefreshView(getRewardItem(bossInfo.KillRewardItems), bossInfo.KillRewardNums, string.Empty);
    }

    public void ShowAllAward()
    {
        gameObject.SetActive(true);

        int itemNum = 0;
        // The rows keep table order, and row i fills grid child i.
        PvPRankRewardTableData[] rankInfo = System.Array.FindAll(Table<PvPRankRewardTableData>.DataList, delegate(PvPRankRewardTableData rhs)
            {
                return rhs.BattleType == 9;
            });
        if (itemNum == 0)
        {
            itemNum = rankInfo == null ? 0 : rankInfo.Length;
        }

        rewardObj[0].SetActive(true);
        rewardObj[1].SetActive(false);
        if (null == rankInfo)
        {
            gridAll.gameObject.SetActive(false);
            return;
        }
        gridAll.gameObject.SetActive(true);
        int childCount = gridAll.transform.childCount;
        string text = string.Empty;
        string rank = InGameMessageTable.GetPropertyFromLanguage("RankName");
        for (int i = 0; i < childCount; i++)
        {
            if (i < itemNum)
            {
                gridAll.transform.GetChild(i).gameObject.SetActive(true);
                // The caption uses the RankName format with either one rank or a range: MinRanking
                // 4 and MaxRanking 10 give "4-10", while 1 and 1 give "1".
                if (rankInfo[i].MinRanking == rankInfo[i].MaxRanking)
                {
                    text = string.Format(rank, rankInfo[i].MinRanking);
                }
                else
                {
                    text = string.Format(rank, rankInfo[i].MinRanking.ToString() + "-" + rankInfo[i].MaxRanking.ToString());
                }
                gridAll.transform.GetChild(i).GetComponent<WorldBossRewardSlotUI>().RefreshView(
                    getRewardItem(rankInfo[i].RewardItems),
                    rankInfo[i].RewardNums,
                    text);
            }
            else
            {
                // Children left over from an earlier, longer list are hidden rather than
                // destroyed.
                gridAll.GetChild(i).gameObject.SetActive(false);
            }
        }
        // Runs only when rows outnumber children: 12 rows and 8 children clone tempObj 4 times,
        // for rows 8 to 11. With fewer rows the bound is negative and the loop is skipped.
        for (int i = 0; i < (itemNum - childCount); i++)
        {
            int index = childCount + i;
            GameObject newChildObj = NGUITools.AddChild(gridAll.gameObject, tempObj);
            newChildObj.SetActive(true);
            if (rankInfo[index].MinRanking == rankInfo[index].MaxRanking)
            {
                text = string.Format(rank, rankInfo[index].MinRanking);
            }
            else
            {
                text = string.Format(rank, rankInfo[index].MinRanking.ToString() + "-" + rankInfo[index].MaxRanking.ToString());
            }
            newChildObj.GetComponent<WorldBossRewardSlotUI>().RefreshView(
                getRewardItem(rankInfo[index].RewardItems),
                rankInfo[index].RewardNums,
                text);
        }
        // Lays out the active children, new clones included, in grid order.
        gridAll.Reposition();
    }

    /// <summary>
    /// Keeps the input order, so index i lines up with the parallel count array passed beside it.
    /// </summary>
    ItemTableData[] getRewardItem(int[] items)
    {
        ItemTableData[] tempArr = new ItemTableData[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            tempArr[i] = ItemTable.GetProperty(items[i]);
        }
        return tempArr;
    }

    /// <summary>
    /// Same walk as getRewardItem but yields icon ids, with an empty string where an item row is
    /// null.
    /// </summary>
    string[] getRewardIcon(int[] items)
    {
        string[] tempArr = new string[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            ItemTableData temp = ItemTable.GetProperty(items[i]);
            tempArr[i] = temp == null ? string.Empty : temp.IconID;
        }
        return tempArr;
    }

    /// <summary>
    /// Yields item names, with an empty string where an item row is null.
    /// </summary>
    string[] getRewardName(int[] items)
    {
        string[] tempArr = new string[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            ItemTableData _item = ItemTable.GetProperty(items[i]);
            tempArr[i] = _item == null ? string.Empty : _item.Name;
        }
        return tempArr;
    }

    public void CloseWindow()
    {
        // Clearing both flags leaves neither page marked until the next Show call.
        gameObject.SetActive(false);
        rewardObj[0].SetActive(false);
        rewardObj[1].SetActive(false);
    }
}
