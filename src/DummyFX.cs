using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// The effects around a hero or dummy: the follow effects per status kind, and one-shot level-up,
/// focus and proficiency effects. Keeps which are on, so the state can be read.
/// </summary>
public class DummyFX : MonoBehaviour
{
	public HashSet<ProficiencyBase.Category> m_FollowFx = new HashSet<ProficiencyBase.Category>();
	public int m_LevelUpCount;
	public int m_FocusCount;
	public List<FTK_proficiencyTable.ID> m_ProficiencyFx = new List<FTK_proficiencyTable.ID>();

	public void SetFollowFx(ProficiencyBase.Category _category, ProficiencyBase.SubCategory _sub, bool _on)
	{
		if (_on)
		{
			m_FollowFx.Add(_category);
		}
		else
		{
			m_FollowFx.Remove(_category);
		}
	}

	public void LevelUpFxOn()
	{
		m_LevelUpCount++;
	}

	public void FocusFXOn()
	{
		m_FocusCount++;
	}

	public void ProficiencyFXOn(FTK_proficiencyTable.ID _prof)
	{
		m_ProficiencyFx.Add(_prof);
	}
}
