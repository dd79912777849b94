/*
 * Splits the text once into a column-name lookup and arrays of row cells; GetString and GetInt
 * then read cells by row index and column name.
 */
using System.Collections.Generic;

/// <summary>
/// A text table: tab-separated, the first line names the columns, each other line is a row.
/// </summary>
public class TextDataTable
{
	readonly Dictionary<string, int> _columns = new Dictionary<string, int>();
	readonly List<string[]> _rows = new List<string[]>();

	public TextDataTable(string text)
	{
		// Carriage returns are dropped so that Windows line endings split the same way as Unix
		// ones.
		string[] lines = text.Replace("\r", string.Empty).Split('\n');
		string[] names = lines[0].Split('\t');
		for (int i = 0; i < names.Length; ++i)
		{
			// Names are trimmed, and a repeated name keeps its last column.
			_columns[names[i].Trim()] = i;
		}
		for (int i = 1; i < lines.Length; ++i)
		{
			// Lines of only whitespace are skipped, so index counts only the non-blank rows.
			if (lines[i].Trim().Length > 0)
			{
				_rows.Add(lines[i].Split('\t'));
			}
		}
	}

	public int RowCount
	{
		get { return _rows.Count; }
	}

	public string GetString(int index, string column)
	{
		int col;
		if (!_columns.TryGetValue(column, out col))
		{
			NativeDebug.LogError(string.Format("TextDataTable has no column {0}", column));
			return string.Empty;
		}
		string[] row = _rows[index];
		return col < row.Length ? row[col].Trim() : string.Empty;
	}

	public int GetInt(int index, string column)
	{
		int value;
		int.TryParse(GetString(index, column), out value);
		return value;
	}
}
