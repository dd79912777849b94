using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A battle's clear screen: the items, heroes and gold it gave, one line each; its OK leads to the
/// result screen.
/// </summary>
public class AdvQuestClear : MonoBehaviour
{
	public static AdvQuestClear Instance;

	public UILabel[] _rewardLabels;

	// What the battle gave, as the result lists it: "item", "hero" or "gold", its table ID and count.
	public int _getItemCount;
	public List<string> getItemTypeList = new List<string>();
	public List<int> getItemIDList = new List<int>();
	public List<int> getItemCountList = new List<int>();

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	/// <summary>Shows the rewards that the server gave, after those already listed.</summary>
	public void Show(RewardItems[] rewards)
	{
		foreach (RewardItems reward in rewards)
			Add(reward.itemType, reward.itemID, reward.itemCount);
		ShowList();
	}

	/// <summary>Shows what a sweep gave.</summary>
	public void ShowWipeOut(int[] itemID, int[] itemCount, string[] itemType)
	{
		ItemClear();
		for (int i = 0; i < itemID.Length; i++)
			Add(itemType[i], itemID[i], itemCount[i]);
		ShowList();
	}

	void Add(string type, int id, int count)
	{
		_getItemCount++;
		getItemTypeList.Add(type);
		getItemIDList.Add(id);
		getItemCountList.Add(count);
	}

	void ShowList()
	{
		for (int i = 0; i < _rewardLabels.Length; i++)
			_rewardLabels[i].text = i < _getItemCount ? RewardName(getItemTypeList[i], getItemIDList[i]) + " x" + getItemCountList[i] : string.Empty;
		gameObject.SetActive(true);
	}

	static string RewardName(string type, int id)
	{
		if (type == "hero")
			return HeroTable.GetProperty(id).name;
		if (type == "item")
			return ItemTable.GetProperty(id).Name;
		return type;
	}

	/// <summary>An area's shard dropped: its panel shows over the clear screen.</summary>
	public void PrcGetShard()
	{
		if (QuestStagePanel.Instance.advStart.shardDropCount > 0)
			AdvShardPanelUI.Instance.gameObject.SetActive(true);
	}

	/// <summary>Forgets the rewards listed.</summary>
	public void ItemClear()
	{
		_getItemCount = 0;
		getItemTypeList.Clear();
		getItemIDList.Clear();
		getItemCountList.Clear();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void OnOkClick()
	{
		Hide();
		AdvQuestUI.Instance.ShowQuestResultPanel();
	}
}
