/*
 * Drives one draw button: Setup or SetupStepOver prepares it, and a click runs a chain of checks
 * against the shared JapanDrawUI singleton before asking for confirmation. OnClickDrawBtn checks
 * the draw time window, the remaining box stock for drop types 3 and 4, inventory space by get
 * type, and then whether enough of the consumed item is held. The first check that fails shows a
 * message and stops the click. Only when all pass does a confirm box call GotoSendDrawList by name
 * on this object, which sends the request with bMany. Setup must run before a click, since
 * label_num and the consume fields feed the checks.
 */
using UnityEngine;

public class DrawBtn : MonoBehaviour
{
    public UILabel label_btn;
    public UILabel label_num;

    /// <summary>
    /// Holds the same draw count shown in label_num, and is compared against the remaining box
    /// stock when bMany is set.
    /// </summary>
    public int txt_num;
    public UISprite item_icon;
    public UILabel item_label;

    /// <summary>
    /// Passed to Send_Draw_Draw, and also turns on the box-stock comparison in OnClickDrawBtn.
    /// </summary>
    public bool bMany;

    public int consumeId;   // 소모 코드
    public int consumeNum;  // 소모 개수

    public UILabel lbl_stepOver;

    public GameObject obj_Normal;
    public GameObject obj_StepOver;
	// Use this for initialization
    void Start()
    {
        label_btn.text = InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Btn");
    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void Setup(int label_btn_text, int item_icon_id, int item_label_Count_text, bool isMany)
    {
        // Restores the normal view and re-enables the button, undoing SetupStepOver, so a reused
        // button can be set up again.
        obj_Normal.SetActive(true);
        obj_StepOver.SetActive(false);
        GetComponent<UIButton>().enabled = true;
        GetComponent<UIButton>().isEnabled = true;
        label_num.text = label_btn_text + "";
        txt_num = label_btn_text;
        consumeId = item_icon_id;
        consumeNum = item_label_Count_text;
        ItemTableData itemTableData = ItemTable.GetProperty(item_icon_id);
        // AtlasType picks which of the two item atlases holds this icon.
        item_icon.atlas = itemTableData.AtlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
        item_icon.spriteName = itemTableData.IconID;
        item_label.text = "x" + item_label_Count_text;
        bMany = isMany;
    }

    public void SetupStepOver()
    {
        obj_Normal.SetActive(false);
        obj_StepOver.SetActive(true);
        // Only isEnabled is cleared here, which leaves the button disabled.
        GetComponent<UIButton>().isEnabled = false;
        lbl_stepOver.text = InGameMessageTable.GetPropertyFromLanguage("DrawStage_Finish");
    }

    public void OnClickDrawBtn()
    {
        if (CheckIsOpen() == false)
            return;

        // For drop types 3 and 4 the remaining item counts across all boxes are summed, and an
        // empty boxInfoList skips this check entirely. For example, boxes holding 3 and 4 give 7,
        // so a bMany button with txt_num 10 is refused, while a button without bMany passes.
        if (JapanDrawUI.Instance.CurDrawInfo.dropType == 3 || JapanDrawUI.Instance.CurDrawInfo.dropType == 4)
        {
            if (JapanDrawUI.Instance.boxInfoList.Count > 0)
            {
                int count = 0;
                for (int i = 0; i < JapanDrawUI.Instance.boxInfoList.Count; i++)
                {
                    count = count + JapanDrawUI.Instance.boxInfoList[i].itemCount;
                }

                if (count == 0)
                {
                    MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("BoxAllDrawOut"));
                    return;
                }
                else if (bMany)
                {
                    if (count < txt_num)
                    {
                        MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("BoxDrawNotEnough"));
                        return;
                    }
                }
            }
        }        

