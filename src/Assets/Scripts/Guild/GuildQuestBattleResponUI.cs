using UnityEngine;

/// <summary>
/// The guild quest's revival count-down.
/// </summary>
public class GuildQuestBattleResponUI : MonoBehaviour
{
	public static GuildQuestBattleResponUI Instance;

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
