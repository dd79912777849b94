/// <summary>
/// The challenge battle, and what it pays.
/// </summary>
public class ChallengeBattleManager : BattleModeManager
{
	public static ChallengeBattleManager Instance;

	void Awake()
	{
		Instance = this;
	}
}
