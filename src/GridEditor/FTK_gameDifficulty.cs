/*
 * Holds the tuning values for one difficulty setting, such as health, focus, gold, chaos and lore
 * payout, and builds the localized text that describes them to the player. The table class finds
 * rows by enum ID through the TableManager singleton. A string lookup first goes through GetEnum,
 * which turns an unknown name into ID.None with a warning. GetEntry logs a warning and returns
 * null when GetEntryByInt throws ArgumentException.
 */
using System;
using System.Collections.Generic;
using Google2u;
using UnityEngine;

namespace GridEditor
{
    [Serializable]
    public class FTK_gameDifficulty : GEDataBase
    {
        /// <summary>
        /// Each value is cast to int and passed to GetEntryByInt as the row key. None = -1 is the
        /// result of a failed parse.
        /// </summary>
        public enum ID
        {
            None = -1,
            Low = 0,
            Medium = 1,
            High = 2,
            FAMLow = 3,
            FAMMed = 4,
            FAMHigh = 5,
            FrostLow = 6,
            FrostMed = 7,
            FrostHigh = 8
        }

        public enum DifficultyType
        {
            Easy,
            Medium,
            Hard
        }
        
        public DifficultyType m_Difficulty;
        public string m_DisplayName;
        public int m_MaxHealthMod;
        /// <summary>
        /// Starts at 1 on new instances, which GetDynamicDifficultyText reports as 100% enemy
        /// health.
        /// </summary>
        public float m_EnemyHealthMultiplier = 1f;
        public int m_ExtraFocus;
        public int m_ExtraGold;
        public float m_StatBonus;
        public float m_HealthGainBonus;
        /// <summary>
        /// Starts true, so the end-turn health line reads the localized Yes unless a row turns it
        /// off.
        /// </summary>
        public bool m_EndTurnHealthGain = true;
        public float m_LevelUpHealthDifference;

        /// <summary>
        /// GetDynamicDifficultyText reads m_PlayerStart.Length without a null check, so this array
        /// must be set before the text is built.
        /// </summary>
        [PropertyPage("Items")]
        public FTK_itembase.ID[] m_PlayerStart;
        [PropertyPage("Items")]
        public FTK_itembase.ID[] m_TownStaples;
        
        [PropertyPage("Lore Life Chaos")]
        public int m_StartLifePool;
        [PropertyPage("Lore Life Chaos")]
        public bool m_AllowCultDeviceReveal;
        [PropertyPage("Lore Life Chaos")]
        public int m_MaxChaos;
        /// <summary>
        /// The chaos-frequency line appears only when this is nonzero and m_MaxChaos is above 0.
        /// </summary>
        [PropertyPage("Lore Life Chaos")]
        public int m_ChaosFrequency;
        [PropertyPage("Lore Life Chaos")]
        public float m_EnemyHealthPerChaos;
        [PropertyPage("Lore Life Chaos")]
        public float m_ChaosHexesMultiplier;
        /// <summary>
        /// Starts at 1, which GetDynamicDifficultyText shows as a lore payout of 100.
        /// </summary>
        [PropertyPage("Lore Life Chaos")]
        public float m_LoreMultiplier = 1f;
        [PropertyPage("Lore Life Chaos")]
        public bool m_ChaosBeast;

        [PropertyPage("Text")]
        public string m_InfoText;

        /// <summary>
        /// The parse ignores case, so "high" and "HIGH" both give High. Enum.Parse also accepts
        /// numeric text, so "2" gives High without a warning.
        /// </summary>
        public static ID GetEnum(string _id)
        {
            try
            {
                return (ID)System.Enum.Parse(typeof(ID), _id, true);
            }
            catch (ArgumentException)
            {
                Debug.LogWarning(_id + "- not found in FTK_gameDifficulty");
                return ID.None;
            }
        }

        public string GetDisplayName()
        {
            // m_DisplayName is a localization key, not display text. It is looked up in the
            // TextMenu table.
            return FTKHub.Localized<TextMenu>(m_DisplayName);
        }

        public string GetDiffDescription()
        {
            // The key comes from the enum member's name, so Hard looks up "STR_DiffHard". Renaming
            // a DifficultyType member therefore changes which string is shown.
            return FTKHub.Localized<TextMenu>("STR_Diff" + m_Difficulty);
        }
        
