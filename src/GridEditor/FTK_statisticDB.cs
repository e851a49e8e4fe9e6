/*
 * Statistics table that converts names to integer keys, checks membership and fetches entries by
 * ID or name. The static helpers reach the shared instance through TableManager.Instance.
 */
using UnityEngine;
using System;
using GridEditor;

namespace GridEditor
{
public partial class FTK_statisticDB : GEDataArray <FTK_statistic>
{
	/// <summary>
	/// Converts a name to its enum integer, ignoring case; an unknown name returns -1, the same
	/// number as ID.None.
	/// </summary>
	public override int GetIntFromID (string _id)
	{
		try
		{
			return (int)Enum.Parse (typeof (FTK_statistic.ID), _id, true);
		}
		catch (ArgumentException)
		{
			return -1;
		}
	}

    public bool IsContain(FTK_statistic.ID _enumID)
    {
        return IsContainInt((int) _enumID);
    }

    /// <summary>
    /// An ArgumentException from GetEntryByInt becomes a warning and a null return; a string that
    /// GetEnum cannot parse arrives here as None.
    /// </summary>
    public FTK_statistic GetEntry(FTK_statistic.ID _enumID)
    {
        try {
            return GetEntryByInt((int) _enumID);
        }
        catch(ArgumentException)
        {
            Debug.LogWarning(_enumID.ToString() + " - not found in FTK_statisticDB");
            return null;
        }
    }

    public static FTK_statistic Get(FTK_statistic.ID _id)
    {
        return TableManager.Instance.Get<FTK_statisticDB>().GetEntry(_id);
    }

    public static FTK_statistic Get(string _s)
    {
        return TableManager.Instance.Get<FTK_statisticDB>().GetEntry(FTK_statistic.GetEnum(_s));
    }

    public static FTK_statisticDB GetDB()
    {
        return TableManager.Instance.Get<FTK_statisticDB>();
    }
}

}
