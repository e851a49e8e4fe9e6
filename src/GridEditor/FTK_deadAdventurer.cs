/*
 * Serializable data record for one dead-adventurer entry, with an ID enum and a case-insensitive
 * string-to-ID lookup that logs a warning and falls back to None. Each entry carries a name, art
 * prefab, journal text, a lore unlock key checked against FTK_statisticDB IDs, and item drops.
 */
using System;
using UnityEngine;


namespace GridEditor
{
	[Serializable]
	public class FTK_deadAdventurer : GEDataBase
	{
		/// <summary>
		/// Values follow declaration order from 0, so corpseA is 0 and corpseF is 43; inserting a
		/// name shifts every later value.
		/// </summary>
		public enum ID { 
			None = -1,			
			corpseA, corpseB, corpseC, corpseD, corpseE, corpseH,
			backer0A, backer0B, backer1, backer2, backer3, backer4,
			backer5, backer6, backer7, backer8, backer9, backer10,
			backer11, backer12, backer13, backer14, backer15, backer16, 
			backer17, backer18, backer19, backer20, backer21, backer22, 
			backer23, backer24, backer25, backer26, backer27, backer28,
			backer29, backer30, backer31, backer32, backer33, backer34,
			backer35, corpseF, corpseG, backer36, backer37, backer38,
            backer39, backer40
		};

		public static ID GetEnum( string _id ) 
		{
			// A null _id throws ArgumentNullException, which derives from ArgumentException, so it
			// also returns None.
			try {			
				return (ID) Enum.Parse(typeof(ID), _id, true);
			} catch( ArgumentException ) {
				Debug.LogWarning(_id + "- not found in FTK_deadAdventurer");			
				return ID.None;
			}
		}

		public bool m_Backer;
		public string m_Name;
		public GameObject m_ArtAsset;
		public string m_JournalEntry;
		
		[LookupString (typeof (FTK_statisticDB), "m_ID", true)]
		public string m_LoreUnlock;			
		
		public FTK_enemyCombat.ItemDrops m_ItemDrops;
	}
}
