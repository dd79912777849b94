/*
 * Fills one ranking row from a Bossrank entry: highlight border, name, damage, rank number and
 * hero icon.
 */
using UnityEngine;

public class InvasionRankSlot : MonoBehaviour
{
    public UILabel name;
    public UILabel harm;
    public UILabel rank;
    public UISprite icon;

    public UISprite myRankBound;

    public void Init(Bossrank rank, bool ismy = false)
    {
        if (ismy)
        {
            myRankBound.enabled = true;
        }
        else
        {
            myRankBound.enabled= false;
        }

        name.text = rank.name;
        harm.text = rank.harm.ToString();
        this.rank.text = rank.rank.ToString();
        HeroTableData heroTableData = HeroTable.GetProperty(rank.currheroid);
        // If no hero data is found, the icon keeps its previous sprite, which on a reused row is
        // the last hero shown.
        if (null != heroTableData)
        {
            icon.spriteName = heroTableData.IconID;
        }

    }
}
