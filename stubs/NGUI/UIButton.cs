// Stand-in for NGUI (paid Unity plug-in, not served): UIButton, a clickable widget that can be switched off.
using UnityEngine;

public class UIButton : UIButtonColor
{
	bool _isEnabled = true;
	string _normalSprite = string.Empty;

	// A button is set up with the collider that takes its clicks.
	void Awake()
	{
		if (collider == null)
			gameObject.AddComponent<Collider>();
	}

	/// <summary>Whether the button takes clicks: turning it off also turns off its collider and greys it.</summary>
	public bool isEnabled
	{
		get
		{
			if (!_isEnabled || !enabled)
				return false;
			Collider c = collider;
			return c == null || c.enabled;
		}
		set
		{
			_isEnabled = value;
			Collider c = collider;
			if (c != null)
				c.enabled = value;
			SetState(value ? State.Normal : State.Disabled, true);
		}
	}

	/// <summary>The sprite the button shows in its normal state: put on the button's UISprite.</summary>
	public string normalSprite
	{
		get { return _normalSprite; }
		set
		{
			_normalSprite = value ?? string.Empty;
			UISprite sprite = GetComponent<UISprite>();
			if (sprite == null)
			{
				UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
				sprite = sprites.Length > 0 ? sprites[0] : null;
			}
			if (sprite != null)
				sprite.spriteName = _normalSprite;
		}
	}
}
