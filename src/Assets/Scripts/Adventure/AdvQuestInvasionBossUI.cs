using UnityEngine;

/// <summary>
/// The notice that an invasion boss appeared during the adventure.
/// </summary>
public class AdvQuestInvasionBossUI : MonoBehaviour
{
	public static AdvQuestInvasionBossUI Instance;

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
