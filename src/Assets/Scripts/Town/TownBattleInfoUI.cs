using UnityEngine;

/// <summary>
/// The town battle's info, with its ranking.
/// </summary>
public class TownBattleInfoUI : MonoBehaviour
{
	public static TownBattleInfoUI Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The town battle's ranking.</summary>
	public void RankShow()
	{
		TownBattleRankUI.Instance.Show();
	}
}
