using UnityEngine;

/// <summary>
/// The team battle's screen, with a slot for each hero of both teams.
/// </summary>
public class PvpTeamBattleUI : MonoBehaviour
{
	public static PvpTeamBattleUI Instance;

	void Awake()
	{
		Instance = this;
	}
}
