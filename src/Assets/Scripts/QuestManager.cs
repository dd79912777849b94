/// <summary>
/// The adventure battle: whether it is paused, and what it pays.
/// </summary>
public class QuestManager : BattleModeManager
{
	public static QuestManager Instance;

	public bool IsPause;

	void Awake()
	{
		Instance = this;
	}
}
