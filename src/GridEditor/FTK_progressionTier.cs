/*
 * Serializable per-tier tuning record. It holds XP, gold, health, lore, difficulty, item and
 * quest-reward numbers, grouped into inspector pages by PropertyPage, along with the tier ID enum.
 * GetEnum turns a tier name into an ID without regard to case and falls back to None with a
 * warning. The four Assign methods write a reward type and amount onto a Quest and mark the quest
 * to show its loot on completion. The distance variants scale this tier's per-hex rate by the
 * quest's hex distance, while the bounty variants use the tier's fixed amount.
 */
using UnityEngine;
using System;

namespace GridEditor
{
[System.Serializable]
public partial class FTK_progressionTier : GEDataBase
{
[PropertyPage("XP")]
public int m_VeryLowXpReward;
[PropertyPage("XP")]
public int m_LowXpReward;
[PropertyPage("XP")]
public int m_MidXpReward;
[PropertyPage("XP")]
public int m_HighXpReward;
[PropertyPage("XP")]
public int m_HugeXpReward;
[PropertyPage("XP")]
public int m_GroupLowXpReward;
[PropertyPage("XP")]
public int m_GroupMidXpReward;
[PropertyPage("XP")]
public int m_GroupHighXpReward;
[PropertyPage("Gold")]
public int m_VeryLowGoldReward;
[PropertyPage("Gold")]
public int m_LowGoldReward;
[PropertyPage("Gold")]
public int m_MidGoldReward;
[PropertyPage("Gold")]
public int m_HighGoldReward;
[PropertyPage("Gold")]
public int m_HugeGoldReward;
[PropertyPage("Health Gain or Lose")]
public int m_VeryLowHealth;
[PropertyPage("Health Gain or Lose")]
public int m_LowHealth;
[PropertyPage("Health Gain or Lose")]
public int m_MidHealth;
[PropertyPage("Health Gain or Lose")]
public int m_HighHealth;
[PropertyPage("Health Gain or Lose")]
public int m_HugeHealth;
[PropertyPage("Lore")]
public int m_LowLore;
[PropertyPage("Lore")]
public int m_MidLore;
[PropertyPage("Lore")]
public int m_HighLore;
[PropertyPage("Difficulty")]
public int m_EnemyScaleLevel;
/// <summary>
/// Threshold that FTK_progressionTierDB.GetNaturalProgressionTierOfParty compares against the
/// party's average level.
/// </summary>
[PropertyPage("Difficulty")]
public int m_ExpectedPartyLevel;
/// <summary>
/// The main, mini and sea cave difficulties are thresholds that
/// FTK_progressionTierDB.GetNaturalProgressionTierOfDungeon reads, picking one according to the
/// dungeon's type.
/// </summary>
[PropertyPage("Difficulty")]
public int m_MainDungeonDifficulty;
[PropertyPage("Difficulty")]
public int m_MiniDungeonDifficulty;
[PropertyPage("Difficulty")]
public int m_SeaCaveDifficulty;
[PropertyPage("Difficulty")]
public int m_OverworldMinDifficulty;
[PropertyPage("Difficulty")]
public int m_OverworldMaxDifficulty;
[PropertyPage("Difficulty")]
public int m_PoisonLevelCap;
/// <summary>
/// Threshold that FTK_progressionTierDB.GetNaturalProgressionOfLootLevel matches against a loot
/// level.
/// </summary>
[PropertyPage("Shops and Items")]
public int m_ItemLevel;
[PropertyPage("Shops and Items")]
public float m_PriceMultiplier;
[PropertyPage("Quest Reward")]
public int m_BountyGold;
[PropertyPage("Quest Reward")]
public int m_BountyXP;
[PropertyPage("Quest Reward")]
public int m_DistPerHexGold;
[PropertyPage("Quest Reward")]
public int m_DistPerHexXP;


/// <summary>
/// Tier1 to Tier6 are 0 through 5, and FTK_progressionTierDB casts them to int for GetEntryByInt.
/// None (-1) is what GetEnum returns on failure.
/// </summary>
public enum ID
{
    None   = -1,
    Tier1 = 0,
    Tier2 = 1,
    Tier3 = 2,
    Tier4 = 3,
    Tier5 = 4,
    Tier6 = 5,
}



/// <summary>
/// Enum.Parse ignores case here, so "tier3" gives Tier3. An unknown name, an empty string or null
/// raises an ArgumentException (or its subclass ArgumentNullException), which is caught, logged and
/// turned into None. A numeric string such as "2" parses to its value instead of failing.
/// </summary>
public static ID GetEnum(string _id)
{
    try
    {
        return (FTK_progressionTier.ID) Enum.Parse(typeof(FTK_progressionTier.ID), _id, true);
    }
    catch(ArgumentException)
    {
        Debug.LogWarning(_id + "- not found in FTK_progressionTier");
        return ID.None;
    }
}

/// <summary>
/// The reward is the hex distance times m_DistPerHexXP, and the int cast drops any fractional part
/// of the product; for example, a distance of 4 at 25 XP per hex gives 100 XP. The quest's previous
/// reward type and amount are overwritten.
/// </summary>
public void AssignDistanceXPReward(Quest _quest, GameStage _stage)
{
    var xp = (int) (_quest.GetHexUnitDistance()*m_DistPerHexXP);
            _quest.m_RewardType = Quest.Reward.XP;
            _quest.m_RewardAmount = xp;
            _quest.m_ShowLootsWhenComplete = true;
}

/// <summary>
/// Gold version of AssignDistanceXPReward using m_DistPerHexGold; for example, 3 hexes at 15 gold
/// per hex gives 45 gold.
/// </summary>
public void AssignDistanceGoldReward(Quest _quest, GameStage _stage)
{
    var gold = (int) (_quest.GetHexUnitDistance()*m_DistPerHexGold);
            _quest.m_RewardType = Quest.Reward.Gold;
            _quest.m_RewardAmount = gold;
            _quest.m_ShowLootsWhenComplete = true;
}

/// <summary>
/// Gives a flat XP reward from m_BountyXP that does not depend on the quest's distance.
/// </summary>
public void AssignBountyXPReward(Quest _quest, GameStage _stage)
{
    _quest.m_RewardType = Quest.Reward.XP;
            _quest.m_RewardAmount = m_BountyXP;
            _quest.m_ShowLootsWhenComplete = true;
}

/// <summary>
/// Flat gold counterpart of AssignBountyXPReward, using m_BountyGold.
/// </summary>
public void AssignBountyGoldReward(Quest _quest, GameStage _stage)
{
    _quest.m_RewardType = Quest.Reward.Gold;
            _quest.m_RewardAmount = m_BountyGold;
            _quest.m_ShowLootsWhenComplete = true;
}

}


}
