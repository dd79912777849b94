using System;

/// <summary>
/// 영웅
/// </summary>
public class HeroTable : InfoTable
{
	public static HeroTable Instance;

	public HeroTableData[] Table
	{
		get
		{
			return (HeroTableData[])_infos;
		}
	}

	public override void Awake()
	{
		Instance = this;
		// Must be set before base.Awake, which loads the table by this name.
		InfoFileName = "HeroTable";
		base.Awake();
	}

	public override TableInfo[] CreateInfoContainer(int size)
	{
		return new HeroTableData[size];
	}

	public override TableInfo CreateInfoInstance()
	{
		return new HeroTableData();
	}

	/// <summary>
	/// Get the property from the table with id.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static HeroTableData GetProperty(int id)
	{
		// Returns null when no row has the id. With duplicate ids, the first row wins.
		HeroTableData ret = Array.Find(Instance.Table, (HeroTableData rsh) => { return rsh.ID == id; });
		return ret;
	}
}
