using UnityEngine;

/// <summary>
/// The popups the hero screens share: the tooltip and the item popup.
/// </summary>
public class CommonUI : MonoBehaviour
{
	/// <summary>
	/// SwitchState treats every value other than kToolTipItem as closing the item popup.
	/// </summary>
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
		// The layer is switched on and the tooltip hidden for every state, kCloseAll included, so
		// Hide has to switch the layer off afterwards.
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
		// Camera.allCameras holds only enabled cameras; with no match, camera is null and the next
		// line throws NullReferenceException.
		Camera camera = System.Array.Find(Camera.allCameras, cam => cam.name == cameraName);
		// ScreenToWorldPoint reads position.z as the distance from the camera, so a z of 0 puts
		// the tooltip at the camera itself.
		_toolTip.transform.position = camera.ScreenToWorldPoint(position);
		_toolTip.SetActive(true);
	}

	// The popup of what the shard exchange gave: a hero (its model, title, name and grade) or an item.
	public GameObject _getPanel;
	public UILabel _getName;
	public UISprite _getIcon;
	public GameObject _getLight;
	public UILabel _materialItemCount;
	public GameObject _itemGrade3;
	public UISprite _grade3;

	public void DisplayCharacterModel(string dataCode, string title, string name, int grade)
	{
		gameObject.SetActive(true);
		_getPanel.SetActive(true);
		_getLight.SetActive(true);
		_getIcon.spriteName = dataCode;
		// For example, title "Brave", name "Knight" and grade 5 give "Brave Knight (5)".
		_getName.text = string.Format("{0} {1} ({2})", title, name, grade);
	}

	public void TurnOffLight()
	{
		_getLight.SetActive(false);
	}

	/// <summary>The item popup: the item that came (ShardUI writes how many).</summary>
	public void DisPlayForSerineBox(bool atlasType, string iconId, string name, int grade, int count, ItemTypeEnum itemType, MonoBehaviour target, string closeFunction)
	{
		// This leaves _getLight as it was, so a light that DisplayCharacterModel switched on stays
		// on until TurnOffLight. atlasType true takes ItemAtlasPlus.
		gameObject.SetActive(true);
		_getPanel.SetActive(true);
		_getIcon.atlas = atlasType ? LinkObjects.Instance.ItemAtlasPlus : LinkObjects.Instance.ItemAtlas;
		_getIcon.spriteName = iconId;
		_getName.text = name;
	}
}
