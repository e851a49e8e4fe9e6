using System;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A slot-roll outcome.
	/// </summary>
	[Serializable]
	public partial class FTK_slotOutput : GEDataBase
	{
		public enum ID
		{
			None = -1,
			trapDisarm,
			trapProceed,
			skilledDisarm,
			skilledProceed,
			dungeonMerchant,
			vexorGenerator,
			doorBash,
			skilledDoorBash,
		}

		/// <summary>
		/// One legend line of the roll: the outcome for that many successes (row i = i successes). With a
		/// reward tier, the amount comes from the game stage; otherwise m_Value.
		/// </summary>
		[Serializable]
		public class LegendRow
		{
			public FTK_slotOutputMeaning.ID m_Meaning = FTK_slotOutputMeaning.ID.None;
			public int m_Value;
			public GameStage.GenericRewardTier m_ValueTier = GameStage.GenericRewardTier.None;
			public bool m_Passed;
			public GameStage.GenericRewardTier m_XpReward = GameStage.GenericRewardTier.None;
		}

		public FTK_weaponStats2.SkillType m_TestSkill;
		public LegendRow[] m_Legend = new LegendRow[0];
		/// <summary>
		/// The skill is drawn at random when the POI spawns (luck only when m_CanFocus is off).
		/// </summary>
		public bool m_RandomSkill;
		public bool m_CanFocus = true;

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
				Debug.LogWarning(_id + "- not found in FTK_slotOutput");
				return ID.None;
			}
		}
	}
}
