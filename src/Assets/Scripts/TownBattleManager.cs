using UnityEngine;

/// <summary>
/// The town battle, and its state.
/// </summary>
public class TownBattleManager : MonoBehaviour
{
	public static TownBattleManager Instance;

	public TownBattleState State;

	void Awake()
	{
		Instance = this;
	}
}
