using UnityEngine;

/// <summary>
/// The team setup of the magic trial.
/// </summary>
public class HeroUIStateMagicTrial : MonoBehaviour
{
	public static HeroUIStateMagicTrial Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The potions taken into the battle: this setup offers none.</summary>
	public int[] GetSelectPortion()
	{
		return new int[0];
	}
}
