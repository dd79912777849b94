using UnityEngine;

/// <summary>
/// The quest lobby's stage panel: the area whose map shows, and whether the shard panel is open over it.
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

	void Awake()
	{
		Instance = this;
	}

	public int GetStageIdx()
	{
		return _stageIdx;
	}
}
