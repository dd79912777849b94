using System.Linq;
using UnityEngine;

public class CommonInfoUI : MonoBehaviour
{
	public enum StageTypeEnum
	{
		kSetItemInfo,
	}

	public static CommonInfoUI Instance;

	public UILabel _label;

	void Awake()
	{
		Instance = this;
		Hide();
	}

	/// <summary>Shows the info of that kind (the set of that id) at position.</summary>
	public void Show(StageTypeEnum stage, int id, Vector3 position)
	{
		_label.text = ItemTable.Instance.Table.Where(item => item.SetID == id).Select(item => item.Name).Aggregate(string.Empty, (all, name) => all + name + "\n");
		transform.position = position;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Where a hero is got, as the hero table names it.
	/// </summary>
	public enum GetWayEnum
	{
		kNone = 0,
		kDraw,
		kQuest,
		kShop,
	}
}
