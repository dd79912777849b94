using UnityEngine;

/// <summary>
/// A team battle's result.
/// </summary>
public class PvpTeamResultUI : MonoBehaviour
{
	public static PvpTeamResultUI Instance;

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
