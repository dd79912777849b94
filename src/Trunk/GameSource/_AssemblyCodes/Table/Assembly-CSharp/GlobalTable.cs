/*
 * Loads GlobalTable XML rows into the static DataList and reads them as named settings, each with
 * an integer Note and a text StringNote. Lookups take the first row whose name matches exactly.
 * PreloadEffect parses the StringNote of the PreloadEffect row into EffectID values once and
 * caches them. Each call then retrieves every listed effect's prefab through ResourceManager.
 */
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot("GlobalTable")]
public class GlobalTable : Table<GlobalTableData>
{
    [XmlArray("GlobalTables")]
    [XmlArrayItem("GlobalTable")]
    public GlobalTableData[] GlobalTableList
    {
        get { return DataList; }
        set { DataList = value; }
    }

    /// <summary>
    /// Returns the first row whatever its name; a null DataList is logged and yields null.
    /// </summary>
    public static GlobalTableData GetData()
    {
        if (DataList == null)
        {
            Debug.Log("Not Found GlobalTable Data ID = 0".F());
            return null;
        }

        return DataList[0];
    }

	public static string GetNoteForName(string name)
	{
		GlobalTableData data = System.Array.Find(DataList, item=>item.name == name);

		if(data == null)
		{
			NativeDebug.LogError("GlobalTableData is  not " + name);
			return null;
		}

		return data.StringNote;
	}

	/// <summary>
	/// Matches names the same way as GetNoteForName, but signals a missing row with -1 instead of
	/// null.
	/// </summary>
	public static int GetNote(string name)
	{
		GlobalTableData data = System.Array.Find(DataList, item=>item.name == name);
		
		if(data == null)
		{
			NativeDebug.LogError("GlobalTableData is  not " + name);
			return -1;
		}
		
		return data.Note;
	}

	/// <summary>
	/// Filled by the first PreloadEffect call that finds the PreloadEffect row; later calls skip
	/// parsing. A StringNote of three comma-separated names gives three entries, matched
	/// case-insensitively.
	/// </summary>
	public static EffectID[]	effectIDList = null;

    public static void PreloadEffect()
    {
		if(effectIDList == null)
		{
			GlobalTableData data = GetProperty("PreloadEffect");
			
			if(data!= null)
			{
				string[] args = data.StringNote.Split(',');
				
				if(args!= null)
				{
					effectIDList = new EffectID[args.Length];
					
					for(int i = 0; i < args.Length; ++i)
						effectIDList[i] = (EffectID)System.Enum.Parse(typeof(EffectID), args[i], true);
				}
			}
		}
		
		if(effectIDList != null)
		{
			for(int i = 0; i < effectIDList.Length; ++i)
			{
				// Effects with no EffectInfo entry are skipped.
				EffectInfo effectInfo = EffectInfoTable.GetPropertyFromEffectID(effectIDList[i]);
				
				if(effectInfo!= null)
					ResourceManager.Instance.RetrieveObject<GameObject>(effectInfo.PrefabPath);
			}
		}
    }
}

public class GlobalTableData : BaseProperty
{
    [XmlAttribute("Note")]
    public int Note;
    [XmlAttribute("StringNote")]
    public string StringNote = string.Empty;
}
