using UnityEngine;

/// <summary>
/// An adventure's result: cleared or failed, the gold it gave and the party's heroes; from here the
/// player goes back to the town (AdvQuestUI.GoBack), or plays again.
/// </summary>
public class AdvQuestResultUI : MonoBehaviour
{
	public static AdvQuestResultUI Instance;

	public GameObject _successPanel;
	public GameObject _failPanel;
	public UILabel _goldLabel;
	public UILabel[] _heroLabels;

	/// <summary>The player gave up by the back button.</summary>
	public bool skipFromBtn;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		bool success = QuestManager.Instance.isSuccess;
		_successPanel.SetActive(success);
		_failPanel.SetActive(!success);
		S2C_AdvClear clear = AdvQuestUI.Instance._advClear;
		_goldLabel.text = clear != null ? (clear.getGold + AdvQuestUI.Instance.VIPGetGold).ToString("#,##0") : "0";

		for (int i = 0; i < _heroLabels.Length; i++)
		{
			HeroCharacter hero = i < PlayerManager.Instance.Hero.Count ? PlayerManager.Instance.Hero[i] : null;
			_heroLabels[i].text = hero != null ? hero.Data.name : string.Empty;
		}
		gameObject.SetActive(true);
	}

	/// <summary>The result's hero lines go, with the battle's heroes.</summary>
	public void ClearInstanceList()
	{
		foreach (UILabel label in _heroLabels)
			label.text = string.Empty;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
