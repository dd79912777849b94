using UnityEngine;

/// <summary>
/// The quest lobby's stage panel: the area whose map shows with its quests, and whether the shard panel
/// is open over it. A quest chosen opens the adventure setup; the answer to its start (Adv_Start) loads
/// the quest's scene.
/// </summary>
public class QuestStagePanel : MonoBehaviour
{
	public enum QuestStageState
	{
		NORMAL,
		SHARDPANEL,
	}

	public static QuestStagePanel Instance;

	public QuestStageState _state = QuestStageState.NORMAL;
	// The area of the map that shows (ShardUI.ShardState).
	public int _stageIdx;

	/// <summary>The area's quests, one a line.</summary>
	public UILabel[] _questLabels;

	/// <summary>The answer to the last adventure's start.</summary>
	public S2C_AdvStart advStart = new S2C_AdvStart();

	int[] _areaQuests = new int[0];

	void Awake()
	{
		Instance = this;
		// The handler is registered once, when the panel wakes. Its answers read the quest from
		// QuestLobbyUI.
		PacketManager.Instance.AddPacket(PacketType.Adv_Start, new EventHandler(Recv_S2C_AdvStart));
	}

	/// <summary>The quest started: the one chosen in the lobby.</summary>
	public int GetCurStartQuestIndex
	{
		get { return QuestLobbyUI.Instance.LastPlayIndex; }
	}

	/// <summary>The area's map, with its quests (the quest list table's row after stageIdx areas).</summary>
	public void ShowArea(int stageIdx)
	{
		_stageIdx = stageIdx;
		// Row ids start at 1, so stageIdx 0 reads row 1.
		QuestListTableData area = Table<QuestListTableData>.GetProperty(stageIdx + 1);
		// Both ends count: StartQuestID 11 and LastQuestID 15 give 5 quests. Quests beyond the
		// label count keep id 0.
		_areaQuests = new int[area.LastQuestID - area.StartQuestID + 1];
		for (int i = 0; i < _questLabels.Length; i++)
		{
			bool shown = i < _areaQuests.Length;
			if (shown)
				_areaQuests[i] = area.StartQuestID + i;
			_questLabels[i].gameObject.SetActive(shown);
			// Labels beyond the area's quests are hidden and blanked.
			_questLabels[i].text = shown ? Table<QuestTableData>.GetProperty(_areaQuests[i]).name : string.Empty;
		}
	}

	/// <summary>A quest of the area is chosen by its line.</summary>
	public void OnClickQuest(GameObject line)
	{
		// line must be one of the labels' objects. Otherwise FindIndex gives -1 and the lookup
		// throws.
		ChooseQuest(_areaQuests[System.Array.FindIndex(_questLabels, label => label.gameObject == line)]);
	}

	/// <summary>The quest is the one to play: the adventure setup opens.</summary>
	public void ChooseQuest(int questID)
	{
		// Recv_S2C_AdvStart reads this back through GetCurStartQuestIndex to pick the scene.
		QuestLobbyUI.Instance.LastPlayIndex = questID;
		HeroUIManager.Instance.SwitchState(HeroUIConst.StateType.kStateAdv);
		TopInfoUI.Instance.ChangeState(TopInfoUI.TopInfoUIState.kHeroUIAdv);
	}

	// The adventure may start: the setup screens go, and the quest's scene loads.
	void Recv_S2C_AdvStart(CPacket packet)
	{
		advStart = packet.GetBsonPacket<S2C_AdvStart>();
		// Any nonzero result shows the same not-enough message.
		if (advStart.result != 0)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("kNotEnoughPP"));
			return;
		}

		HeroUIStateAdv.Instance.HideAfterPacket();
		AdvFriendListUI.Instance.Hide();
		QuestLobbyUI.Instance.Hide();
		TopInfoUI.Instance.Hide();
		QuestTableData quest = Table<QuestTableData>.GetProperty(GetCurStartQuestIndex);
		LoadingUI.Instance.LoadScene(quest.QuestSceneName, LoadingUI.LoadingUIState.kAdvQuest, quest.Tip);
	}

	public int GetStageIdx()
	{
		return _stageIdx;
	}
}
