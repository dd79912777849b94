using UnityEngine;

/// <summary>
/// The attribute battle's screen: today's attribute dungeon, and its start.
/// </summary>
public class AttributeBattleUI : MonoBehaviour
{
	public static AttributeBattleUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public UILabel _titleLabel;

	/// <summary>The attribute dungeon of that day of the week.</summary>
	public void Setup(int day)
	{
		AttributeDungeonTableData data = AttributeDungeonTable.GetFromDay(day);
		_titleLabel.text = data != null ? data.Name : string.Empty;
	}

	/// <summary>Today's attribute dungeon.</summary>
	public void Setup()
	{
		Setup((int)GameUtil.GetDayOfWeek());
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
