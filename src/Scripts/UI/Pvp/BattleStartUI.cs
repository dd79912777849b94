using UnityEngine;

/// <summary>
/// The sign that a battle starts.
/// </summary>
public class BattleStartUI : MonoBehaviour
{
	public static BattleStartUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
