using System;
/// <summary>
/// 몬스터 정보 테이블
/// </summary>
public class MonsterTable : InfoTable
{
	public static MonsterTable Instance;
	
	public MonsterTableData[] Table
	{ 
		get
		{
			return (MonsterTableData[])_infos; 
		}
	}

	public override void Awake()
	{
		Instance = this;
		ReadFile("MonsterTable_1");	// until a quest reads its own: the town's invasion bosses are read here
	}

	public void ReadFile(string fileName)
	{
		// If this name is already loaded, the reload is skipped. A null fileName throws here.
		if (fileName.CompareTo(this.InfoFileName) == 0)
		{
			return;
		}
		// Cleared before the new file is read, so rows from the previous file are not kept.
		_infos = null;
		
		InfoFileName = fileName;
		
		// For example, "MonsterTable_1" becomes
		// "Assets/Resources/DataTable/MonsterTable_1_bin.bytes".
		string strFilePath = string.Format("Assets/Resources/DataTable/{0}_bin.bytes", InfoFileName);
		
		ReadTextAndSaveBinary(strFilePath);
		
		Done();
	}

	public override TableInfo[] CreateInfoContainer(int size)
	{
		return new MonsterTableData[size];
	}

	public override TableInfo CreateInfoInstance()
	{
		return new MonsterTableData();
	}

	/// <summary>
	/// Get the property from the table with id.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static MonsterTableData GetProperty(int id)
	{
        // Returns the first matching ID or null, from whichever file ReadFile loaded last.
        MonsterTableData ret = Array.Find(Instance.Table, (MonsterTableData rsh) => { return rsh.ID == id; });
		return ret;
	}

}
