/*
 * Stone hero table that can be looked up by ID enum or by name, with static helpers that fetch it
 * from TableManager.Instance on each call.
 */
using UnityEngine;
using System;
using GridEditor;

namespace GridEditor
{
public partial class FTK_stoneHeroDB : GEDataArray <FTK_stoneHero>
{
	/// <summary>
	/// Converts a name to its enum integer, ignoring case; an unknown name returns -1, matching
	/// ID.None.
	/// </summary>
	public override int GetIntFromID (string _id)
	{
		try
		{
			return (int)Enum.Parse (typeof (FTK_stoneHero.ID), _id, true);
		}
		catch (ArgumentException)
		{
			return -1;
		}
	}

    public bool IsContain(FTK_stoneHero.ID _enumID)
    {
        return IsContainInt((int) _enumID);
    }

    /// <summary>
    /// If GetEntryByInt throws an ArgumentException, this logs a warning and returns null; other
    /// exceptions are not caught.
    /// </summary>
    public FTK_stoneHero GetEntry(FTK_stoneHero.ID _enumID)
    {
        try {
            return GetEntryByInt((int) _enumID);
        }
        catch(ArgumentException)
        {
            Debug.LogWarning(_enumID.ToString() + " - not found in FTK_stoneHeroDB");
            return null;
        }
    }

    public static FTK_stoneHero Get(FTK_stoneHero.ID _id)
    {
        return TableManager.Instance.Get<FTK_stoneHeroDB>().GetEntry(_id);
    }

    public static FTK_stoneHero Get(string _s)
    {
        // A bad name becomes None through FTK_stoneHero.GetEnum before the lookup.
        return TableManager.Instance.Get<FTK_stoneHeroDB>().GetEntry(FTK_stoneHero.GetEnum(_s));
    }

    public static FTK_stoneHeroDB GetDB()
    {
        return TableManager.Instance.Get<FTK_stoneHeroDB>();
    }
}

}
