/*
 * Serializable data record for one dungeon trap, with a case-insensitive string-to-ID lookup that
 * warns and returns None on failure. Each trap names four slot outputs, preset to the generic
 * disarm, proceed and skilled outcomes, plus two sound names.
 */
using System;
using UnityEngine;


namespace GridEditor
{
	[Serializable]
	public class FTK_dungeonTrap : GEDataBase
	{
		public enum ID {
			None	= -1,
			mineCart, axesGeneric, axesPoison, arrowsGeneric, spikesGeneric, gasCurse,
			magicTrap, lavaTrap, iceTrap, caveTrap, avavalancheTrap
		};

		/// <summary>
		/// Parsing ignores case, so "MineCart" resolves to mineCart.
		/// </summary>
		public static ID GetEnum( string _id ) 
		{
			try {			
				return (ID) Enum.Parse(typeof(ID), _id, true);
			} catch( ArgumentException ) {
				Debug.LogWarning(_id + "- not found in FTK_dungeonTrap");			
				return ID.None;
			}
		}

		public string m_Display;

		public FTK_slotOutput.ID m_Disarm = FTK_slotOutput.ID.trapDisarm;
		public FTK_slotOutput.ID m_Proceed = FTK_slotOutput.ID.trapProceed;

		public FTK_slotOutput.ID m_SkilledDisarm = FTK_slotOutput.ID.skilledDisarm;
		public FTK_slotOutput.ID m_SkilledProceed = FTK_slotOutput.ID.skilledProceed;

		public string m_TrapSound;
		public string m_ImpactSound;
	}
}
