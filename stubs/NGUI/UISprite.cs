// Stand-in for NGUI (paid Unity plug-in, not served): UISprite, the image widget drawn from an atlas.
using UnityEngine;

public class UISprite : UIWidget
{
	UIAtlas _atlas;
	string _spriteName = string.Empty;
	float _fillAmount = 1f;

	/// <summary>The atlas the sprite is taken from.</summary>
	public UIAtlas atlas
	{
		get { return _atlas; }
		set { _atlas = value; }
	}

	/// <summary>The name of the sprite in the atlas that the widget shows.</summary>
	public string spriteName
	{
		get { return _spriteName; }
		set { _spriteName = value ?? string.Empty; }
	}

	/// <summary>How much of the sprite is drawn, 0 to 1 (a progress bar's fill).</summary>
	public float fillAmount
	{
		get { return _fillAmount; }
		set { _fillAmount = Mathf.Clamp01(value); }
	}
}
