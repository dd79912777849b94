/*
 * Shows one friend as an invite row. Init fills the labels and icon from a FriendInfo, and the
 * toggle switches between the invite and confirm objects. isSelect reports the toggle state.
 */
using UnityEngine;

public class InvasionFriendSlot : MonoBehaviour {

	public UILabel vip;
	public UISprite icon;
	public UILabel nameLable;
	public UILabel fight;
	public GameObject invite;
	public GameObject confim;
	[HideInInspector]
	public FriendInfo info;

	public UIToggle invateToggle;
	public void Init(FriendInfo info)
	{
		this.info = info;
		// The icon comes from the friend's representative hero table entry.
		HeroTableData heroInfo = HeroTable.GetProperty(info.rep_chr_table_id);
		icon.spriteName = heroInfo.IconID;
		nameLable.text = info.nickname; 
		vip.text = string.Format( InGameMessageTable.GetPropertyFromLanguage("Vip_UseVipLevel"),info.vip);
		fight.text = InGameMessageTable.GetPropertyFromLanguage("FightRatio")+info.power;
	}

	public void OnToggleChangeValue()
	{
		// The invite and confirm objects are always set opposite to each other.
		if(invateToggle.value)
		{
			invite.SetActive(false);
			confim.SetActive(true);
		}
		else
		{
			invite.SetActive(true);
			confim.SetActive(false);
		}
	}

	public bool isSelect()
	{
		return invateToggle.value;
	}
}
