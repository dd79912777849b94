/// <summary>
/// The trial battle, and what it pays.
/// </summary>
public class TrialBattleManager : BattleModeManager
{
	public static TrialBattleManager Instance;

	void Awake()
	{
		Instance = this;
	}
}
