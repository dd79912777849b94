// Stand-in for NGUI (paid Unity plug-in, not served): UITweener, the base of the tweens that move a value over time.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>How long the tween runs, in seconds.</summary>
	public float duration = 1f;

	float _elapsed;

	/// <summary>Adds a T to go (or takes the one it has) and starts it again from the beginning; the caller then sets from and to.</summary>
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null)
			tween = go.AddComponent<T>();
		tween.duration = duration;
		tween._elapsed = 0f;
		tween.enabled = true;
		return tween;
	}

	// Each frame: the share of the duration gone by, 0 to 1; at 1 the tween ends and switches itself off.
	void Update()
	{
		_elapsed += Time.deltaTime;
		// Plays once, with no delay, curve or looping style, unlike NGUI's tweens.
		float factor = duration > 0f ? Mathf.Clamp01(_elapsed / duration) : 1f;
		bool finished = factor >= 1f;
		OnUpdate(finished ? 1f : factor, finished);
		if (finished)
			enabled = false;
	}

	/// <summary>Sets the tweened value for factor (0 at from, 1 at to).</summary>
	protected abstract void OnUpdate(float factor, bool isFinished);
}
