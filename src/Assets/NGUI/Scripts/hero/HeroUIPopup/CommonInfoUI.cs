using System.Linq;
using UnityEngine;

public class CommonInfoUI : MonoBehaviour
{
	public enum StageTypeEnum
	{
		kCharInfo,
		kSetItemInfo,
	}

	public enum CharTypeEnum
	{
		kHero,
	}

	public static CommonInfoUI Instance;

	public UILabel _label;

	void Awake()
	{
		Instance = this;
		Hide();
	}

	/// <summary>Shows a hero's info: from the table, or the player's own hero (info) or another's (someone).</summary>
	public void Show(StageTypeEnum stage, CharTypeEnum charType, HeroTableData data, HeroInfo info, bool isMine, SomeoneInfo someone)
	{
		_label.text = data.Name;
		gameObject.SetActive(true);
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
