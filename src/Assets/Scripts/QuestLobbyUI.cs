using UnityEngine;

/// <summary>
/// The adventure lobby: the area of the quest to play next shows its quests (QuestStagePanel). It
/// holds the quest chosen, which the adventure plays (QuestManager.CurQuestID).
/// </summary>
public class QuestLobbyUI : MonoBehaviour
{
	public static QuestLobbyUI Instance;

	/// <summary>The quest chosen last: the one played.</summary>
	public int LastPlayIndex = 1;

	// The quest, common or elite, that the lobby opens on.
	int _nextQuestIndex = 1;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>The lobby, on the area of the quest to play next.</summary>
	public void Show()
	{
		gameObject.SetActive(true);
		// The area index is the area row's ID minus 1, so area IDs start at 1.
		QuestStagePanel.Instance.ShowArea(QuestListTable.GetDataFromQuestId(_nextQuestIndex).ID - 1);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void SetLastCommonIndex(int questID)
	{
		// Common and elite share this one field: whichever was set last decides where the lobby
		// opens.
		_nextQuestIndex = questID;
	}

	public void SetLastEliteIndex(int questID)
	{
		_nextQuestIndex = questID;
	}

	/// <summary>The lobby, with the quest chosen and its setup open.</summary>
	public void PlayShow(int questID)
	{
		Show();
		QuestStagePanel.Instance.ChooseQuest(questID);
	}

	/// <summary>The quest after the one played, ready to start.</summary>
	public void NextAdvPlayShow()
	{
		// The next quest is taken to be the id after the one played.
		PlayShow(LastPlayIndex + 1);
	}

	/// <summary>The quest played, ready to start again.</summary>
	public void AdvReplay()
	{
		PlayShow(LastPlayIndex);
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kQuestLobby);
	}
}
