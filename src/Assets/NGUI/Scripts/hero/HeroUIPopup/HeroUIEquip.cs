using UnityEngine;

/// <summary>
/// The hero screen's equipment state (HeroUIConst.StateType.kStateEquip): the hero's equipment, the item list,
/// and the item growth panels (enchant, mix, inlay) on the item chosen.
/// </summary>
public class HeroUIEquip : HeroUIStateBase
{
	public static HeroUIEquip Instance;

	/// <summary>The item that the growth panel works on, and which panel is up.</summary>
	public ItemInfo ActiveItem;
	public HeroUIConst.EquipStateType ActiveStateType;

	void Awake()
	{
		Instance = this;
		Hide();
	}

	public override void Show()
	{
		base.Show();
		HeroUIEquipInfo.Instance.SelectHeroCard = HeroInven.Instance.ActiveHero.uid;
		HeroUIEquipInfo.Instance.Refresh();
		HeroUIEquipList.Instance.Show();
		TurnOnSubState(HeroUIConst.EquipStateSubType.kSubInfoHero);
	}

	/// <summary>Shows the panel of the hero's equipment and closes the item growth panels.</summary>
	public void TurnOnSubState(HeroUIConst.EquipStateSubType subState)
	{
		HeroUIEquipInfo.Instance.gameObject.SetActive(true);
		HeroUIEquipUp.Instance.gameObject.SetActive(false);
		HeroUIEquipMix.Instance.gameObject.SetActive(false);
		HeroUIEquipInlay.Instance.gameObject.SetActive(false);
	}

	/// <summary>Opens the growth panel of that kind on the item.</summary>
	public void TurnOnItemState(HeroUIConst.EquipStateType state, int itemUID)
	{
		ActiveItem = ItemInven.Instance.GetItemInfo(itemUID);
		ActiveStateType = state;
		HeroUIEquipUp.Instance.gameObject.SetActive(state == HeroUIConst.EquipStateType.kStateUp);
		HeroUIEquipMix.Instance.gameObject.SetActive(state == HeroUIConst.EquipStateType.kStateMix);
		HeroUIEquipInlay.Instance.gameObject.SetActive(state == HeroUIConst.EquipStateType.kStateInlay);
	}
}
