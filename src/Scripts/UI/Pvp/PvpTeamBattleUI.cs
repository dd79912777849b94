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

	// The screen, for the team battle and for each battle played on its field.
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void ShowRes()
	{
		Show();
	}

	public void ShowKnight()
	{
		Show();
	}

	public void ShowGuildWar()
	{
		Show();
	}
}
