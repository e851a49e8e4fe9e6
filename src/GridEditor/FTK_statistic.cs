/*
 * Data record for a statistic, together with its ID enum and logic that reveals lore tied to
 * another statistic's counter. m_RevealStat names a statistic by its enum name, parsed through
 * GetEnum, and m_StatValue is the counter threshold. CheckRevealStat reads that counter from
 * LorePersistence.Instance and compares it with the threshold. DoLoreReveal calls CheckRevealStat
 * first and, while the threshold is not yet reached, flags new lore through GameLogic and saves
 * the counter one higher. Each DoLoreReveal call therefore advances the counter by at most one.
 */
using UnityEngine;
using System;

namespace GridEditor
{
[System.Serializable]
public partial class FTK_statistic : GEDataBase
{
public string m_Label;
public bool m_IsPerRun;
public bool m_Active;
[LookupString(typeof(FTK_statisticDB), "m_ID", true)]
public string m_RevealStat;
/// <summary>
/// Counter value at which CheckRevealStat becomes true; the default of 1 means a single reveal is
/// enough.
/// </summary>
public int m_StatValue = 1;
public bool m_ShareStatsRequireAll;


/// <summary>
/// IDs run from 0 to 133 in declaration order, with None at -1. FTK_statisticDB casts them to int
/// for GetEntryByInt, and LorePersistence counters are read and saved by these IDs.
/// </summary>
public enum ID
{
    None   = -1,
    STAT_SEA_CAVES_CLEARED = 0,
    STAT_SIDE_QUESTS_COMPLETED = 1,
    STAT_GOLD_WALLET = 2,
    STAT_TRAPS_DISARMED = 3,
    STAT_USED_SCROLLS = 4,
    STAT_USED_CANDIES = 5,
    STAT_USED_HERBS = 6,
    STAT_SANCTUMS_DEVOTED = 7,
    STAT_HERO_STATUES_TRIBUTED = 8,
    STAT_ATTR_ARMOUR = 9,
    STAT_ATTR_RESISTANCE = 10,
    STAT_ATTR_EVASION = 11,
    STAT_KILLED_TOTAL_COUNT = 12,
    STAT_KILLED_BEASTMEN = 13,
    STAT_KILLED_SKELETONS = 14,
    STAT_KILLED_HAGS = 15,
    STAT_KILLED_TRICLOPS = 16,
    STAT_KILLED_MIMICS = 17,
    STAT_KILLED_CRAGS = 18,
    STAT_KILLED_IMPS = 19,
    STAT_LORE_ENTRIES_UNLOCKED = 20,
    STAT_DEAD_ADVENTURER = 21,
    STAT_LU_WOODCUTTER = 22,
    STAT_LU_BUSKER = 23,
    STAT_LU_HERBALIST = 24,
    STAT_LU_TRAPPER = 25,
    STAT_LU_ITEMKUROMASK = 26,
    STAT_LU_ITEMPRINCESSHAT = 27,
    STAT_LU_ITEMBOOTSOFPOWER = 28,
    STAT_LU_ITEMAEGISSHIELD = 29,
    STAT_LU_ITEMCROWNHELM = 30,
    STAT_LU_ITEMUNIHORN = 31,
    STAT_LU_ITEMOUTWORNBUCKLER = 32,
    STAT_LU_ITEMBOOTSOFQUICKNESS = 33,
    STAT_LU_ITEMEMBRACEDAGGER = 34,
    STAT_LU_ITEMRAZORPOLEARM = 35,
    STAT_LU_ITEMWALDHARPOLEARM = 36,
    STAT_LU_ITEMGOATSTAFF = 37,
    STAT_LU_ITEMZEUSBLADE = 38,
    STAT_LU_ITEMFROSTKEYTAR = 39,
    STAT_LU_ITEMROYALBLADE = 40,
    STAT_LU_ITEMROYALLUTE = 41,
    STAT_LU_ITEMROYALBOW = 42,
    STAT_LU_KRAKENWARDS = 43,
    STAT_LU_ALLURINGPOOLS = 44,
    STAT_LU_DARKCARNIVAL = 45,
    STAT_LU_TRAVELINGHEALER = 46,
    STAT_LU_TRAINER = 47,
    STAT_LU_PRIMORDIALOAK = 48,
    STAT_LU_GAMBLINGDEN = 49,
    STAT_LU_WARRIORSARENA = 50,
    STAT_LU_ROYALACADEMY = 51,
    STAT_LU_NIGHTMARKET = 52,
    STAT_LU_FRIENDLYCAMPER = 53,
    STAT_LU_STONETABLE = 54,
    STAT_LU_ROCNEST = 55,
    STAT_LU_STONEHEROBRONZE = 56,
    STAT_LU_STONEHEROSILVER = 57,
    STAT_LU_STONEHEROGOLD = 58,
    STAT_LU_PIPESMITH = 59,
    STAT_LU_ITEMROYALHAMMER = 60,
    STAT_LU_ITEMVARDEMODER = 61,
    STAT_LU_ITEMCHAOSSTAFF = 62,
    STAT_LU_ITEMCHAOSTOME = 63,
    STAT_LU_ITEMWHELKHELM = 64,
    STAT_LU_HOBO = 65,
    STAT_LU_TOTAL_LORE = 66,
    STAT_ATTR_FOCUS = 67,
    STAT_CHARACTER_LEVEL = 68,
    STAT_SANCTUM01_DEVOTED = 69,
    STAT_SANCTUM02_DEVOTED = 70,
    STAT_SANCTUM03_DEVOTED = 71,
    STAT_SANCTUM04_DEVOTED = 72,
    STAT_SANCTUM05_DEVOTED = 73,
    STAT_SANCTUM06_DEVOTED = 74,
    STAT_SANCTUM07_DEVOTED = 75,
    STAT_SANCTUM08_DEVOTED = 76,
    STAT_SANCTUM09_DEVOTED = 77,
    STAT_LU_HOBO_CHARITY = 78,
    STAT_LU_STONE_HERO_TRIBUTES = 79,
    STAT_LU_PROGRESS_ACTI = 80,
    STAT_LU_PROGRESS_ACTII = 81,
    STAT_LU_PROGRESS_ACTIII = 82,
    STAT_LU_PROGRESS_ACTIV = 83,
    STAT_LU_GSANCTUM01 = 84,
    STAT_LU_GSANCTUM02 = 85,
    STAT_LU_GSANCTUM03 = 86,
    STAT_LU_GSANCTUM04 = 87,
    STAT_LU_GSANCTUM05 = 88,
    STAT_LU_GSANCTUM06 = 89,
    STAT_LU_GSANCTUM07 = 90,
    STAT_LU_GSANCTUM08 = 91,
    STAT_LU_GSANCTUM09 = 92,
    STAT_PARTY_WIPES = 93,
    STAT_LU_MONK_RESCUE = 94,
    STAT_LU_MONK = 95,
    STAT_LU_SKINUNDEAD = 96,
    STAT_LU_SKINUNDEAD_REVEAL = 97,
    STAT_LU_SKINCAT = 98,
    STAT_LU_SKINCAT_REVEAL = 99,
    STAT_LU_BACKPACKMERCHANT = 100,
    STAT_LU_BACKPACKMERCHANT_REVEAL = 101,
    STAT_LU_BACKPACKQUIVER = 102,
    STAT_LU_BACKPACKQUIVER_REVEAL = 103,
    STAT_LU_BACKPACKBASKET = 104,
    STAT_LU_BACKPACKBASKET_REVEAL = 105,
    STAT_LU_BACKPACKBARREL = 106,
    STAT_LU_BACKPACKBARREL_REVEAL = 107,
    STAT_LU_BACKPACKWARRIOR = 108,
    STAT_LU_BACKPACKWARRIOR_REVEAL = 109,
    STAT_LU_HELMETWINTER = 110,
    STAT_LU_HELMETWINTER_REVEAL = 111,
    STAT_LU_HELMETMOOSE = 112,
    STAT_LU_HELMETMOOSE_REVEAL = 113,
    STAT_LU_HELMETBUCKET = 114,
    STAT_LU_HELMETBUCKET_REVEAL = 115,
    STAT_LU_BACKPACKKS = 116,
    STAT_LU_BACKPACKKS_REVEAL = 117,
    STAT_KILLED_SNOWMEN = 118,
    STAT_GAMEWIN_KV_1 = 119,
    STAT_GAMEWIN_KV_2 = 120,
    STAT_GAMEWIN_KV_3 = 121,
    STAT_GAMEWIN_DC_1 = 122,
    STAT_GAMEWIN_DC_2 = 123,
    STAT_GAMEWIN_DC_3 = 124,
    STAT_GAMEWIN_FA_1 = 125,
    STAT_GAMEWIN_FA_2 = 126,
    STAT_GAMEWIN_FA_3 = 127,
    STAT_LU_HELMETTOPHAT = 128,
    STAT_LU_HELMETTOPHAT_REVEAL = 129,
    STAT_LU_HELMETEXPLORER = 130,
    STAT_LU_HELMETEXPLORER_REVEAL = 131,
    STAT_LU_HELMETKS = 132,
    STAT_LU_HELMETKS_REVEAL = 133,
}



/// <summary>
/// Parses without regard to case; an unknown, empty or null name logs a warning and returns None.
/// </summary>
public static ID GetEnum(string _id)
{
    try
    {
        return (FTK_statistic.ID) Enum.Parse(typeof(FTK_statistic.ID), _id, true);
    }
    catch(ArgumentException)
    {
        Debug.LogWarning(_id + "- not found in FTK_statistic");
        return ID.None;
    }
}

/// <summary>
/// Example: with m_StatValue 1 and a counter of 0 this returns false; after one DoLoreReveal the
/// counter is 1 and it returns true. If m_RevealStat names no ID, the counter for None is read.
/// </summary>
public bool CheckRevealStat()
    {
        if(string.IsNullOrEmpty(m_RevealStat))
            return false;
        var enumID = FTK_statistic.GetEnum(m_RevealStat);
        return (LorePersistence.Instance.GetCounterValue(enumID) >= m_StatValue);
    }

    /// <summary>
    /// A reveal stat that is set but whose threshold is not yet reached is the only path that
    /// writes. SetNewLore runs before the counter is saved. Example: with m_StatValue 3 and a
    /// counter of 1, one call saves 2, a second saves 3, and after that further calls do nothing.
    /// </summary>
    public void DoLoreReveal()
    {
        if(string.IsNullOrEmpty(m_RevealStat) == false)
        {
            if(CheckRevealStat() == false)
            {
                GameLogic.Instance.SetNewLore();
                var enumID = FTK_statistic.GetEnum(m_RevealStat);
                // The counter is read again here instead of reusing the value CheckRevealStat
                // read, and the saved value is exactly one more than the stored count.
                var totalReveal = LorePersistence.Instance.GetCounterValue(enumID) + 1;
                LorePersistence.Instance.SaveCounter(enumID, totalReveal);
                Debug.Log(m_ID + " Lore Store Reveal");
            }
        }
        else
        {
            Debug.LogError("No reveal stat assigned to " + m_ID);
        }
    }
}

}
