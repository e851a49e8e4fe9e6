/*
 * Data record for a stone hero, with an art prefab and an m_Ignore flag. It also holds IDs
 * StoneHero01 to StoneHero08 (values 0 to 7) and a name parser that ignores case and returns None
 * with a warning on failure.
 */
using UnityEngine;
using System;

namespace GridEditor
{
[System.Serializable]
public partial class FTK_stoneHero : GEDataBase
{
public UnityEngine.GameObject m_ArtAsset;
public bool m_Ignore;


public enum ID
{
    None   = -1,
    StoneHero01 = 0,
    StoneHero02 = 1,
    StoneHero03 = 2,
    StoneHero04 = 3,
    StoneHero05 = 4,
    StoneHero06 = 5,
    StoneHero07 = 6,
    StoneHero08 = 7,
}



public static ID GetEnum(string _id)
{
    try
    {
        return (FTK_stoneHero.ID) Enum.Parse(typeof(FTK_stoneHero.ID), _id, true);
    }
    catch(ArgumentException)
    {
        Debug.LogWarning(_id + "- not found in FTK_stoneHero");
        return ID.None;
    }
}

}


}
