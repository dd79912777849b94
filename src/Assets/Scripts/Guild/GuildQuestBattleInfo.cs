using UnityEngine;

/// <summary>
/// The guild quest being played.
/// </summary>
public class GuildQuestBattleInfo : MonoBehaviour
{
	public static GuildQuestBattleInfo Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The guild quest chosen; -1 for none.</summary>
	public int CurQuestIdx = -1;

	/// <summary>The guild quest is left: none is chosen.</summary>
	public void ResetData()
	{
		CurQuestIdx = -1;
	}
}
