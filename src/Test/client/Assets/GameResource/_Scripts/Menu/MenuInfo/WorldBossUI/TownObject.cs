using UnityEngine;

/// <summary>
/// The town's objects, the invading boss among them.
/// </summary>
public class TownObject : MonoBehaviour
{
	public static TownObject Instance;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The player joined another boss: the bosses are asked for again.
	/// </summary>
	public void RefreshInvasionBoss()
	{
		TownInfo.Instance.Send_C2S_InvasionBossInfo(false);
	}
}
