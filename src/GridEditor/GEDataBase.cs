using System;

namespace GridEditor
{
	/// <summary>
	/// Base of every GridEditor table row: the row's id, the name of a member of its table's ID enum.
	/// </summary>
	[Serializable]
	public class GEDataBase
	{
		public string m_ID;
	}
}
