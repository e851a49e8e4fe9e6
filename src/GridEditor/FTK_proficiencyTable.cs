using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// Proficiency row: a special attack or effect a weapon (or shield) gives in combat - its
	/// targets, slot and damage tuning, its effect kind and its battle button.
	/// </summary>
	[Serializable]
	public partial class FTK_proficiencyTable : GEDataBase
	{
		public enum ID
		{
			None = -1,
			taunt = 0,
			powerStrike = 1,
		}

		public CharacterDummy.TargetType m_Target;
		public bool m_TargetFriendly;
		public bool m_Harmless;
		public float m_PerSlotSkillRoll;
		public float m_DmgMultiplier = 1f;
		public int m_SlotOverride;
		public Sprite m_BattleButton;
		public FTK_weaponStats2.DamageType m_DmgTypeOverride = FTK_weaponStats2.DamageType.none;
		public ProficiencyBase.Category m_Category;

		public ProficiencyBase.Category GetCategory()
		{
			return m_Category;
		}

		/// <summary>
		/// Localized name, from the key "STR_prof" + id with its first letter raised (taunt: STR_profTaunt).
		/// </summary>
		public string GetDisplayTitle()
		{
			return FTKHub.Localized<Google2u.TextMisc>("STR_prof" + char.ToUpper(m_ID[0]) + m_ID.Substring(1));
		}

		/// <summary>
		/// The battle button's two description lines: the target, then the proficiency's
		/// description (key "STR_" + id + "Desc").
		/// </summary>
		public string[] GetBattleButtonInfo(CharacterOverworld _cow)
		{
			string[] info = new string[2];
			info[0] = m_TargetFriendly ? FTKHub.Localized<Google2u.TextMenu>("STR_battleButtonsTargetSelf") : string.Empty;
			info[1] = FTKHub.Localized<Google2u.TextMisc>("STR_" + m_ID + "Desc");
			return info;
		}
	}
}
