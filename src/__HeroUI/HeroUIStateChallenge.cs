using UnityEngine;

/// <summary>
/// The team setup of the challenge.
/// </summary>
public class HeroUIStateChallenge : MonoBehaviour
{
	public static HeroUIStateChallenge Instance;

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
