/*
 * Utility table that can be looked up by ID enum or by name. The static helpers fetch it from
 * TableManager.Instance, and a lookup that throws ArgumentException returns null with a warning.
 */
using UnityEngine;
using System;
using GridEditor;

namespace GridEditor
{
public partial class FTK_utilityDB : GEDataArray <FTK_utility>
{
	/// <summary>
	/// Converts a name to its enum integer, ignoring case; an unknown name returns -1, the same
	/// number as ID.None.
	/// </summary>
	public override int GetIntFromID (string _id)
	{
		try
		{
			return (int)Enum.Parse (typeof (FTK_utility.ID), _id, true);
		}
		catch (ArgumentException)
		{
			return -1;
		}
	}

    public bool IsContain(FTK_utility.ID _enumID)
    {
        return IsContainInt((int) _enumID);
    }

    public FTK_utility GetEntry(FTK_utility.ID _enumID)
    {
        try {
            return GetEntryByInt((int) _enumID);
        }
        catch(ArgumentException)
        {
            Debug.LogWarning(_enumID.ToString() + " - not found in FTK_utilityDB");
            return null;
        }
    }

    public static FTK_utility Get(FTK_utility.ID _id)
    {
        return TableManager.Instance.Get<FTK_utilityDB>().GetEntry(_id);
    }

    /// <summary>
    /// The name is parsed by FTK_utility.GetEnum, so an unknown name is looked up as None.
    /// </summary>
    public static FTK_utility Get(string _s)
    {
        return TableManager.Instance.Get<FTK_utilityDB>().GetEntry(FTK_utility.GetEnum(_s));
    }

    public static FTK_utilityDB GetDB()
    {
        return TableManager.Instance.Get<FTK_utilityDB>();
    }
}

}
