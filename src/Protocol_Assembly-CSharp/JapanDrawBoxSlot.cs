/*
 * Displays one entry of a draw box as either a hero or an item. The entry shows an icon from the
 * matching atlas, a grade frame and localized labels for the amount and the remaining count.
 * SetupHero and SetupItem each set every shared widget, so a reused slot does not keep stale
 * visuals from the other mode.
 */
using UnityEngine;

public class JapanDrawBoxSlot : MonoBehaviour
{
    public UILabel itemNameLabel;
    public UILabel leaveNumLabel;
    public UISprite icon;
    public UISprite _itemImage_Hero;
    public UISprite _edge;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void SetupHero(int id, int itemNum, int LeaveNum)
    {
        HeroTableData hd = HeroTable.GetProperty(id);
        icon.atlas = LinkObjects.Instance.HeroAtlas;
        icon.spriteName = hd.IconID;
        // Heroes use no overlay image, so it is cleared here in case an earlier fragment item set
        // it.
        _itemImage_Hero.spriteName = string.Empty;
        itemNameLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Box_Item_Label"), hd.name, itemNum);
        leaveNumLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Box_Leave_Label"), LeaveNum);
        _edge.spriteName = hd.GetGradeSpriteName();
    }

    public void SetupItem(int id, int itemNum, int LeaveNum)
    {
        ItemTableData itemData = ItemTable.GetProperty(id);
        // Fragment items take the hero named by OptionPoint[0] for both the overlay portrait and
        // the grade frame. Other items clear the overlay and use their own grade frame.
        if (itemData.ItemType == ItemTypeEnum.kFragment || itemData.ItemType == ItemTypeEnum.kHeroFragment)
        {
            HeroTableData hd = HeroTable.GetProperty(itemData.OptionPoint[0]);
            _itemImage_Hero.spriteName = hd.IconID;
            _edge.spriteName = hd.GetGradeSpriteName();
        }
        else
        {
            _itemImage_Hero.spriteName = string.Empty;
            _edge.spriteName = itemData.GetGradeSpriteName(true);
        }
        // The item's AtlasType flag chooses between the plus atlas and the regular item atlas.
        icon.atlas = itemData.AtlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
        icon.spriteName = itemData.IconID;
        itemNameLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Box_Item_Label"), itemData.name, itemNum);
        leaveNumLabel.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Box_Leave_Label"), LeaveNum);
    }
}
