/*
 * Data record for a utility with IDs StoneTable to KrakenWard (values 0 to 6). It holds an art
 * asset, an ignore flag and a Wwise sound event, along with a name parser that ignores case and
 * returns None on failure.
 */
using UnityEngine;
using System;

namespace GridEditor
{
[System.Serializable]
public partial class FTK_utility : GEDataBase
{
public UnityEngine.GameObject m_ArtAsset;
public bool m_Ignore;
[AudioEventCategory("GUI.wwu", "Play_gui_ex", "", "")]
public AkEventID m_SoundID = new AkEventID();


public enum ID
{
    None   = -1,
    StoneTable = 0,
    GladiatorArena = 1,
    University = 2,
    NightMarket = 3,
    Portal = 4,
    Port = 5,
    KrakenWard = 6,
}



public static ID GetEnum(string _id)
{
    try
    {
        return (FTK_utility.ID) Enum.Parse(typeof(FTK_utility.ID), _id, true);
    }
    catch(ArgumentException)
    {
        Debug.LogWarning(_id + "- not found in FTK_utility");
        return ID.None;
    }
}

}


}
