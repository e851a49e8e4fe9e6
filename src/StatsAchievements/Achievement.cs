/*
 * Wraps one achievement entry from the database and keeps its unlocked flag, sending unlock and
 * clear requests to whichever backend FTKStatsAndAchievements.m_PlatformId selects. On
 * construction it subscribes to its trigger statistic, so when that statistic reaches the
 * threshold the achievement unlocks itself. Those change notifications fire only on the local
 * platform, because Statistic.SetValue raises them only there. A fresh unlock also adds 1 to the
 * statistic named in the entry's lore-reveal field.
 */
using UnityEngine;
using Steamworks;
using GridEditor;

namespace StatsAchievements
{
    public class Achievement
    {
        public string Label;
        public string Description;
        /// <summary>
        /// Besides SetAchieved, this flag is written by the Steam stats callback through an out
        /// parameter and by FTKStatsAndAchievements.AfterPlatformAchievementStored.
        /// </summary>
        public bool IsAchieved;

        // Core Methods
        public Achievement(FTK_achievement pAchievement)
        {
            // This is assigned first because TriggerStatistic, read on the next line, takes its
            // value from this property.
            FTK_achievement = pAchievement;
            // GetStatistic returns null for IDs that are not in the active statistics dictionary,
            // and then no subscription is made.
            Statistic trigger = TriggerStatistic == FTK_statistic.ID.None ? null : FTKStatsAndAchievements.GetStatistic(TriggerStatistic);
            if (trigger != null) {
                trigger.AddOnValueChangeAction(OnTriggerStatisticValueChange);
            }
        }
        public FTK_achievement FTK_achievement {
            get; private set;
        }
        public bool Active
        {
            get
            {
                return FTK_achievement != null && FTK_achievement.m_Active;
            }
        }
        public string Id {
            get {return FTK_achievement == null ? "None" : FTK_achievement.m_ID;}
        }
        public FTK_statistic.ID TriggerStatistic {
            get
            {
                return FTK_achievement == null ? FTK_statistic.ID.None : FTK_achievement.m_TriggerStatistic;
            }
        }
        public int TriggerStatisticValue
        {
            get
            {
                return FTK_achievement == null ? 0 : FTK_achievement.m_TriggerStatisticValue;
            }
        }
        public string OnAchievementStatistic
        {
            get
            {
                return FTK_achievement == null ? null : FTK_achievement.m_LoreRevealOnTrigger;
            }
        }

        // Instance Methods
        public bool SetAchieved(bool pAchieved) {
			bool sOperationalResult = false;
            
            // An Id of "None" means there is no database entry, so nothing changes and the method
            // returns false.
            if (Id != "None") {
				// Proceed knowing that we have an id to associate
				// with the achievement
				bool wasAchieved = IsAchieved;
				IsAchieved = pAchieved;

				// Only the Steam branch produces a result. The GOG and local branches leave it
				// false.
				if (FTKStatsAndAchievements.m_PlatformId == FTKStatsAndAchievements.PlatformId.PC_STEAM) {
					// Steam specific code here
					if (pAchieved) {
						// Passing true makes Steam store right away, so each unlock triggers a
						// StoreStats call.
						sOperationalResult = SteamStatsAndAchievements.SetAchievement (FTK_achievement.m_ID, true);
					} else {
						sOperationalResult = SteamStatsAndAchievements.ClearAchievement (FTK_achievement.m_ID, true);
					}
				}
                else if (FTKStatsAndAchievements.m_PlatformId == FTKStatsAndAchievements.PlatformId.PC_GOG)
                {
                    // Nothing to set for GOG
                }
				else if (FTKStatsAndAchievements.m_PlatformId == FTKStatsAndAchievements.PlatformId.PC_LOCAL) {
					LocalStatsAndAchievements.SetAchieved (FTK_achievement.m_ID, pAchieved);
				} else {
					throw new StatsAchievementsException (101, "The PlatformId: " + FTKStatsAndAchievements.m_PlatformId.ToString () + " has not been configured");
				}

				// Handle the achievement stat specific to the Achievements
				if (pAchieved && !wasAchieved && OnAchievementStatistic != null && OnAchievementStatistic != string.Empty && OnAchievementStatistic != "None") {
					FTKStatsAndAchievements.TryStatisticAddValue (FTK_statistic.GetEnum (OnAchievementStatistic), 1);
				}
			}
			return sOperationalResult;
        }
        void OnTriggerStatisticValueChange(int pLastValue, int pNewValue)
        {
            // With a threshold of 10, a change from 9 to 10 unlocks the achievement. Later changes
            // are skipped because IsAchieved is then true.
            if (pNewValue >= TriggerStatisticValue && !IsAchieved) {
                var success = SetAchieved(true);
            }
        }
    }
}
