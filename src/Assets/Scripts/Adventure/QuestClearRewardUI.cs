using UnityEngine;

/// <summary>
/// The reward of a quest's first clear (the adventure reward table's clear items), or of a trial's
/// rooms, shown before the clear screen.
/// </summary>
public class QuestClearRewardUI : MonoBehaviour
{
	public static QuestClearRewardUI Instance;

	public UILabel[] _rewardLabels;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		AdventureRewardTableData reward = Table<AdventureRewardTableData>.GetProperty(QuestManager.Instance.CurQuestID);
		// Up to three clear items. An id of 0 leaves its label empty, and so do labels past the
		// third.
		int[] items = { reward.ClearItem0, reward.ClearItem1, reward.ClearItem2 };
		int[] counts = { reward.ClearItemCount0, reward.ClearItemCount1, reward.ClearItemCount2 };
		for (int i = 0; i < _rewardLabels.Length; i++)
			_rewardLabels[i].text = i < items.Length && items[i] != 0 ? ItemTable.GetProperty(items[i]).Name + " x" + counts[i] : string.Empty;
		gameObject.SetActive(true);
	}

	/// <summary>The trial's rooms' rewards, as the clear screen lists them.</summary>
	public void ShowTrialReward()
	{
		AdvQuestClear clear = AdvQuestClear.Instance;
		for (int i = 0; i < _rewardLabels.Length; i++)
			_rewardLabels[i].text = i < clear._getItemCount ? clear.getItemIDList[i] + " x" + clear.getItemCountList[i] : string.Empty;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
