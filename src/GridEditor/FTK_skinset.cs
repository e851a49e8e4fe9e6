/*
 * Data record that points to the avatar, armor, helmet, backpack and boot assets of one character
 * look. It also holds its ID enum and a name parser that ignores case and returns None with a
 * warning when parsing fails.
 */
using UnityEngine;
using System;

namespace GridEditor
{
[System.Serializable]
public partial class FTK_skinset : GEDataBase
{
public CharacterEventListener m_Avatar;
public Armor m_Armor;
public Helmet m_Helmet;
public UnityEngine.GameObject m_Backpack;
public UnityEngine.GameObject m_Boot;


/// <summary>
/// The numbering does not follow the name groups; for example, blacksmith_Female is 0 but
/// blacksmith_Male is 34. FTK_skinsetDB casts these values to int for GetEntryByInt, so renumbering
/// changes which entry an ID finds.
/// </summary>
public enum ID
{
    None   = -1,
    blacksmith_Female = 0,
    hunter_Male = 1,
    scholar_Male = 2,
    herbalist_Female = 3,
    trapper_Female = 4,
    minstrel_Female = 5,
    busker_Male = 6,
    woodcutter_Male = 7,
    monk_Male = 8,
    professor_Female = 9,
    hobo_Male = 10,
    gladiator_Female = 11,
    blacksmith_Undead = 12,
    hunter_Undead = 13,
    scholar_Undead = 14,
    herbalist_Undead = 15,
    trapper_Undead = 16,
    minstrel_Undead = 17,
    busker_Undead = 18,
    woodcutter_Undead = 19,
    monk_Undead = 20,
    professor_Undead = 21,
    hobo_Undead = 22,
    gladiator_Undead = 23,
    blacksmith_Cat = 24,
    hunter_Cat = 25,
    scholar_Cat = 26,
    herbalist_Cat = 27,
    trapper_Cat = 28,
    busker_Cat = 29,
    woodcutter_Cat = 30,
    minstrel_Cat = 31,
    monk_Cat = 32,
    professor_Cat = 33,
    blacksmith_Male = 34,
    busker_Female = 35,
    monk_Female = 36,
    herbalist_Male = 37,
    hobo_Female = 38,
    hunter_Female = 39,
    minstrel_Male = 40,
    scholar_Female = 41,
    trapper_Male = 42,
    woodcutter_Female = 43,
    hobo_Cat = 44,
}



/// <summary>
/// An unknown, empty or null name logs a warning and returns None; a numeric string parses to its
/// value.
/// </summary>
public static ID GetEnum(string _id)
{
    try
    {
        return (FTK_skinset.ID) Enum.Parse(typeof(FTK_skinset.ID), _id, true);
    }
    catch(ArgumentException)
    {
        Debug.LogWarning(_id + "- not found in FTK_skinset");
        return ID.None;
    }
}

}


}
