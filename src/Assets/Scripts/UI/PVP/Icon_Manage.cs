using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A mode's reward icons on the PvP mode screen: one icon for each item the mode may give.
/// </summary>
public class Icon_Manage : MonoBehaviour
{
	public UISprite[] _icons;

	public void Setup(List<int> itemIDs)
	{
		for (int i = 0; i < _icons.Length; i++)
		{
			ItemTableData item = i < itemIDs.Count ? ItemTable.GetProperty(itemIDs[i]) : null;
			_icons[i].gameObject.SetActive(item != null);
			if (item != null)
				_icons[i].spriteName = item.IconID;
		}
	}
}
