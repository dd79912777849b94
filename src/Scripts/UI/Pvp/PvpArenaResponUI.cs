using UnityEngine;

/// <summary>
/// The arena's respawn screen, hidden until the player's heroes are all dead.
/// </summary>
public class PvpArenaResponUI : MonoBehaviour
{
	public static PvpArenaResponUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}
}
