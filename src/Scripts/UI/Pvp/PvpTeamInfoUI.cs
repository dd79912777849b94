using UnityEngine;

/// <summary>
/// The team battle's info panel in town, hidden when a team battle starts.
/// </summary>
public class PvpTeamInfoUI : MonoBehaviour
{
	public static PvpTeamInfoUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
