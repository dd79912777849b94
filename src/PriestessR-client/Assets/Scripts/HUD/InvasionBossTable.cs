using System;

/// <summary>
/// 보스 침공
/// </summary>
public class InvasionBossTable : InfoTable
{
	public static InvasionBossTable Instance;
	
	public InvasionBossTableData[] Table
	{ 
		get
		{
			// The cast holds only because CreateInfoContainer allocates an InvasionBossTableData
			// array.
			return (InvasionBossTableData[])_infos; 
		}
	}

	public override void Awake()
	{
		Instance = this;
		InfoFileName = "InvasionBossTable";
		base.Awake();
	}

	public override TableInfo[] CreateInfoContainer(int size)
	{
		return new InvasionBossTableData[size];
	}

	public override TableInfo CreateInfoInstance()
	{
		return new InvasionBossTableData();
	}

	/// <summary>
	/// Get the property from the table with id.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static InvasionBossTableData GetProperty(int id)
	{
        // Linear scan that returns the first row with this ID, or null when none matches.
        InvasionBossTableData ret = Array.Find(Instance.Table, (InvasionBossTableData rsh) => { return rsh.ID == id; });
		return ret;
	}
}
