using System;

namespace GridEditor
{
	/// <summary>
	/// Marks a modifier field shown by FTK_characterModifier.GetModDisplay: the TextMisc key of its
	/// name (m_DisplayName holds the text in the current language), the colour kind and whether the
	/// value shows as a percentage.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class ModDisplayName : Attribute
	{
		public string m_DisplayName;
		public FTK_characterModifier.ModType m_ModType;
		public bool m_Percent;

		public ModDisplayName(string _key, FTK_characterModifier.ModType _modType, bool _percent = false)
		{
			m_DisplayName = FTKHub.Localized<Google2u.TextMisc>(_key);
			m_ModType = _modType;
			m_Percent = _percent;
		}
	}
}
