/*
 * Ties each lore POI ID to the thing it gates: a utility, mini-hex type, mini-encounter, stone
 * hero type or grand sanctum. m_POIType chooses which enum m_UnlockID holds. Each Is...Unlocked
 * check finds the row of its type whose m_UnlockID matches the argument. It then finds the
 * pois-category lore item whose m_UnlockID equals that row's parsed ID and returns that item's
 * shared unlock flag. POI and utility checks default to unlocked when nothing matches, while stone
 * hero and sanctum checks default to locked.
 */
using System;
using Google2u;
using UnityEngine;

namespace GridEditor
{
    [Serializable]
    public class FTK_lorePois : GEDataBase
    {
        /// <summary>
        /// Lore items in the pois category store these integers in their m_UnlockID.
        /// </summary>
        public enum ID
        {
            None = -1,
            krakenWard = 0,
            alluringPool = 1,
            darkCarnival = 2,
            gamblingDen = 3,
            warriorsArena = 4,
            royalAcademy = 5,
            nightMarket = 6,
            stoneHeroGold = 7,
            stoneTable = 8,
            stoneHeroBronze = 9,
            stoneHeroSilver = 10,
            sanctum09 = 11,
            sanctum02 = 12,
            sanctum03 = 13,
            sanctum04 = 14,
            sanctum06 = 15,
            sanctum07 = 16,
            sanctum08 = 17,
            sanctum01 = 18
        }

        public enum POIType
        {
            Utility,
            POIs,
            MiniEncounter,
            StoneHero,
            Sanctum
        }
        
        
        [EnumFilter]
        public POIType m_POIType;
        
        /// <summary>
        /// Holds the integer value of whichever enum GetItemIDType returns for m_POIType.
        /// </summary>
        [LookupDepend("GetItemIDType")]
        public int m_UnlockID;
        
        public static ID GetEnum(string _id)
        {
            try
            {
                return (ID)System.Enum.Parse(typeof(ID), _id, true);
            }
            catch (ArgumentException)
            {
                Debug.LogWarning(_id + "- not found in FTK_lorePois");
                return ID.None;
            }
        }

        /// <summary>
        /// The LookupDepend attribute names this method by string. Unlisted types fall back to
        /// MiniHexType.
        /// </summary>
        public Type GetItemIDType()
        {
            switch (m_POIType)
            {
                case POIType.Utility:
                    return typeof(FTK_utility.ID);
                case POIType.POIs:
                    return typeof(MiniHexInfo.MiniHexType);
                case POIType.MiniEncounter:
                    return typeof(FTK_miniEncounter.ID);
                case POIType.StoneHero:
                    return typeof(MiniHexStoneHero.StoneHeroType);
                case POIType.Sanctum:
                    return typeof(FTK_sanctumStats.ID);
                default:
                    return typeof(MiniHexInfo.MiniHexType);
            }
        }
    }

    public class FTK_lorePoisDB : GEDataArray<FTK_lorePois>
    {
        public override int GetIntFromID(string _id)
        {
            try
            {
                return (int)System.Enum.Parse(typeof(FTK_lorePois.ID), _id, true);
            }
            catch (System.ArgumentException)
            {
                return (int)FTK_lorePois.ID.None;
            }
        }

        public bool IsContain(FTK_lorePois.ID _enumID)
        {
            return IsContainInt((int)_enumID);
        }

        public FTK_lorePois GetEntry(FTK_lorePois.ID _enumID)
        {
            try
            {
                return GetEntryByInt((int)_enumID);
            }
            catch (System.ArgumentException)
            {
                Debug.LogWarning(_enumID.ToString() + " - not found in FTK_lorePoisDB");
                return null;
            }
        }

        public static FTK_lorePois Get(FTK_lorePois.ID _id)
        {
            return TableManager.Instance.Get<FTK_lorePoisDB>().GetEntry(_id);
        }

        public static FTK_lorePois Get(string _s)
        {
            FTK_lorePois.ID enumID = FTK_lorePois.GetEnum(_s);
            return TableManager.Instance.Get<FTK_lorePoisDB>().GetEntry(enumID);
        }

        public static FTK_lorePoisDB GetDB()
        {
            return TableManager.Instance.Get<FTK_lorePoisDB>();
        }

