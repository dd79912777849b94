using UnityEngine;

/// <summary>
/// A text table held by a component: its rows are read from Resources/DataTable/{InfoFileName}.
/// </summary>
public abstract class InfoTable : MonoBehaviour
{
	protected TableInfo[] _infos;
	public string InfoFileName = string.Empty;

	public virtual void Awake()
	{
		ReadTextAndSaveBinary(string.Format("Assets/Resources/DataTable/{0}_bin.bytes", InfoFileName));
		// Done reads _infos.Length. Both paths of ReadTextAndSaveBinary leave it non-null.
		Done();
	}

	public abstract TableInfo[] CreateInfoContainer(int size);

	public abstract TableInfo CreateInfoInstance();

	/// <summary>
	/// Reads the text table into the rows. The binary copy at binaryPath is the editor's to write; a player only reads.
	/// </summary>
	protected void ReadTextAndSaveBinary(string binaryPath)
	{
		TextAsset textAsset = Resources.Load<TextAsset>("DataTable/" + InfoFileName);
		// A missing asset leaves an empty table, so Done logs 0 rows and every lookup finds
		// nothing.
		if (textAsset == null)
		{
			NativeDebug.LogError(string.Format("resource DataTable/{0} not exist!!!!", InfoFileName));
			_infos = CreateInfoContainer(0);
			return;
		}

		TextDataTable table = new TextDataTable(textAsset.text);
		// One row object per text row, read by the same index.
		_infos = CreateInfoContainer(table.RowCount);
		for (int i = 0; i < table.RowCount; ++i)
		{
			_infos[i] = CreateInfoInstance();
			_infos[i].ReadInfo(table, i);
		}
	}

	protected void Done()
	{
		NativeDebug.Log(string.Format("load table {0} success: {1} rows", InfoFileName, _infos.Length));
	}
}
