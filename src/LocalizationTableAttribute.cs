using System;

/// <summary>
/// Names the Google2u table that holds the text keys stored in the marked field.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class LocalizationTableAttribute : Attribute
{
	public Type m_Table;

	public LocalizationTableAttribute(Type _table)
	{
		m_Table = _table;
	}
}
