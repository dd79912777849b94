// Stand-in for NGUI (paid Unity plug-in, not served): UIButtonColor, the tint of a button by its state (the base of UIButton).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	Color _normalColor;
	bool _greyed;

	/// <summary>Shows the button in a state: greyed while Disabled, back in its own colour after.</summary>
	public void SetState(State state, bool instant)
	{
		UIWidget widget = TargetWidget();
		if (widget == null)
			return;
		// Only Disabled recolours here; NGUI also tints Hover and Pressed.
		if (state == State.Disabled && !_greyed)
		{
			_normalColor = widget.color;
			widget.color = new Color(0.5f, 0.5f, 0.5f, _normalColor.a);
			_greyed = true;
		}
		else if (state != State.Disabled && _greyed)
		{
			widget.color = _normalColor;
			_greyed = false;
		}
	}

	// The widget the button draws with: on its own object, or else the first one under it.
	UIWidget TargetWidget()
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			return widget;
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>(true);
		return widgets.Length > 0 ? widgets[0] : null;
	}
}
