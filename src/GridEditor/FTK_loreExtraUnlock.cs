/*
 * Pairs each cosmetic extra, a skin, backpack or helmet, with the ID of the customization it
 * unlocks. m_ExtraType decides which enum m_UnlockID is read as, through GetExtraIDType. The three
 * Is...Unlocked checks first find the extra row that matches the requested item. They then scan
 * the lore item table for an extra-category entry whose id contains the matching word and whose
 * m_UnlockID equals that row's own ID. That lore entry's unlock state from LorePersistence is the
 * answer. An item with no matching entries counts as unlocked, and None counts as locked.
 */
using System;
using Google2u;
using UnityEngine;

namespace GridEditor
{
    [Serializable]
    public class FTK_loreExtraUnlock : GEDataBase
    {
        /// <summary>
        /// Lore item entries store these integers in their m_UnlockID, and the unlock checks
        /// compare against them.
        /// </summary>
        public enum ID
        {
            None = -1,
            skinUndead = 0,
            skinCat = 1,
            backpackMerchant = 2,
            backPackQuiver = 3,
            backpackBarrel = 4,
            backpackBasket = 5,
            backpackKS = 6,
            helmetWinter = 7,
            helmetBucket = 8,
            helmetMoose = 9,
            backpackWarrior = 10,
            helmetTophat = 11,
            helmetExplorer = 12,
            helmetKS = 13
        }

        public enum ExtraType
        {
            Skin,
            BackPack,
            Helmet
        }
        
        [EnumFilter]
        public ExtraType m_ExtraType;
        
        /// <summary>
        /// Holds the integer value of whichever enum GetExtraIDType returns for the current
        /// m_ExtraType.
        /// </summary>
        [LookupDepend("GetExtraIDType")]
        public int m_UnlockID;

        public TextLoreStore.rowIds m_TitleText;
        
        public static ID GetEnum(string _id)
        {
            try
            {
                return (ID)System.Enum.Parse(typeof(ID), _id, true);
            }
            catch (ArgumentException)
            {
                Debug.LogWarning(_id + "- not found in FTK_loreExtraUnlock");
                return ID.None;
            }
        }

        /// <summary>
        /// The LookupDepend attribute names this method by string, so renaming it breaks that link.
        /// Any ExtraType value outside the three handled cases gets null.
        /// </summary>
        public Type GetExtraIDType()
        {
            switch (m_ExtraType)
            {
                case ExtraType.Skin:
                    return typeof(FTK_playerGameStart.SkinType);
                case ExtraType.BackPack:
                    return typeof(FTK_customizeBackpack.ID);
                case ExtraType.Helmet:
                    return typeof(FTK_customizeHelmet.ID);
            }

            return null;
        }
    }

    public class FTK_loreExtraUnlockDB : GEDataArray<FTK_loreExtraUnlock>
    {
        /// <summary>
        /// A failed parse returns -1 without logging, unlike GetEnum.
        /// </summary>
        public override int GetIntFromID(string _id)
        {
            try
            {
                return (int)System.Enum.Parse(typeof(FTK_loreExtraUnlock.ID), _id, true);
            }
            catch (System.ArgumentException)
            {
                return (int)FTK_loreExtraUnlock.ID.None;
            }
        }

        public bool IsContain(FTK_loreExtraUnlock.ID _enumID)
        {
            return IsContainInt((int)_enumID);
        }

        public FTK_loreExtraUnlock GetEntry(FTK_loreExtraUnlock.ID _enumID)
        {
            try
            {
                return GetEntryByInt((int)_enumID);
            }
            catch (System.ArgumentException)
            {
                Debug.LogWarning(_enumID.ToString() + " - not found in FTK_loreExtraUnlockDB");
                return null;
            }
        }

        public static FTK_loreExtraUnlock Get(FTK_loreExtraUnlock.ID _id)
        {
            return TableManager.Instance.Get<FTK_loreExtraUnlockDB>().GetEntry(_id);
        }

        public static FTK_loreExtraUnlock Get(string _s)
        {
            FTK_loreExtraUnlock.ID enumID = FTK_loreExtraUnlock.GetEnum(_s);
            return TableManager.Instance.Get<FTK_loreExtraUnlockDB>().GetEntry(enumID);
        }

        public static FTK_loreExtraUnlockDB GetDB()
        {
            return TableManager.Instance.Get<FTK_loreExtraUnlockDB>();
        }

