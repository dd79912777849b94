// Stand-in for NGUI (paid Unity plug-in, not served): UIWidget, the base of the drawn widgets (UILabel, UISprite).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	Color _color = Color.white;
	int _width = 100;
	int _height = 100;

	/// <summary>The tint of the widget; its a is the widget's alpha.</summary>
	public Color color
	{
		get { return _color; }
		set { _color = value; }
	}

	/// <summary>The opacity of the widget, 0 (hidden) to 1 (opaque): the a of its color.</summary>
	public float alpha
	{
		get { return _color.a; }
		set { _color.a = Mathf.Clamp01(value); }
	}

	/// <summary>The size of the widget in pixels.</summary>
	public int width
	{
		get { return _width; }
		set { _width = Mathf.Max(value, 0); }
	}

	public int height
	{
		get { return _height; }
		set { _height = Mathf.Max(value, 0); }
	}
}
