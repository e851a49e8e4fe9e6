using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// Holds one instance of each GridEditor table. The first Get of a table reads
	/// &lt;m_DataFolder&gt;/&lt;TableClass&gt;.json, an object with the table's "m_Array" of rows
	/// (enums by name). A table without a file stays empty, with a warning.
	/// </summary>
	public class TableManager
	{
		private static TableManager s_Instance;

		public static TableManager Instance
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = new TableManager();
				}
				return s_Instance;
			}
		}

		/// <summary>
		/// The Data folder copied beside the game's assembly.
		/// </summary>
		public string m_DataFolder = Path.Combine(AppContext.BaseDirectory, "Data");

		private Dictionary<Type, object> m_Tables = new Dictionary<Type, object>();

		public T Get<T>() where T : class, new()
		{
			object table;
			if (!m_Tables.TryGetValue(typeof(T), out table))
			{
				table = Load<T>();
				m_Tables.Add(typeof(T), table);
			}
			return (T)table;
		}

		private T Load<T>() where T : class, new()
		{
			T table = new T();
			string path = Path.Combine(m_DataFolder, typeof(T).Name + ".json");
			if (File.Exists(path))
			{
				JsonSerializerSettings settings = new JsonSerializerSettings();
				settings.ObjectCreationHandling = ObjectCreationHandling.Replace;
				JsonConvert.PopulateObject(File.ReadAllText(path), table, settings);
			}
			else
			{
				Debug.LogWarning("TableManager: no data for " + typeof(T).Name + " (" + path + ")");
			}
			return table;
		}
	}
}
