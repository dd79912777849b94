using System.Collections.Generic;

/// <summary>
/// An XML table: the rows that the table class's DataList setter gets from XmlSerializer,
/// kept once for each row type.
/// </summary>
public class Table<T> where T : BaseProperty
{
	protected static List<T> m_table = new List<T>();
	static T[] _dataList;

	public static T[] DataList
	{
		get { return _dataList; }
		set
		{
			_dataList = value;
			m_table = value != null ? new List<T>(value) : new List<T>();
		}
	}

	public static List<T> TableList
	{
		get { return m_table; }
	}

	public static int Count
	{
		get { return m_table.Count; }
	}

	public static T GetProperty(string name)
	{
		T data = m_table.Find(rhs => rhs.name == name);
		if (data == null)
		{
			NativeDebug.LogError(string.Format("There isn't property of name {0} in {1}", name, typeof(T).Name));
		}
		return data;
	}

	public static T GetProperty(int id)
	{
		T data = m_table.Find(rhs => rhs.ID == id);
		if (data == null)
		{
			NativeDebug.LogError(string.Format("There isn't property of ID {0} in {1}", id, typeof(T).Name));
		}
		return data;
	}
}
