using UnityEngine;

/// <summary>
/// A slot that shows where a material is got: a quest's icon and name.
/// </summary>
public class PictureBoolUISlotCompond : MonoBehaviour
{
	public enum MatrialMode
	{
		heroUp,
	}

	public UISprite _icon;
	public UILabel _name;

	/// <summary>Whether the slot shows a material's source, and for which screen.</summary>
	public bool IsMatrialMode;
	public MatrialMode IsMatrialModeEnum;

	public void Show(int questID, string name, string icon)
	{
		_icon.spriteName = icon;
		_name.text = name;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
