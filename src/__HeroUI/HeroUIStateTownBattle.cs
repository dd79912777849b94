using UnityEngine;

/// <summary>
/// The team setup of the town battle.
/// </summary>
public class HeroUIStateTownBattle : MonoBehaviour
{
	public static HeroUIStateTownBattle Instance;

	/// <summary>The town battle that the setup is for.</summary>
	public HeroUIConst.ContentType TownBattleType;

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
