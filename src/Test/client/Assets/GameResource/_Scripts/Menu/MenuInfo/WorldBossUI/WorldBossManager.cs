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

	/// <summary>The seconds a boss battle lasts.</summary>
	public int TotalTime
	{
		get { return GlobalTable.GetNote("WorldBossTime"); }
	}

	void Awake()
	{
		Instance = this;
	}
}
