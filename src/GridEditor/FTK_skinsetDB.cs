/*
 * Table of skin sets that can be looked up by ID enum or by name. The static helpers fetch it from
 * TableManager.Instance, and a lookup that throws ArgumentException yields null with a warning.
 */
using UnityEngine;
using System;
using GridEditor;

namespace GridEditor
{
public partial class FTK_skinsetDB : GEDataArray <FTK_skinset>
{
	/// <summary>
	/// Converts a name to its enum integer, ignoring case; an unknown name returns -1, which
	/// matches ID.None.
	/// </summary>
	public override int GetIntFromID (string _id)
	{
		try
		{
			return (int)Enum.Parse (typeof (FTK_skinset.ID), _id, true);
		}
		catch (ArgumentException)
		{
			return -1;
		}
	}

    public bool IsContain(FTK_skinset.ID _enumID)
    {
        return IsContainInt((int) _enumID);
    }

    public FTK_skinset GetEntry(FTK_skinset.ID _enumID)
    {
        try {
            return GetEntryByInt((int) _enumID);
        }
        catch(ArgumentException)
        {
            Debug.LogWarning(_enumID.ToString() + " - not found in FTK_skinsetDB");
            return null;
        }
    }

    public static FTK_skinset Get(FTK_skinset.ID _id)
    {
        return TableManager.Instance.Get<FTK_skinsetDB>().GetEntry(_id);
    }

    /// <summary>
    /// The name goes through FTK_skinset.GetEnum, so a bad name reaches GetEntry as None.
    /// </summary>
    public static FTK_skinset Get(string _s)
    {
        return TableManager.Instance.Get<FTK_skinsetDB>().GetEntry(FTK_skinset.GetEnum(_s));
    }

    public static FTK_skinsetDB GetDB()
    {
        return TableManager.Instance.Get<FTK_skinsetDB>();
    }
}

}
