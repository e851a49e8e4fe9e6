using System;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The info panel of the combat action bar: the action's two description lines, its damage and accuracy, and
/// (SetDisplay) the skill it tests and the damage type it deals, for the button being previewed.
/// </summary>
public class uiBattleButtonInfoPanel : MonoBehaviour
{
	public Text[] m_Description = new Text[2];
	public GameObject m_DMGRoot;
	public GameObject m_ACCRoot;
	public Text m_DamageValue;
	public Text m_ACCValue;
	public Text m_SkillText;
	public Text m_DamageTypeText;
	[NonSerialized]
	public FTK_weaponStats2.SkillType m_SkillType;
	[NonSerialized]
	public FTK_weaponStats2.DamageType m_DamageType;
	[NonSerialized]
	public FTK_proficiencyTable.ID m_Prof = FTK_proficiencyTable.ID.None;
	[NonSerialized]
	public uiBattleButton m_Button;

	/// <summary>
	/// Shows the tested skill and the damage type of the previewed action.
	/// </summary>
	public void SetDisplay(CharacterOverworld _cow, FTK_weaponStats2.SkillType _skill, FTK_weaponStats2.DamageType _dmgType, FTK_proficiencyTable.ID _prof, uiBattleButton _button)
	{
		m_SkillType = _skill;
		m_DamageType = _dmgType;
		m_Prof = _prof;
		m_Button = _button;
		if (m_SkillText)
		{
			m_SkillText.text = _skill.ToString();
		}
		if (m_DamageTypeText)
		{
			m_DamageTypeText.text = _dmgType.ToString();
		}
	}
}
