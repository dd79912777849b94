/*
 * Loads every game table found by reflection over this assembly, spread over frames so progress
 * can be shown. LoadTableFromPCIenumerator starts the coroutine, which first counts all tables and
 * then loads them one by one, raising tableCount as it goes. Callers poll IsLoadingComplete. XML
 * tables are read through XmlDataTable.Load; text tables are added as components on this object,
 * which survives scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine;

namespace HELLO_HERO
{
	/// <summary>
	/// Loads the game's tables: each XML table from Resources/XMLInPackage/{its root element},
	/// and each text table through its component, one a frame.
	/// </summary>
	public class DataTable : MonoBehaviour
	{
		public static DataTable Instance;

		public int tableCount;
		public int tableTotalCount;

		void Awake()
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}

		void OnDestroy()
		{
			Instance = null;
		}

		/// <summary>
		/// Fills the table class named tableName from its XML text.
		/// </summary>
		public static void InitializeTable(string text, string tableName)
		{
			// The name is looked up only in this assembly, so it must be the type's full name,
			// namespace included.
			Type type = typeof(DataTable).Assembly.GetType(tableName);
			XmlSerializer serializer = new XmlSerializer(type);
			using (StringReader reader = new StringReader(text))
			{
				serializer.Deserialize(reader);
			}
		}

		public void LoadTableFromPCIenumerator()
		{
			StartCoroutine(LoadTableFromPC());
		}

		public bool IsLoadingComplete()
		{
			return tableTotalCount > 0 && tableCount >= tableTotalCount;
		}

		IEnumerator LoadTableFromPC()
		{
			List<Type> xmlTables = new List<Type>();
			List<Type> infoTables = new List<Type>();
			foreach (Type type in typeof(DataTable).Assembly.GetTypes())
			{
				if (type.IsAbstract)
					continue;
				// A type with XmlRoot that does not derive from Table<> still goes on to the
				// InfoTable test.
				if (type.GetCustomAttribute<XmlRootAttribute>() != null && IsXmlTable(type))
					xmlTables.Add(type);
				else if (type.IsSubclassOf(typeof(InfoTable)))
					infoTables.Add(type);
			}

			tableCount = 0;
			// The total is set before the first yield, so a poller sees it at once. Until then,
			// and when no tables are found at all, IsLoadingComplete stays false.
			tableTotalCount = xmlTables.Count + infoTables.Count;

			MethodInfo load = typeof(XmlDataTable).GetMethod("Load");
			foreach (Type type in xmlTables)
			{
				load.MakeGenericMethod(type).Invoke(null, new object[] { "XMLInPackage/" + type.GetCustomAttribute<XmlRootAttribute>().ElementName });
				tableCount++;
				// Loading one table per frame lets tableCount show progress between frames.
				yield return null;
			}

			foreach (Type type in infoTables)
			{
				gameObject.AddComponent(type);
				tableCount++;
				yield return null;
			}
		}

		static bool IsXmlTable(Type type)
		{
			// Every base class is walked, so a table two or more levels below Table<T> still
			// counts.
			for (Type t = type.BaseType; t != null; t = t.BaseType)
			{
				if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Table<>))
					return true;
			}
			return false;
		}
	}
}