        // getType 0 needs hero space, 1 needs item space, and 2 needs both; any other value skips
        // the space check.
        if (JapanDrawUI.Instance.CurDrawInfo.getType == 0)
        {
            if (CheckIsHeroFull())
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("LabelShopHeroInvenOver"));
                return;
            }
        }
        else if(JapanDrawUI.Instance.CurDrawInfo.getType == 1)
        {
            if (CheckIsItemFull())
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("LabelShopItemInvenOver"));
                return;
            }
        }
        else if (JapanDrawUI.Instance.CurDrawInfo.getType == 2)
        {
            if (CheckIsHeroFull())
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("LabelShopItemOrHeroInvenOver"));
                return;
            }
            else if (CheckIsItemFull())
            {
                MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("LabelShopItemOrHeroInvenOver"));
                return;
            }
        }

        // checkIsConsumeEnough shows its own message on failure, so this branch only returns.
        if (checkIsConsumeEnough() == false)
        {
            return;
        }

        ItemTableData itemTableData = ItemTable.GetProperty(consumeId);

        string message = string.Format(InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Sure"), itemTableData.name, consumeNum + "");
        // The callback is named as a string, so renaming GotoSendDrawList breaks the confirm
        // button.
        MessageBoxUI.Instance.PushMessageBox(message, gameObject, "GotoSendDrawList",InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Confirm"));
    }

    public void GotoSendDrawList()
    {
        JapanDrawUI.Instance.Send_Draw_Draw(bMany);
    }
    
    public bool CheckIsHeroFull()
    {
        int inve_cnt = HeroInven.Instance.InfoLists.Count;
        int inve_max = UserInfo.Instance.UserInfoData.accountInfo.heroInvenCount;

        // Compares free hero slots with the draw count parsed from label_num. For example, a
        // maximum of 100 with 95 held leaves 5 free, so a draw of 10 counts as full.
        if (inve_max - inve_cnt < int.Parse(label_num.text))
            return true;

        return false;
    }

    public bool CheckIsItemFull()
    {
        // Counts as full when ItemInvenCount is below InvenMaxCount plus the draw count parsed
        // from label_num.
        if (UserInfo.Instance.UserInfoData.accountInfo.ItemInvenCount < ItemInven.Instance.InvenMaxCount + int.Parse(label_num.text))
            return true;

        return false;
    }

    public bool checkIsConsumeEnough()
    {
        // Gold and gem are checked against account balances and offer a purchase box whose confirm
        // calls BuyGold or BuyGem by name; any other id is counted in the item inventory.
        if (consumeId == 3001)  // 골드
        {            
            if (consumeNum > UserInfo.Instance.UserInfoData.gold)
            {
                string confirmButtonMessage = InGameMessageTable.GetPropertyFromLanguage("Buy");
                string message = string.Format(InGameMessageTable.GetPropertyFromLanguage("ShopUI_MessageBox_NeedPriceItem2"),InGameMessageTable.GetPropertyFromLanguage("ItemType_Gold"));
                MessageBoxUI.Instance.PushMessageBox(message, gameObject, "BuyGold", confirmButtonMessage);
                return false;
            }
            else
                return true;
        }
        else if (consumeId == 3002) // 젬
        {
            if (consumeNum > UserInfo.Instance.UserInfoData.gem)
            {
                string confirmButtonMessage = InGameMessageTable.GetPropertyFromLanguage("Buy");
                string message = string.Format(InGameMessageTable.GetPropertyFromLanguage("ShopUI_MessageBox_NeedPriceItem2"), InGameMessageTable.GetPropertyFromLanguage("Gem"));
                MessageBoxUI.Instance.PushMessageBox(message, gameObject, "BuyGem", confirmButtonMessage);
                return false;
            }
            else
                return true;
        }
        else
        {
            ItemTableData itemTableData = ItemTable.GetProperty(consumeId);
            if (consumeNum > ItemInven.Instance.GetItemCountByTableID(consumeId))
            {
                string message = string.Format(InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_LackItem"), itemTableData.name);
                MessageBoxUI.Instance.PushMessageBox(message);
                return false;
            }
        }

        // Reached only from the item branch, when enough of the item is held.
        return true;
    }

    public void BuyGem()
    {
        TopInfoUI.Instance.OnJewelButtonClick();
    }

    public void BuyGold()
    {
        TopInfoUI.Instance.OnGoldButtonClick();
    }

    public bool CheckIsOpen()
    {
        // Both bounds are inclusive, so a serverTime equal to beginTime or endTime still counts as
        // open.
        if (JapanDrawUI.Instance.serverTime < JapanDrawUI.Instance.CurDrawInfo.beginTime
            || JapanDrawUI.Instance.serverTime > JapanDrawUI.Instance.CurDrawInfo.endTime)
        {
            MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_NotOpen"));
            return false;
        }
        return true;
    }
}
