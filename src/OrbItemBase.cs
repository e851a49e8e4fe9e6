using GridEditor;

namespace FTKItemName
{
	/// <summary>
	/// An orb: an item cast in combat with the proficiency it carries (None for an orb without one).
	/// </summary>
	public class OrbItemBase : FTKItem
	{
		public FTK_proficiencyTable.ID m_ProficiencyToUse = FTK_proficiencyTable.ID.None;

		public FTK_proficiencyTable.ID ProficiencyToUse
		{
			get { return m_ProficiencyToUse; }
		}
	}
}
