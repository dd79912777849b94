using UnityEngine;

/// <summary>
/// The popups the hero screens share: the tooltip and the item popup.
/// </summary>
public class CommonUI : MonoBehaviour
{
	public enum LocalState
	{
		kToolTipItem,
		kCloseAll,
	}

	public static CommonUI Instance;

	public HeroUIEquipListPopup _s4ItemInfoPopup;

	public GameObject _toolTip;
	public UILabel _toolTipTitle;
	public UILabel _toolTipText;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>Opens the popups' layer for the item popup, or closes every popup.</summary>
	public void SwitchState(LocalState state)
	{
		gameObject.SetActive(true);
		_toolTip.SetActive(false);
		_s4ItemInfoPopup.gameObject.SetActive(state == LocalState.kToolTipItem);
	}

	public void Hide()
	{
		SwitchState(LocalState.kCloseAll);
		gameObject.SetActive(false);
	}

	/// <summary>Opens the item popup on the item.</summary>
	public void ToolTipItem(ItemInfo item)
	{
		_s4ItemInfoPopup.Show(item.uid);
	}

	/// <summary>Shows title and text in the tooltip at position, a screen point of the camera named cameraName.</summary>
	public void ToolTip(string title, string text, string cameraName, Vector3 position)
	{
		_toolTipTitle.text = title;
		_toolTipText.text = text;
		_toolTip.transform.localPosition = position;
		_toolTip.SetActive(true);
	}
}
