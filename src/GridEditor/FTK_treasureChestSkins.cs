/*
 * Rows for treasure chest skins, each holding an EncounterProps asset and keyed by the Regular,
 * Royal or Evil ID. The table class offers enum and string lookups through TableManager. A string
 * lookup turns an unknown name into None with a warning. GetEntry logs a warning and returns null
 * when GetEntryByInt throws ArgumentException.
 */
using System;
using Google2u;
using UnityEngine;

namespace GridEditor
{
    [Serializable]
    public class FTK_treasureChestSkins : GEDataBase
    {
        /// <summary>
        /// Each value is cast to int and used as the row key. None = -1 is the result of a failed
        /// parse.
        /// </summary>
        public enum ID
        {
            None = -1,
            Regular = 0,
            Royal = 1,
            Evil = 2
        }
        
        public EncounterProps m_Asset;

        public static ID GetEnum(string _id)
        {
            try
            {
                return (ID)System.Enum.Parse(typeof(ID), _id, true);
            }
            catch (ArgumentException)
            {
                Debug.LogWarning(_id + "- not found in FTK_treasureChestSkins");
                return ID.None;
            }
        }
    }
    
    public class FTK_treasureChestSkinsDB : GEDataArray<FTK_treasureChestSkins>
    {
        /// <summary>
        /// A failed parse returns -1 without logging, unlike GetEnum.
        /// </summary>
        public override int GetIntFromID(string _id)
        {
            try
            {
                return (int)System.Enum.Parse(typeof(FTK_treasureChestSkins.ID), _id, true);
            }
            catch (System.ArgumentException)
            {
                return (int)FTK_treasureChestSkins.ID.None;
            }
        }

        public bool IsContain(FTK_treasureChestSkins.ID _enumID)
        {
            return IsContainInt((int)_enumID);
        }

        public FTK_treasureChestSkins GetEntry(FTK_treasureChestSkins.ID _enumID)
        {
            try
            {
                return GetEntryByInt((int)_enumID);
            }
            catch (System.ArgumentException)
            {
                Debug.LogWarning(_enumID.ToString() + " - not found in FTK_treasureChestSkinsDB");
                return null;
            }
        }

        public static FTK_treasureChestSkins Get(FTK_treasureChestSkins.ID _id)
        {
            return TableManager.Instance.Get<FTK_treasureChestSkinsDB>().GetEntry(_id);
        }

        /// <summary>
        /// An unknown name becomes ID.None, which is still passed to GetEntry.
        /// </summary>
        public static FTK_treasureChestSkins Get(string _s)
        {
            FTK_treasureChestSkins.ID enumID = FTK_treasureChestSkins.GetEnum(_s);
            return TableManager.Instance.Get<FTK_treasureChestSkinsDB>().GetEntry(enumID);
        }

        public static FTK_treasureChestSkinsDB GetDB()
        {
            return TableManager.Instance.Get<FTK_treasureChestSkinsDB>();
        }
    }
}
