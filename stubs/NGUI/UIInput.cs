// Stand-in for NGUI (paid Unity plug-in, not served): UIInput, the text field a player types into.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	string _value = string.Empty;
	string _defaultText = string.Empty;

	/// <summary>What the player typed (the host sets it when it delivers typing); never null.</summary>
	public string value
	{
		get { return _value; }
		set
		{
			_value = value ?? string.Empty;
			Show();
		}
	}

	/// <summary>The hint shown while nothing is typed.</summary>
	public string defaultText
	{
		get { return _defaultText; }
		set
		{
			_defaultText = value ?? string.Empty;
			Show();
		}
	}

	// The field's label (on it or under it) shows what was typed, or the hint while it is empty.
	void Show()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel>(true);
		if (labels.Length > 0)
			labels[0].text = _value.Length > 0 ? _value : _defaultText;
	}
}
