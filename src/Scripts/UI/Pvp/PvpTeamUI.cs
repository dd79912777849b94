using UnityEngine;

/// <summary>
/// The team battle's lobby in town: its Ready button opens the team battle setup.
/// </summary>
public class PvpTeamUI : MonoBehaviour
{
	public static PvpTeamUI Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Show()
	{
		gameObject.SetActive(true);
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
