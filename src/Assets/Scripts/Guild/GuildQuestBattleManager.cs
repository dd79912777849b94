using UnityEngine;

/// <summary>
/// The guild quest battle.
/// </summary>
public class GuildQuestBattleManager : MonoBehaviour
{
	public static GuildQuestBattleManager Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The played hero fights on its own.</summary>
	public bool IsAuto = true;

	/// <summary>The guild quest's scene is up: the battle begins.</summary>
	public void LoadQuestComplete()
	{
		BattleManager.Instance.StartBattle(BattleTypeEnum.kGuildQuest);
	}
}
