using UnityEngine;

/// <summary>
/// The knight duel's screen, hidden until a duel; the battle looks whether it is up.
/// </summary>
public class KnightDuelUI : MonoBehaviour
{
	public static KnightDuelUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}
}
