// Stand-in for NGUI (paid Unity plug-in, not served): UIProgressBar, a bar filled from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float _value = 1f;

	public float value
	{
		get { return _value; }
		set { _value = Mathf.Clamp01(value); }
	}
}
