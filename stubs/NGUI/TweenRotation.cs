// Stand-in for NGUI (paid Unity plug-in, not served): TweenRotation, which turns its object from one angle to another.
using UnityEngine;

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	/// <summary>Starts the tween again from its first angle.</summary>
	public void ResetToBeginning()
	{
		Begin<TweenRotation>(gameObject, duration);
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}
}
