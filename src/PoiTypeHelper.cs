using System;

/// <summary>
/// Tags a PoiLockToggle member with the point-of-interest type whose id it holds.
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class PoiTypeHelper : Attribute
{
	public MiniHexInfo.MiniHexType m_Type;

	public PoiTypeHelper(MiniHexInfo.MiniHexType _type)
	{
		m_Type = _type;
	}
}
