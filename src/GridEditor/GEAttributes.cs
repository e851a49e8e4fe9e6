using System;

namespace GridEditor
{
	// Marks the GridEditor table editor read from the rows' fields. Nothing at run time reads them,
	// except CharacterModHelper (FTK_characterModifier.GetModDisplay).

	/// <summary>
	/// The editor page a field is shown on.
	/// </summary>
	public class PropertyPage : Attribute
	{
		public string m_Page;

		public PropertyPage(string _page)
		{
			m_Page = _page;
		}
	}

	/// <summary>
	/// An enum field the editor shows with a filter box.
	/// </summary>
	public class EnumFilter : Attribute
	{
	}

	/// <summary>
	/// The first value of a table's ID enum (weapons start at 100000).
	/// </summary>
	public class EnumStart : Attribute
	{
		public int m_Start;

		public EnumStart(int _start)
		{
			m_Start = _start;
		}
	}

	/// <summary>
	/// A string field that holds the value of field _field of a row of table _table.
	/// </summary>
	public class LookupString : Attribute
	{
		public Type m_Table;
		public string m_Field;
		public bool m_AllowEmpty;

		public LookupString(Type _table, string _field, bool _allowEmpty)
		{
			m_Table = _table;
			m_Field = _field;
			m_AllowEmpty = _allowEmpty;
		}
	}

	/// <summary>
	/// An int field whose enum type is given by the row's method _method.
	/// </summary>
	public class LookupDepend : Attribute
	{
		public string m_Method;

		public LookupDepend(string _method)
		{
			m_Method = _method;
		}
	}

	/// <summary>
	/// A sound field whose event is picked from a Wwise work unit, by event-name prefix.
	/// </summary>
	public class AudioEventCategory : Attribute
	{
		public string m_WorkUnit;
		public string m_Prefix;
		public string m_Prefix2;
		public string m_Prefix3;

		public AudioEventCategory(string _workUnit, string _prefix, string _prefix2, string _prefix3)
		{
			m_WorkUnit = _workUnit;
			m_Prefix = _prefix;
			m_Prefix2 = _prefix2;
			m_Prefix3 = _prefix3;
		}
	}

	/// <summary>
	/// Pairs a race field ("race1") with its value field ("race1Value").
	/// </summary>
	public class CharacterModHelper : Attribute
	{
		public string m_HelperValue;

		public CharacterModHelper(string _helperValue)
		{
			m_HelperValue = _helperValue;
		}
	}
}
