using UnityEngine;

/// <summary>
/// The arena's result screen, hidden until a battle ends.
/// </summary>
public class PvpArenaResultUI : MonoBehaviour
{
	public static PvpArenaResultUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}
}
