using UnityEngine;

/// <summary>
/// The world boss of the day.
/// </summary>
public class WorldBossManager : MonoBehaviour
{
	public static WorldBossManager Instance;

	/// <summary>
	/// The row of the world boss that is up; null while none is.
	/// </summary>
	public WorldBossTableData CurBossTable;

	void Awake()
	{
		Instance = this;
	}
}
