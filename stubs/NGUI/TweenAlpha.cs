// Stand-in for NGUI (paid Unity plug-in, not served): TweenAlpha, which fades the widget on its object from one alpha to another.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.alpha = isFinished ? to : Mathf.Lerp(from, to, factor);
	}
}
