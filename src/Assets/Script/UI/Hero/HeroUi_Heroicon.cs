/*
 * Fills a row of hero icon slots from a list of IDs, showing each found entry's hero icon and
 * hiding slots with no table entry. Icons start faded (alpha 100) and become opaque when they
 * match the active hero's category, or a town hero's category while the active hero is in the town
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroUi_Heroicon : MonoBehaviour
{
    public static HeroUi_Heroicon Instance;
    public UISprite[] Sprite_HeroIcon;
    public GameObject[] Obj_HeroIcon;
    /// <summary>
    /// Recomputed by SetUp; true only when the active hero is one of the town heroes.
    /// </summary>
    public bool isSetToTown = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Slot i uses HeroID[i], so both arrays need at least HeroID.Count entries; later slots are
    /// left unchanged.
    /// </summary>
    public void SetUp(List<int> HeroID)
    {
        isSetToTown = false;
        for (int i = 0; i < HeroInven.Instance.townHeroList.Count; i++)
        {
            if (HeroInven.Instance.ActiveHero == HeroInven.Instance.townHeroList[i])
            {
                isSetToTown = true;
            }
        }
        for (int i = 0; i < HeroID.Count; i++)
        {
            var info = Table<HeroCollectionTableData>.GetProperty(HeroID[i]);
            if (info != null)
            {
                Obj_HeroIcon[i].SetActive(true);
                Sprite_HeroIcon[i].atlas = LinkObjects.Instance.HeroAtlas;
                Sprite_HeroIcon[i].spriteName = HeroTable.GetProperty(info.HeroID).IconID;
                Sprite_HeroIcon[i].color = new Color32(255, 255, 255, 100);

                for (int j = 0; j < HeroInven.Instance.townHeroList.Count; j++)
                {
                    // The ID is compared with a hero's Category, not its table ID.
                    if (HeroID[i] == HeroTable.GetProperty(HeroInven.Instance.townHeroList[j].hero_table_id).Category)
                    {
                        if (isSetToTown)
                        {
                            Sprite_HeroIcon[i].color = new Color32(255, 255, 255, 255);
                        }
                        else
                        {
                            Sprite_HeroIcon[i].color = new Color32(255, 255, 255, 100);
                        }
                        break;
                    }
                }
                // Runs last, so the active hero's category stays opaque whatever the town check
                // set.
                if (HeroTable.GetProperty(HeroInven.Instance.ActiveHero.hero_table_id).Category == HeroID[i])
                {
                    Sprite_HeroIcon[i].color = new Color32(255, 255, 255, 255);
                }
            }
            else
            {
                Sprite_HeroIcon[i].spriteName = string.Empty;
                Obj_HeroIcon[i].SetActive(false);
            }
        }
    }
}
