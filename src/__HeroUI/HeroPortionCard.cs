using UnityEngine;

/// <summary>
/// A potion card of a setup state: the potion's icon and how many the player holds.
/// </summary>
public class HeroPortionCard : MonoBehaviour
{
	public UISprite _icon;
	public UILabel _count;

	int _tableId;
	int _position;

	/// <summary>Shows the potion of the item table row tableId, at position of its setup, held count times.</summary>
	public void UpdateCard(int tableId, int position, int count)
	{
		_tableId = tableId;
		_position = position;

		ItemTableData data = ItemTable.GetProperty(tableId);
		if (data != null)
			_icon.spriteName = data.IconID;

		SetCount(count);
	}

	public void SetCount(int count)
	{
		_count.text = count.ToString();
	}

	/// <summary>Chooses the potion, or leaves it, in the setup that the hero screen shows.</summary>
	public void OnClick()
	{
		switch (HeroUIManager.Instance.GetState())
		{
			case HeroUIConst.StateType.kStateAdv:
				HeroUIStateAdv.Instance.SelectPortion(_position);
				break;
			case HeroUIConst.StateType.kStatePvpArena:
				HeroUIStatePvpArena.Instance.SelectPortionText(_tableId, _position);
				break;
			case HeroUIConst.StateType.kStatePvpTeam:
				HeroUIStatePvpTeam.Instance.SelectPortionText(_tableId, _position);
				break;
		}
	}
}
