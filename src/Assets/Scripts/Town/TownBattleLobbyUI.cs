using UnityEngine;

/// <summary>
/// The town battle's lobby (the heroes' square).
/// </summary>
public class TownBattleLobbyUI : MonoBehaviour
{
	public static TownBattleLobbyUI Instance;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
