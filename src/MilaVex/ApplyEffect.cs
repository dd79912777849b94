/*
 * Drives a status-effect popup. Show puts the localized effect name into the label, and the two
 * up/down methods each set an arrow or text sprite from the nested three-value enum, or hide it.
 * DestroyEffect removes the whole popup object.
 */
using UnityEngine;

public class ApplyEffect : MonoBehaviour
{
	public UILabel _effectNameLabel;
	public UISprite _upDownStringSprite;
	public UISprite _upDownArrowSprite;

	public void Show(string effectName)
	{
		// With no label assigned, the call does nothing; effectName is a lookup key, not display
		// text.
		if (_effectNameLabel != null)
		{
			_effectNameLabel.text = InGameMessageTable.GetPropertyFromLanguage(effectName);
		}
	}

	public void ShowUpArrow(ApplyEffectUpDownState state)
	{
		// kHide only deactivates the object and keeps the last sprite name; kUp and kDown set the
		// name before activating.
		switch (state)
		{
			case ApplyEffectUpDownState.kHide:
				_upDownArrowSprite.gameObject.SetActive(false);
				break;
			case ApplyEffectUpDownState.kUp:
				_upDownArrowSprite.spriteName = "ApplyEffectArrowUp";
				_upDownArrowSprite.gameObject.SetActive(true);
				break;
			case ApplyEffectUpDownState.kDown:
				_upDownArrowSprite.spriteName = "ApplyEffectArrowDown";
				_upDownArrowSprite.gameObject.SetActive(true);
				break;
			default:
				break;
		}
	}

	public void SetUpDownString(ApplyEffectUpDownState state)
	{
		// Works like ShowUpArrow, but on the text sprite; the two can differ.
		switch (state)
		{
			case ApplyEffectUpDownState.kHide:
				_upDownStringSprite.gameObject.SetActive(false);
				break;
			case ApplyEffectUpDownState.kUp:
				_upDownStringSprite.spriteName = "ApplyEffectStringUp";
				_upDownStringSprite.gameObject.SetActive(true);
				break;
			case ApplyEffectUpDownState.kDown:
				_upDownStringSprite.spriteName = "ApplyEffectStringDown";
				_upDownStringSprite.gameObject.SetActive(true);
				break;
			default:
				break;
		}
	}

	public void DestroyEffect()
	{
		Destroy(this.gameObject);
	}

	public enum ApplyEffectUpDownState
	{
		kHide,
		kUp,
		kDown
	};
}
