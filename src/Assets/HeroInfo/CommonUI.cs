using UnityEngine;

/// <summary>
/// The popups the hero screens share; here the tooltip.
/// </summary>
public class CommonUI : MonoBehaviour
{
	public static CommonUI Instance;

	public GameObject _toolTip;
	public UILabel _toolTipTitle;
	public UILabel _toolTipText;

	void Awake()
	{
		Instance = this;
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
