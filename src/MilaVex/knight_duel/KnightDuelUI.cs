using UnityEngine;

/// <summary>
/// The knight duel's screen; the battle looks whether it is up.
/// </summary>
public class KnightDuelUI : MonoBehaviour
{
	public static KnightDuelUI Instance;

	void Awake()
	{
		Instance = this;
	}
}
