using UnityEngine;

/// <summary>
/// The guild war's altar challenge and its result.
/// </summary>
public class AltarUI : MonoBehaviour
{
	public static AltarUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>Whether the altar is held by the player's guild (0: not yet).</summary>
	public int Is_Occupy;

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
