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

	/// <summary>The town battle's scene is up: the battle begins.</summary>
	public void TownBattleSceneLoadComplete()
	{
		State = TownBattleState.kPlaying;
		BattleManager.Instance.StartBattle(BattleTypeEnum.kTownBattle);
	}

	/// <summary>The town battle against the town's monsters begins.</summary>
	public void TownBattlePveSceneLoadComplete()
	{
		TownBattleSceneLoadComplete();
	}
}