        /// <summary>
        /// Reads rows from GetDB() rather than from this instance.
        /// </summary>
        public bool IsSkinUnlocked(FTK_playerGameStart.SkinType _skin)
        {
            // None is always treated as locked.
            if (_skin == FTK_playerGameStart.SkinType.None)
                return false;
            
            FTK_loreExtraUnlockDB table = FTK_loreExtraUnlockDB.GetDB();
            foreach (var loreExtra in table.m_Array)
            {
                if (loreExtra.m_ExtraType == FTK_loreExtraUnlock.ExtraType.Skin)
                {
                    // The stored int is read as a SkinType because this row's m_ExtraType is Skin.
                    FTK_playerGameStart.SkinType curSkinType = (FTK_playerGameStart.SkinType)loreExtra.m_UnlockID;
                    if (curSkinType == _skin)
                    {
                        foreach (var loreEntry in FTK_loreItemDB.GetDB().GetArray())
                        {
                            // Only lore entries in the extra category can gate a cosmetic.
                            if (loreEntry.m_Category != FTK_loreCategory.ID.extra)
                                continue;

                            // Both tests must pass, and the id test ignores case. If this extra
                            // row's m_ID parses to 1, the match is an extra-category lore entry
                            // whose m_ID contains "skin" and whose m_UnlockID is 1.
                            if (loreEntry.m_ID.ToLower().Contains("skin") && loreEntry.m_UnlockID == (int)FTK_loreExtraUnlock.GetEnum(loreExtra.m_ID))
                            {
                                // The first matching lore entry decides the result, so later
                                // matches are never checked.
                                return loreEntry.IsUnlock();
                            }
                        }
                    }
                }
            }
            // If no extra row and lore entry pair matches the skin, it counts as freely available.
            return true;
        }
        
        /// <summary>
        /// Follows the same rule as IsSkinUnlocked, using Backpack rows and lore ids that contain
        /// "backpack".
        /// </summary>
        public bool IsBackpackUnlocked(FTK_customizeBackpack.ID _backpack)
        {
            if (_backpack == FTK_customizeBackpack.ID.None)
                return false;
            
            FTK_loreExtraUnlockDB table = FTK_loreExtraUnlockDB.GetDB();
            foreach (var loreExtra in table.m_Array)
            {
                if (loreExtra.m_ExtraType == FTK_loreExtraUnlock.ExtraType.BackPack)
                {
                    FTK_customizeBackpack.ID curBagType = (FTK_customizeBackpack.ID)loreExtra.m_UnlockID;
                    if (curBagType == _backpack)
                    {
                        foreach (var loreEntry in FTK_loreItemDB.GetDB().GetArray())
                        {
                            if (loreEntry.m_Category != FTK_loreCategory.ID.extra)
                                continue;

                            if (loreEntry.m_ID.ToLower().Contains("backpack") && loreEntry.m_UnlockID == (int)FTK_loreExtraUnlock.GetEnum(loreExtra.m_ID))
                            {
                                return loreEntry.IsUnlock();
                            }
                        }
                    }
                }
            }
            // A backpack with no lore gate counts as unlocked.
            return true;
        }
        
        /// <summary>
        /// Follows the same rule as IsSkinUnlocked, using Helmet rows and lore ids that contain
        /// "helmet".
        /// </summary>
        public bool IsHelmetUnlocked(FTK_customizeHelmet.ID _helmet)
        {
            if (_helmet == FTK_customizeHelmet.ID.None)
                return false;
            
            FTK_loreExtraUnlockDB table = FTK_loreExtraUnlockDB.GetDB();
            foreach (var loreExtra in table.m_Array)
            {
                if (loreExtra.m_ExtraType == FTK_loreExtraUnlock.ExtraType.Helmet)
                {
                    FTK_customizeHelmet.ID curHelmetType = (FTK_customizeHelmet.ID)loreExtra.m_UnlockID;
                    if (curHelmetType == _helmet)
                    {
                        foreach (var loreEntry in FTK_loreItemDB.GetDB().GetArray())
                        {
                            if (loreEntry.m_Category != FTK_loreCategory.ID.extra)
                                continue;

                            if (loreEntry.m_ID.ToLower().Contains("helmet") && loreEntry.m_UnlockID == (int)FTK_loreExtraUnlock.GetEnum(loreExtra.m_ID))
                            {
                                return loreEntry.IsUnlock();
                            }
                        }
                    }
                }
            }
            // A helmet with no lore gate counts as unlocked.
            return true;
        }
    }
}
