using System;
using System.Collections.Generic;
using UnityEngine;

namespace GridEditor
{
	/// <summary>
	/// A choose-reward menu set.
	/// </summary>
	[Serializable]
	public partial class FTK_chooseReward : GEDataBase
	{
		public enum ID
		{
			None = -1,
			CultDevice1,
			FishMarket,
		}

		/// <summary>
		/// One option of the menu: what it gives, how much, and the item for Item.
		/// </summary>
		[Serializable]
		public class Choice
		{
			public ChooseType m_Choose;
			public int m_Value;
			public FTK_itembase.ID m_Item = FTK_itembase.ID.None;
		}

		public Choice[] m_Choices = new Choice[0];

		/// <summary>
		/// The menu's options, in table order (a new list each call).
		/// </summary>
		public List<MultiChoose> GetChoices()
		{
			List<MultiChoose> choices = new List<MultiChoose>();
			foreach (Choice c in m_Choices)
			{
				choices.Add(new MultiChoose(c.m_Choose, c.m_Value, c.m_Item));
			}
			return choices;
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
				Debug.LogWarning(_id + "- not found in FTK_chooseReward");
				return ID.None;
			}
		}
	}
}
