using UnityEngine;

/// <summary>
/// A line of the world boss's rewards: its title and the items it gives.
/// </summary>
public class WorldBossRewardSlotUI : MonoBehaviour
{
	public UILabel _label_Title;
	public UISprite[] _sprite_Items;
	public UILabel[] _label_ItemNums;

	/// <summary>
	/// Shows the items that there are (an unknown id gives a null item) with their counts, and hides the other places.
	/// </summary>
	public void RefreshView(ItemTableData[] items, int[] nums, string title)
	{
		_label_Title.text = title;
		int shown = 0;
		for (int i = 0; i < items.Length && shown < _sprite_Items.Length; i++)
		{
			if (items[i] == null)
				continue;
			_sprite_Items[shown].gameObject.SetActive(true);
			_sprite_Items[shown].spriteName = items[i].IconID;
			_label_ItemNums[shown].text = nums[i].ToString();
			shown++;
		}
		for (int i = shown; i < _sprite_Items.Length; i++)
		{
			_sprite_Items[i].gameObject.SetActive(false);
			_label_ItemNums[i].text = string.Empty;
		}
	}
}
