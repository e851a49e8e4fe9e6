/*
 * Lore-store entries, each with a category, the ID of the thing it unlocks, a lore cost, a reveal
 * stage, a description and a sprite. Affordability and unlock state come from LorePersistence. The
 * shared unlock and reveal state comes from bit flags in GameLogic.Instance.m_SharedUnlocks,
 * indexed by this entry's ID. IsReveal checks one of two sources: a statistic whose name is
 * derived from m_ID, or the progress ID of a stage in the KILLVEXOR game definition. The table
 * class offers the usual enum and string lookups through TableManager.
 */
using UnityEngine;
using Google2u;

namespace GridEditor
{
    [System.Serializable]
    public class FTK_loreItem : GEDataBase
    {
        /// <summary>
        /// Each value, parsed from an entry's m_ID, is used as the index into m_SharedUnlocks.
        /// Renumbering these values changes which flags an entry reads.
        /// </summary>
        public enum ID
        {
            None = -1,
            WoodCutter = 0,
            Busker = 1,
            Herbalist = 2,
            Trapper = 3,
            ItemKuroMask = 4,
            ItemPrincessHat = 5,
            ItemBootsofPower = 6,
            ItemAegisShield = 7,
            ItemCrownHelm = 8,
            ItemUnihorn = 9,
            ItemOutwornBuckler = 10,
            ItemBootsOfQuickness = 11,
            ItemEmbraceDagger = 12,
            ItemRazorPolearm = 13,
            ItemWaldharPolearm = 14,
            ItemGoatStaff = 15,
            ItemZeusBlade = 16,
            ItemFrostKeytar = 17,
            ItemRoyalBlade = 18,
            ItemRoyalLute = 19,
            ItemRoyalBow = 20,
            KrakenWards = 21,
            AlluringPools = 22,
            DarkCarnival = 23,
            TravelingHealer = 24,
            Trainer = 25,
            PrimordialOak = 26,
            GamblingDen = 27,
            WarriorsArena = 28,
            RoyalAcademy = 29,
            NightMarket = 30,
            FriendlyCamper = 31,
            StoneTable = 32,
            RocNest = 33,
            StoneHeroBronze = 34,
            StoneHeroSilver = 35,
            StoneHeroGold = 36,
            Pipesmith = 37,
            ItemRoyalHammer = 38,
            ItemVardemoder = 39,
            ItemChaosStaff = 40,
            ItemChaosTome = 41,
            ItemWhelkHelm=42,
            Hobo = 43,
            GSanctum09 = 44,
            GSanctum02 = 45,
            GSanctum03 = 46,
            GSanctum04 = 47,
            GSanctum06 = 48,
            GSanctum07 = 49,
            GSanctum08 = 50,
            GSanctum01 = 51,
            Monk = 52,
            SkinUndead = 53,
            SkinCat = 54,
            BackpackMerchant = 55,
            BackpackQuiver = 56,
            BackpackBasket = 57,
            BackpackBarrel = 58,
            BackpackWarrior = 59,
            HelmetWinter = 60,
            HelmetMoose = 61,
            HelmetBucket = 62,
            BackpackKS = 63,
            HelmetTophat = 64,
            HelmetExplorer = 65,
            HelmetKS = 66
        }
        
        /// <summary>
        /// The category decides which enum m_UnlockID holds, through GetItemIDType.
        /// </summary>
        [EnumFilter]
        public FTK_loreCategory.ID m_Category;
        
        /// <summary>
        /// Other tables match against this value. FTK_loreExtraUnlockDB and FTK_lorePoisDB compare
        /// it to the integer ID of their own rows.
        /// </summary>
        [LookupDepend("GetItemIDType")]
        public int m_UnlockID;
        
        /// <summary>
        /// -1 means reveal by statistic. Any other value is a stage index in the KILLVEXOR game
        /// definition.
        /// </summary>
        public int m_UnlockStageIndex;
        public int m_LoreCost;

        [LocalizationTable(typeof(TextLoreStore))]
        public string m_CardDescription;
        
        [PropertyPage("Visuals")]
        public Sprite m_Render;

        [PropertyPage("Options")]
        public bool m_Ignore;
        public bool m_OptionalDLC;
        /// <summary>
        /// Starts as FTK_dlc.ID.None.
        /// </summary>
        public FTK_dlc.ID m_DLC = FTK_dlc.ID.None;

        public static ID GetEnum(string _id)
        {
            try
            {
                return (ID)System.Enum.Parse(typeof(ID), _id, true);
            }
            catch (System.ArgumentException)
            {
                Debug.LogWarning(_id + "- not found in FTK_loreItem");
                return ID.None;
            }
        }
        
        /// <summary>
        /// The LookupDepend attribute names this method by string. Categories not listed here fall
        /// back to item IDs.
        /// </summary>
        public System.Type GetItemIDType()
        {
            switch (m_Category)
            {
                case FTK_loreCategory.ID.classes:
                    return typeof(FTK_playerGameStart.ID);
                case FTK_loreCategory.ID.items:
                    return typeof(FTK_itembase.ID);
                case FTK_loreCategory.ID.miniencounters:
                    return typeof(FTK_miniEncounter.ID);
                case FTK_loreCategory.ID.pois:
                    return typeof(FTK_lorePois.ID);
                case FTK_loreCategory.ID.extra:
                    return typeof(FTK_loreExtraUnlock.ID);
                default:
                    return typeof(FTK_itembase.ID);
            }
        }
        
