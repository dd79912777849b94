using UnityEngine;

/// <summary>
/// The team battle's lobby in town: its Ready button opens the team battle setup.
/// </summary>
public class PvpTeamUI : MonoBehaviour
{
	public enum PvpTeamUIState
	{
		kPvpTeamLobby,
		kPvpResLobby,
	}

	public static PvpTeamUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	/// <summary>The lobby of the team battle, or of the resource battle, is up.</summary>
	public void ChangeState(PvpTeamUIState state)
	{
		Show();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnClickReady()
	{
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStatePvpTeam);
	}
}