        /// <summary>
        /// Reads rows from GetDB() rather than from this instance.
        /// </summary>
        public bool IsPOIUnlocked(MiniHexInfo.MiniHexType _poiID)
        {
            FTK_lorePoisDB table = FTK_lorePoisDB.GetDB();
            foreach (var lorePOI in table.m_Array)
            {
                if (lorePOI.m_POIType == FTK_lorePois.POIType.POIs)
                {
                    MiniHexInfo.MiniHexType curHexType = (MiniHexInfo.MiniHexType)lorePOI.m_UnlockID;
                    if (curHexType == _poiID)
                    {
                        foreach (var loreEntry in FTK_loreItemDB.GetDB().GetArray())
                        {
                            // The row's m_ID is parsed to its ID, and that integer must equal the
                            // lore item's m_UnlockID.
                            if (loreEntry.m_Category == FTK_loreCategory.ID.pois && (int) FTK_lorePois.GetEnum(lorePOI.m_ID) == loreEntry.m_UnlockID)
                            {
                                // Returns the shared unlock bit from GameLogic, not the local
                                // LorePersistence state that the cosmetic checks use.
                                return loreEntry.IsUnlockShared();
                            }
                        }
                    }
                }
            }
            // A POI type with no gating row or lore item counts as unlocked.
            return true;
        }

        /// <summary>
        /// Same rule as IsPOIUnlocked, for the Utility rows: this row's m_UnlockID is the utility ID.
        /// </summary>
        public bool IsUtilityUnlocked(FTK_utility.ID _utilityID)
        {
            FTK_lorePoisDB table = FTK_lorePoisDB.GetDB();
            foreach (var lorePOI in table.m_Array)
            {
                if (lorePOI.m_POIType == FTK_lorePois.POIType.Utility)
                {
                    FTK_utility.ID curUtilityID = (FTK_utility.ID)lorePOI.m_UnlockID;
                    if (curUtilityID == _utilityID)
                    {
                        foreach (var loreEntry in FTK_loreItemDB.GetDB().GetArray())
                        {
                            if (loreEntry.m_Category == FTK_loreCategory.ID.pois && (int) FTK_lorePois.GetEnum(lorePOI.m_ID) == loreEntry.m_UnlockID)
                            {
                                return loreEntry.IsUnlockShared();
                            }
                        }
                    }
                }
            }
            // A utility with no gating row counts as unlocked, as POIs do.
            return true;
        }

        /// <summary>
        /// The type and the row's m_UnlockID are compared as plain integers in one condition.
        /// </summary>
        public bool IsStoneHeroTypeUnlocked(MiniHexStoneHero.StoneHeroType _type)
        {
            FTK_lorePoisDB table = FTK_lorePoisDB.GetDB();
            foreach (var lorePOI in table.m_Array)
            {
                if (lorePOI.m_POIType == FTK_lorePois.POIType.StoneHero && lorePOI.m_UnlockID == (int)_type)
                {
                    foreach (var loreEntry in FTK_loreItemDB.GetDB().GetArray())
                    {
                        if (loreEntry.m_Category == FTK_loreCategory.ID.pois && (int) FTK_lorePois.GetEnum(lorePOI.m_ID) == loreEntry.m_UnlockID)
                        {
                            return loreEntry.IsUnlockShared();
                        }
                    }
                }
            }

            // Unlike POIs and utilities, a stone hero type with no matching row or lore item
            // counts as locked.
            return false;
        }

        /// <summary>
        /// Uses the same match as IsStoneHeroTypeUnlocked, against Sanctum rows.
        /// </summary>
        public bool IsGrandSanctumTypeUnlocked(FTK_sanctumStats.ID _type)
        {
            FTK_lorePoisDB table = FTK_lorePoisDB.GetDB();
            foreach (var lorePOI in table.m_Array)
            {
                if (lorePOI.m_POIType == FTK_lorePois.POIType.Sanctum && lorePOI.m_UnlockID == (int)_type)
                {
                    foreach (var loreEntry in FTK_loreItemDB.GetDB().GetArray())
                    {
                        if (loreEntry.m_Category == FTK_loreCategory.ID.pois && (int) FTK_lorePois.GetEnum(lorePOI.m_ID) == loreEntry.m_UnlockID)
                        {
                            return loreEntry.IsUnlockShared();
                        }
                    }
                }
            }

            // A sanctum with no matching row or lore item counts as locked.
            return false;
        }
    }
}
