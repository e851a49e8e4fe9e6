using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A hero class at game start.
	/// </summary>
	[Serializable]
	public partial class FTK_playerGameStart : GEDataBase
	{
		public enum ID
		{
			None = -1,
			blacksmith,
			minstrel,
		}

		/// <summary>
		/// Case-insensitive parse; an unknown name logs a warning and gives None.
		/// </summary>
		public static ID GetEnum(string _id)
		{
			try
			{
				return (ID)Enum.Parse(typeof(ID), _id, true);
			}
			catch (ArgumentException)
			{
				Debug.LogWarning(_id + "- not found in FTK_playerGameStart");
				return ID.None;
			}
		}

		public enum SkinType
		{
			None = -1,
		}

		/// <summary>Base stats of the class (0..1 skill values).</summary>
		public float _toughness;
		public float _fortitude;
		public float _vitality;
		public float _quickness;
		public float _awareness;
		public float _talent;
		public int _basefocus;
		public int _startinggold;
		public FTK_itembase.ID m_StartWeapon = FTK_itembase.ID.None;
		public FTK_itembase.ID[] m_StartItems = new FTK_itembase.ID[0];
		/// <summary>Weapon and items added when a development build starts at a later act.</summary>
		public FTK_itembase.ID m_CheatWeapon = FTK_itembase.ID.None;
		public FTK_itembase.ID[] m_CheatItems = new FTK_itembase.ID[0];
		/// <summary>The skills the class starts with.</summary>
		public FTK_characterModifier.CharacterSkills m_CharacterSkills = new FTK_characterModifier.CharacterSkills();

		/// <summary>The TextMisc key of the class name.</summary>
		public string m_DisplayName = string.Empty;

		public string GetDisplayName()
		{
			return FTKHub.Localized<Google2u.TextMisc>(m_DisplayName);
		}
	}
}
