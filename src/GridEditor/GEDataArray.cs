using System;
using System.Collections.Generic;

namespace GridEditor
{
	/// <summary>
	/// Base of every GridEditor table: the rows (filled by TableManager from Data/&lt;Table&gt;.json)
	/// and the lookups by id. A row's number is GetIntFromID(row.m_ID), which the tables override to
	/// give the value of their ID enum.
	/// </summary>
	[Serializable]
	public class GEDataArray<T> where T : GEDataBase
	{
		public T[] m_Array = new T[0];

		[NonSerialized]
		private Dictionary<int, T> m_ByInt;
		[NonSerialized]
		private T[] m_ByIntSource;

		public T[] GetArray()
		{
			return m_Array;
		}

		/// <summary>
		/// A table without an ID enum numbers its rows by their position; -1 when no row has the id.
		/// </summary>
		public virtual int GetIntFromID(string _id)
		{
			for (int i = 0; i < m_Array.Length; i++)
			{
				if (m_Array[i].m_ID == _id)
				{
					return i;
				}
			}
			return -1;
		}

		public bool IsContainInt(int _int)
		{
			return GetByInt().ContainsKey(_int);
		}

		public bool IsContainID(string _id)
		{
			return GetEntryByStringID(_id) != null;
		}

		/// <summary>
		/// Throws ArgumentException when no row has that number; the tables' GetEntry catch it.
		/// </summary>
		public T GetEntryByInt(int _int)
		{
			T entry;
			if (!GetByInt().TryGetValue(_int, out entry))
			{
				throw new ArgumentException("No entry " + _int + " in " + GetType().Name);
			}
			return entry;
		}

		/// <summary>
		/// The row whose m_ID is _id, or null.
		/// </summary>
		public T GetEntryByStringID(string _id)
		{
			foreach (T entry in m_Array)
			{
				if (entry.m_ID == _id)
				{
					return entry;
				}
			}
			return null;
		}

		private Dictionary<int, T> GetByInt()
		{
			if (m_ByInt == null || m_ByIntSource != m_Array)
			{
				m_ByInt = new Dictionary<int, T>();
				m_ByIntSource = m_Array;
				foreach (T entry in m_Array)
				{
					int key = GetIntFromID(entry.m_ID);
					if (!m_ByInt.ContainsKey(key))
					{
						m_ByInt.Add(key, entry);
					}
				}
			}
			return m_ByInt;
		}
	}
}
