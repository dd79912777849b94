using UnityEngine;

/// <summary>
/// The team setup of the town battle.
/// </summary>
public class HeroUIStateTownBattle : MonoBehaviour
{
	public static HeroUIStateTownBattle Instance;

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
