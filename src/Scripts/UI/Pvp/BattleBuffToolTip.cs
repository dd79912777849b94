using UnityEngine;

/// <summary>
/// The potion buffs of a battle HUD: each potion's icon and what it does.
/// </summary>
public class BattleBuffToolTip : MonoBehaviour
{
	public enum BattleType
	{
		kAdv,
		kChallenge,
		kTrial,
		kGuildQuest,
		kGuildPVP,
		kWorldBoss,
		kArena,
	}

	// The first potion's item row; the others follow ten apart.
	const int kPotionTableID = 8011;

	public UISprite[] _potionIcons;
	public UILabel[] _potionToolTips;

	/// <summary>Shows the potions of a battle of type.</summary>
	public void SetPotionBuff(BattleType type)
	{
		for (int i = 0; i < _potionIcons.Length; i++)
		{
			ItemTableData data = ItemTable.GetProperty(kPotionTableID + i * 10);
			if (data == null)
				continue;
			_potionIcons[i].spriteName = data.IconID;
			_potionToolTips[i].text = data.ToolTip;
		}
	}
}
