/*
 * Fills a reward row's heading and its fixed array of item widgets from parallel id and count
 * lists.
 */
using UnityEngine;
using System.Collections.Generic;
public class InvasionRewardSlot : MonoBehaviour
{
    public InvasionRewardItem[] rewardItems;
    public UILabel head;
    public void Init(string head,List<int> id, List<int> count)
    {
        this.head.text = head;
        // The id list may not be longer than rewardItems, and count must have at least as many
        // entries as id. Widgets past id.Count are hidden.
        for (int i=0; i<id.Count; i++)
        {
            rewardItems[i].gameObject.SetActive(true);
            rewardItems[i].Init(id[i], count[i]);
        }

        for (int i = id.Count; i < rewardItems.Length; i++)
        {
            rewardItems[i].gameObject.SetActive(false);
        }
    }

}