        /// <summary>
        /// Adds lines in a fixed order: lore payout, life pool, then chaos frequency, stat bonus
        /// and extra focus when they apply, then enemy health and end-turn health, and last the
        /// start items when there are any.
        /// </summary>
        public string GetDynamicDifficultyText()
        {
            List<string> infoTextList = new List<string>();

            // The multiplier is shown as a whole percentage, so 1.25 becomes 125.
            int lorePayout = FTKUtil.RoundToInt(m_LoreMultiplier * 100f);
            string lorePayoutStr = string.Format(FTKHub.Localized<TextMisc>("STR_LorePayout"), lorePayout);
            infoTextList.Add(lorePayoutStr);
            
            string lifePoolStr = string.Format(FTKHub.Localized<TextMisc>("STR_GameDiffLifePool"), m_StartLifePool);
            infoTextList.Add(lifePoolStr);
            
            if (m_ChaosFrequency != 0 && m_MaxChaos > 0)
            {
                string chaosFreqStr = string.Format(FTKHub.Localized<TextMisc>("STR_GameDiffChaosFreq"), m_ChaosFrequency);
                infoTextList.Add(chaosFreqStr);
            }

            // A fraction is turned into a signed percent string, so 0.15 becomes "+15%".
            if (m_StatBonus != 0f)
            {
                string statBonusText = string.Format(FTKHub.Localized<TextMisc>("STR_GameDiffStatBonus"), "+" + FTKUtil.RoundToInt(m_StatBonus * 100f).ToString() + "%");
                infoTextList.Add(statBonusText);
            }

            if (m_ExtraFocus > 0)
            {
                string maxFocus = string.Format(FTKHub.Localized<TextMisc>("STR_GameDiffMaxFocus"), "+" + m_ExtraFocus);
                infoTextList.Add(maxFocus);
            }

            // 1.5 becomes "150%". This line is always added, even at the default of 1.
            string healthMultiplier = string.Format(FTKHub.Localized<TextMisc>("STR_GameDiffEnemyHealth"), FTKUtil.RoundToInt(m_EnemyHealthMultiplier * 100f) + "%");
            infoTextList.Add(healthMultiplier);

            string endTurnHealth = string.Format(FTKHub.Localized<TextMisc>("STR_GameDiffEndTurnHealth"),
                m_EndTurnHealthGain ? FTKHub.Localized<TextMenu>("STR_buttonYes") : FTKHub.Localized<TextMenu>("STR_buttonNo"));
            infoTextList.Add(endTurnHealth);

            // Gold comes before the items, separated by ", ". With 50 gold and two items the text
            // reads "+50 " and the localized gold word, then ", A, B".
            if (m_PlayerStart.Length > 0 || m_ExtraGold > 0)
            {
                string startItemsList = FTKHub.Localized<TextMisc>("STR_GameDiffStartItems");
                string itemList = string.Empty;

                if (m_ExtraGold > 0)
                {
                    itemList += "+" + m_ExtraGold + " " + FTKHub.Localized<TextMisc>("STR_gold");
                    if (m_PlayerStart.Length > 0)
                        itemList += ", ";
                }
                
                for (int i = 0; i < m_PlayerStart.Length; i++)
                {
                    itemList += FTKHub.Instance.GetItemDisplayName(m_PlayerStart[i]);
                    if (i < m_PlayerStart.Length - 1)
                        itemList += ", ";
                }
                // The built list fills the placeholder in the localized start-items format string.
                startItemsList = string.Format(startItemsList, itemList);
                infoTextList.Add(startItemsList);
            }

            // Lines are joined with "\n" only between entries, so the result never ends with a
            // newline.
            string difficultyText = string.Empty;
            for (int i = 0; i < infoTextList.Count; i++)
            {
                difficultyText += infoTextList[i];
                if (i < infoTextList.Count - 1)
                    difficultyText += "\n";
            }
            
            return difficultyText;
        }
    }

    public class FTK_gameDifficultyDB : GEDataArray<FTK_gameDifficulty>
    {
        /// <summary>
        /// Uses the same case-insensitive parse as GetEnum but logs nothing. A failed parse returns
        /// -1.
        /// </summary>
        public override int GetIntFromID(string _id)
        {
            try
            {
                return (int)System.Enum.Parse(typeof(FTK_gameDifficulty.ID), _id, true);
            }
            catch (System.ArgumentException)
            {
                return (int)FTK_gameDifficulty.ID.None;
            }
        }

        public bool IsContain(FTK_gameDifficulty.ID _enumID)
        {
            return IsContainInt((int)_enumID);
        }

        /// <summary>
        /// Logs a warning and returns null only for ArgumentException. Any other exception from
        /// GetEntryByInt still propagates to the caller.
        /// </summary>
        public FTK_gameDifficulty GetEntry(FTK_gameDifficulty.ID _enumID)
        {
            try
            {
                return GetEntryByInt((int)_enumID);
            }
            catch (System.ArgumentException)
            {
                Debug.LogWarning(_enumID.ToString() + " - not found in FTK_gameDifficultyDB");
                return null;
            }
        }

        public static FTK_gameDifficulty Get(FTK_gameDifficulty.ID _id)
        {
            return TableManager.Instance.Get<FTK_gameDifficultyDB>().GetEntry(_id);
        }

        /// <summary>
        /// An unknown name becomes ID.None, which is still passed to GetEntry, so that lookup
        /// decides the result.
        /// </summary>
        public static FTK_gameDifficulty Get(string _s)
        {
            FTK_gameDifficulty.ID enumID = FTK_gameDifficulty.GetEnum(_s);
            return TableManager.Instance.Get<FTK_gameDifficultyDB>().GetEntry(enumID);
        }

        public static FTK_gameDifficultyDB GetDB()
        {
            return TableManager.Instance.Get<FTK_gameDifficultyDB>();
        }
    }
}
