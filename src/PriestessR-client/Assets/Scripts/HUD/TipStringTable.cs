/*
 * Loads the tip rows from the text table when the component wakes, through the InfoTable base, and
 * finds a row by its ID.
 */
using System;

/// <summary>
/// The tips that the loading screen shows, one at random.
/// </summary>
public class TipStringTable : InfoTable
{
	public static TipStringTable Instance;

	public TipStringTableData[] Table
	{
		get
		{
			return (TipStringTableData[])_infos;
		}
	}

	public override void Awake()
	{
		Instance = this;
		// Must be set before base.Awake, which reads the table by this name.
		InfoFileName = "TipStringTable";
		base.Awake();
	}

	public override TableInfo[] CreateInfoContainer(int size)
	{
		return new TipStringTableData[size];
	}

	public override TableInfo CreateInfoInstance()
	{
		return new TipStringTableData();
	}

	public static TipStringTableData GetProperty(int id)
	{
		// Gives the first row with the ID, or null if none has it; Instance must have woken first.
		return Array.Find(Instance.Table, rsh => rsh.ID == id);
	}
}
