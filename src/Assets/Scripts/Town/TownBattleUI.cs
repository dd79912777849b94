using UnityEngine;

/// <summary>
/// The town battle's screen.
/// </summary>
public class TownBattleUI : MonoBehaviour
{
	public static TownBattleUI Instance;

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
