// Stand-in for NGUI (paid Unity plug-in, not served): UILabel, the text widget.
using UnityEngine;

public class UILabel : UIWidget
{
	string _text = string.Empty;

	/// <summary>What the label shows; never null.</summary>
	public string text
	{
		get { return _text; }
		set { _text = value ?? string.Empty; }
	}

	/// <summary>Lets go of the fonts the labels hold, before a scene change. No fonts are drawn here, so none are held.</summary>
	public static void ClearFont()
	{
	}
}
