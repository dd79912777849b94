/// <summary>
/// The equipment screen's gem inlay panel: the gems chosen for the item's slots.
/// </summary>
public class HeroUIEquipInlay : HeroUIEquipGrowth
{
	public static HeroUIEquipInlay Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Takes the gem of that table id out of the item's slot.</summary>
	public void UnequipGemId(int gemTableID)
	{
		int[] slots = HeroUIEquip.Instance.ActiveItem.Slot;
		int index = System.Array.IndexOf(slots, gemTableID);
		if (index >= 0)
			slots[index] = 0;
	}

	/// <summary>Shows the gem of that table id on its card.</summary>
	protected override void ShowCard(HeroItemCardSmall card, int gemTableID)
	{
		card.UpdateCardTable(gemTableID, false);
	}
}
