/*
 * Shows one reward item: it looks up the item by table id, sets its icon, and formats the
 * localized label with the item name and count.
 */
using UnityEngine;

public class InvasionRewardItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel count;

    public void Init(int tableid, int count)
    {
        ItemTableData itemTableData = ItemTable.GetProperty(tableid);
        icon.spriteName = itemTableData.IconID;

        this.count.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("InvasionBoss_BossView_Item"), itemTableData.Name, count);
    }
}
