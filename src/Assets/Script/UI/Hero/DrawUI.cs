using UnityEngine;

/// <summary>
/// The draw (gacha) screen; hero cards wait while it is up.
/// </summary>
public class DrawUI : MonoBehaviour
{
	public static DrawUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}
}