        public int GetLoreCost()
        {
            return m_LoreCost;
        }
        
        /// <summary>
        /// Equal amounts are enough: 100 lore affords a cost of 100.
        /// </summary>
        public bool CanAfford()
        {
            return LorePersistence.Instance.GetLore() >= GetLoreCost();
        }
        
        /// <summary>
        /// Passes this entry to LorePersistence. This method does not check CanAfford itself.
        /// </summary>
        public void Unlock()
        {
            LorePersistence.Instance.Unlock(this);
        }
        
        public bool IsUnlock()
        {
            return LorePersistence.Instance.IsUnlock(this);
        }
        
        public bool IsReveal()
        {
            // -1 selects the statistic path. GetStatisticID builds the statistic name from m_ID.
            if (m_UnlockStageIndex == -1)
            {
                FTK_statistic.ID statID = GetStatisticID();
                FTK_statistic stat = FTK_statisticDB.Get(statID);
                return stat.CheckRevealStat();
            }
            else
            {
                // m_UnlockStageIndex picks a stage in the KILLVEXOR definition, and that stage's
                // progress ID is checked in LorePersistence.
                var killVexorGameDef = GameDefManager.Instance.m_GameDefinitions[GameDefinition.KILLVEXOR];
                string progressID = killVexorGameDef.GetStageByIndex(m_UnlockStageIndex).m_ProgressID;
                return LorePersistence.Instance.IsUnlockProgress(progressID);
            }
        }

        /// <summary>
        /// Bit 0 of the shared flag value means unlocked. A value of 3 sets both this bit and the
        /// reveal bit.
        /// </summary>
        public bool IsUnlockShared()
        {
            return (GameLogic.Instance.m_SharedUnlocks[(int)GetEnum(m_ID)] & 1) > 0;
        }
        
        public bool IsRevealShared()
        {
            // Bit 1 of the same shared flag value means revealed.
            return (GameLogic.Instance.m_SharedUnlocks[(int)GetEnum(m_ID)] & 2) > 0;
        }

        
        public FTK_statistic GetStatistic()
        {
            FTK_statistic.ID statID = GetStatisticID();
            FTK_statistic stat = FTK_statisticDB.Get(statID);
            return stat;
        }
        
        /// <summary>
        /// The name is "STAT_LU_" plus m_ID in upper case, so an m_ID of "Busker" gives
        /// "STAT_LU_BUSKER". The parse is case-sensitive.
        /// </summary>
        public FTK_statistic.ID GetStatisticID()
        {
            string statName = "STAT_LU_" + m_ID.ToUpper();
            FTK_statistic.ID statID = FTK_statistic.ID.None;
            try
            {
                statID = (FTK_statistic.ID)System.Enum.Parse(typeof(FTK_statistic.ID), statName);
            }
            catch (System.ArgumentException)
            {
                // On a failed parse this logs a message and leaves statID as None, which is what
                // gets returned.
                Debug.LogFormat("FTK_loreItem::GetStatisticID - Cannot convert {0} to FTK_statistic.ID", m_ID);
            }
            return statID;
        }
    }
    
    public class FTK_loreItemDB : GEDataArray<FTK_loreItem>
    {
        /// <summary>
        /// A failed parse returns -1 without logging.
        /// </summary>
        public override int GetIntFromID(string _id)
        {
            try
            {
                return (int)System.Enum.Parse(typeof(FTK_loreItem.ID), _id, true);
            }
            catch (System.ArgumentException)
            {
                return (int)FTK_loreItem.ID.None;
            }
        }

        public bool IsContain(FTK_loreItem.ID _enumID)
        {
            return IsContainInt((int)_enumID);
        }

        /// <summary>
        /// Logs a warning and returns null only when GetEntryByInt throws ArgumentException.
        /// </summary>
        public FTK_loreItem GetEntry(FTK_loreItem.ID _enumID)
        {
            try
            {
                return GetEntryByInt((int)_enumID);
            }
            catch (System.ArgumentException)
            {
                Debug.LogWarning(_enumID.ToString() + " - not found in FTK_loreItemDB");
                return null;
            }
        }

        public static FTK_loreItem Get(FTK_loreItem.ID _id)
        {
            return TableManager.Instance.Get<FTK_loreItemDB>().GetEntry(_id);
        }

        /// <summary>
        /// An unknown name becomes ID.None before GetEntry runs.
        /// </summary>
        public static FTK_loreItem Get(string _s)
        {
            FTK_loreItem.ID enumID = FTK_loreItem.GetEnum(_s);
            return TableManager.Instance.Get<FTK_loreItemDB>().GetEntry(enumID);
        }

        public static FTK_loreItemDB GetDB()
        {
            return TableManager.Instance.Get<FTK_loreItemDB>();
        }
    }
}
