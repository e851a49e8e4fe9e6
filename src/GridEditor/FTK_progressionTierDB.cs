/*
 * Table of progression tiers with enum-keyed lookups and three searches that pick a tier from a
 * measured level. Each search walks m_Array and keeps the entry with the highest threshold that is
 * not above the input. When nothing matches, Tier1 is the result. The static Get and GetDB helpers
 * fetch the shared table from TableManager.Instance on each call.
 */
using UnityEngine;
using System;
using GridEditor;

namespace GridEditor
{
public partial class FTK_progressionTierDB : GEDataArray <FTK_progressionTier>
{
	/// <summary>
	/// Maps a tier name to its enum integer, ignoring case; an unknown name gives -1, the same
	/// number as ID.None.
	/// </summary>
	public override int GetIntFromID (string _id)
	{
		try
		{
			return (int)Enum.Parse (typeof (FTK_progressionTier.ID), _id, true);
		}
		catch (ArgumentException)
		{
			return -1;
		}
	}

    public bool IsContain(FTK_progressionTier.ID _enumID)
    {
        return IsContainInt((int) _enumID);
    }

    /// <summary>
    /// Only an ArgumentException from GetEntryByInt is turned into a logged warning and a null
    /// return; other exceptions propagate.
    /// </summary>
    public FTK_progressionTier GetEntry(FTK_progressionTier.ID _enumID)
    {
        try {
            return GetEntryByInt((int) _enumID);
        }
        catch(ArgumentException)
        {
            Debug.LogWarning(_enumID.ToString() + " - not found in FTK_progressionTierDB");
            return null;
        }
    }

    public static FTK_progressionTier Get(FTK_progressionTier.ID _id)
    {
        return TableManager.Instance.Get<FTK_progressionTierDB>().GetEntry(_id);
    }

    /// <summary>
    /// A name that GetEnum cannot parse reaches GetEntry as ID.None.
    /// </summary>
    public static FTK_progressionTier Get(string _s)
    {
        return TableManager.Instance.Get<FTK_progressionTierDB>().GetEntry(FTK_progressionTier.GetEnum(_s));
    }

    public static FTK_progressionTierDB GetDB()
    {
        return TableManager.Instance.Get<FTK_progressionTierDB>();
    }
  	/// <summary>
  	/// The threshold field is chosen by dungeon type, and any other type uses 0, which matches
  	/// whenever the dungeon level is at least 0. For example, main thresholds 0, 4 and 8 with level
  	/// 5 pick the tier at 4. minMatchDiff starts at -1 so a threshold of 0 can win, and the strict
  	/// &gt; keeps the earliest entry on ties. An entry whose m_ID is not an enum name yields None.
  	/// </summary>
  	public FTK_progressionTier.ID GetNaturalProgressionTierOfDungeon(MiniHexDungeon _dungeon)
	{
		var dungeonLevel = GameDefinition.Instance.GetDungeonDifficultyLevel(_dungeon, _dungeon.MaxLevel);
		FTK_progressionTier.ID myTier = FTK_progressionTier.ID.Tier1;
		var minMatchDiff = -1;
		foreach(var entry in m_Array)
		{
			var checkDiff = 0;
			if(_dungeon.GetDBEntry().m_Type == MiniHexDungeon.DungeonType.Main)
				checkDiff = entry.m_MainDungeonDifficulty;
			else if(_dungeon.GetDBEntry().m_Type == MiniHexDungeon.DungeonType.Mini)
				checkDiff = entry.m_MiniDungeonDifficulty;
			else if(_dungeon.GetDBEntry().m_Type == MiniHexDungeon.DungeonType.SeaCave)
				checkDiff = entry.m_SeaCaveDifficulty;
			if(checkDiff <= dungeonLevel && checkDiff > minMatchDiff)
			{
				myTier = FTK_progressionTier.GetEnum(entry.m_ID);
				minMatchDiff = checkDiff;
			}
		}
		
		return myTier;
	}
	
	/// <summary>
	/// Runs the same search with GameFlow.Instance.AveragePlayerLevel against m_ExpectedPartyLevel.
	/// For example, expected levels 1, 3 and 5 with an average of 3 pick the tier at 3, because
	/// equality counts as a match.
	/// </summary>
	public FTK_progressionTier.ID GetNaturalProgressionTierOfParty()
	{
		
		var refAvg = GameFlow.Instance.AveragePlayerLevel;
		FTK_progressionTier.ID myTier = FTK_progressionTier.ID.Tier1;
		var minMatchExpLvl = -1;
		foreach(var entry in m_Array)
		{
			
			if(entry.m_ExpectedPartyLevel <= refAvg && entry.m_ExpectedPartyLevel > minMatchExpLvl)
			{
				myTier = FTK_progressionTier.GetEnum(entry.m_ID);
				minMatchExpLvl = entry.m_ExpectedPartyLevel;
			}
		}
		
		return myTier;
	}
    /// <summary>
    /// Runs the same search on m_ItemLevel against _level; if _level is below every threshold, the
    /// result stays Tier1.
    /// </summary>
    public FTK_progressionTier.ID GetNaturalProgressionOfLootLevel(int _level)
    {
		
		FTK_progressionTier.ID myTier = FTK_progressionTier.ID.Tier1;
		var minMatchLvl = -1;
		foreach(var entry in m_Array)
		{
			
			if(entry.m_ItemLevel <= _level && entry.m_ItemLevel > minMatchLvl)
			{
				myTier = FTK_progressionTier.GetEnum(entry.m_ID);
				minMatchLvl = entry.m_ItemLevel;
			}
		}
		
		return myTier;
    }
}

}
