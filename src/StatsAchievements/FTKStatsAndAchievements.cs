/*
 * Acts as the static registry and dispatcher for stats and achievements: it lazily builds
 * dictionaries of the active database achievements and statistics, and routes set, add, store and
 * initialize calls by m_PlatformId. Initialize drops both caches on Steam and local. On Steam it
 * wires AfterPlatformInit to run when Steam returns the current stats, and
 * AfterPlatformAchievementStored to run on achievement-store notices. On local it copies the saved
 * values into the statistics. Every GOG branch does nothing, and any other platform throws code
 * 101.
 */
using GridEditor;
using Steamworks;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace StatsAchievements
{
    public class FTKStatsAndAchievements
    {
        public enum PlatformId
        {
            PC_STEAM = 0,
            PC_GOG = 1,
            PC_LOCAL = 2
        }
        /// <summary>
        /// This value is read on every set, store and initialize call, so set it before calling
        /// Initialize.
        /// </summary>
        public static PlatformId m_PlatformId = PlatformId.PC_STEAM;

        // Achievements
        private static Dictionary<FTK_achievement.ID, Achievement> _allAchievements = null;
        public static Dictionary<FTK_achievement.ID, Achievement> m_AllAchievements
        {
            get
            {
                if (_allAchievements == null)
                {
                    // Reading m_AllStatistics builds the statistics dictionary before any
                    // Achievement constructor looks up its trigger statistic.
                    var nextAchievementStatInc = m_AllStatistics;
                    _allAchievements = new Dictionary<FTK_achievement.ID, Achievement>();
                    var achievementIds = ((FTK_achievement.ID[])Enum.GetValues(typeof(FTK_achievement.ID))).Cast<FTK_achievement.ID>().ToArray();
                    // The bound Length - 1 leaves out the last entry of the array that
                    // Enum.GetValues returns, which is ordered by underlying value.
                    for (int i = 0; i < achievementIds.Length - 1; i++)
                    {
                        var dbAchievement = FTK_achievementDB.Get(achievementIds[i]);

                        // Only active database entries are stored, so inactive IDs resolve to null
                        // in GetAchievement.
                        if (dbAchievement.m_Active)
                        {
                            _allAchievements[achievementIds[i]] = new Achievement(dbAchievement);
                        }
                    }
                }
                return _allAchievements;
            }
        }
        public static Achievement GetAchievement(FTK_achievement.ID pId)
        {
            // An unknown ID yields null instead of throwing KeyNotFoundException.
            var achievement = m_AllAchievements.ContainsKey(pId) ? m_AllAchievements[pId]: null;
            if (achievement != null && !achievement.Active) {
                Debug.LogWarning("[FTKStatsAndAchievements.GetAchievement] Achievement was returned, but it is not marked as active. This may mean it is not configured in the " + m_PlatformId.ToString() + " database");
            }
            return achievement;
        }
        /// <summary>
        /// For IDs that are not in the dictionary, this does nothing and reports nothing.
        /// </summary>
        public static void TryAchievementSetAchieved(FTK_achievement.ID pId, bool pAchieved = true, bool pStoreStats = true, bool canOverwrite = false, bool thisClientOnly = false)
        {
            var achievement = GetAchievement(pId);
            if (achievement != null) {
                achievement.SetAchieved(pAchieved);
            }
        }
        // Statistics
        private static Dictionary<FTK_statistic.ID, Statistic> _allStatistics = null;
        public static Dictionary<FTK_statistic.ID, Statistic> m_AllStatistics
        {
            get
            {
                if (_allStatistics == null)
                {
                    _allStatistics = new Dictionary<FTK_statistic.ID, Statistic>();
                    var statisticsIds = ((FTK_statistic.ID[])Enum.GetValues(typeof(FTK_statistic.ID))).Cast<FTK_statistic.ID>().ToArray();
                    // The same Length - 1 bound as the achievements loop leaves out the last enum
                    // entry.
                    for (int i = 0; i < statisticsIds.Length - 1; i++)
                    {
                        var dbStatistic = FTK_statisticDB.Get(statisticsIds[i]);

                        if (dbStatistic.m_Active)
                        {
                            _allStatistics[statisticsIds[i]] = new Statistic(dbStatistic);
                        }
                    }
                }
                return _allStatistics;
            }
        }
        public static Statistic GetStatistic(FTK_statistic.ID pId)
        {
            var statistic = m_AllStatistics.ContainsKey(pId) ? m_AllStatistics[pId] : null;
            if (statistic != null && !statistic.Active) {
                Debug.LogWarning("[FTKStatsAndAchievements.GetStatistic] Statistic was returned, but it is not marked as active. This may mean it is not configured in the " + m_PlatformId.ToString() + " database");
            }
            return statistic;
        }
        /// <summary>
        /// Like the add variant below, this ignores unknown or inactive IDs.
        /// </summary>
        public static void TryStatisticSetValue(FTK_statistic.ID pId, int pValue, bool pStoreStats = false)
        {
            var statistic = GetStatistic(pId);
            if (statistic != null) {
                statistic.SetValue(pValue, pStoreStats);
            }
        }
        public static void TryStatisticAddValue(FTK_statistic.ID pId, int pValue, bool pStoreStats = false)
        {
            var statistic = GetStatistic(pId);
            if (statistic != null) {
                statistic.AddValue(pValue, pStoreStats);
            }
        }

        /// <summary>
        /// Writing the Value field directly bypasses SetValue. No platform write happens, and no
        /// change subscribers are notified.
        /// </summary>
        public static void ResetPerRunStatistics() {
            foreach (var statisticKey in m_AllStatistics.Keys) {
                var statistic = m_AllStatistics[statisticKey];
                if (statistic.FTK_statistic.m_IsPerRun) {
                    statistic.Value = 0;
                }
            }
        }

        /// <summary>
        ///   <para>A method to store or upload stats and achievements to the current platform</para>
        /// </summary>
        public static void StoreAll()
		{
			// Only Steam batches its writes; the local platform rewrites its stats file.
			if (m_PlatformId == PlatformId.PC_STEAM) {
				// False means SteamManager or the Steam wrapper is not initialized, or Steam would
				// not queue the store.
				bool lMaybeSucceeded = SteamStatsAndAchievements.StoreStats();
				if (!lMaybeSucceeded)
					Debug.LogWarning ("[FTKStatsAndAchievements.StoreAll] Failed to store stats with Steam for reasons");
			} else if (m_PlatformId == PlatformId.PC_GOG) {
				// Nothing to store for GOG
			} else if (m_PlatformId == PlatformId.PC_LOCAL) {
				LocalStatsAndAchievements.StoreStats ();
			} else {
				throw new StatsAchievementsException (101, "The PlatformId: " + m_PlatformId.ToString () + " has not been configured");
			}
		}

        public static void Initialize()
		{
			// Reset the achievements
			if (m_PlatformId == PlatformId.PC_STEAM) {
				// Clearing the caches forces a rebuild from the databases and drops all in-memory
				// IsAchieved flags and values.
				_allAchievements = null;
				_allStatistics = null;
				
                // Prepare the After Init Steam Callback
                m_AfterSteamInitAction = AfterPlatformInit;
                SteamStatsAndAchievements.m_AfterInit = m_AfterSteamInitAction;
				
                // Initialize the Steam System
                SteamStatsAndAchievements.Initialize ();
				// Prepare the after stored Steam callback
				m_AfterSteamStoredAchievementAction = AfterPlatformAchievementStored;
				SteamStatsAndAchievements.m_AfterAchievementStored = m_AfterSteamStoredAchievementAction;

			} else if (m_PlatformId == PlatformId.PC_GOG) {
				// Nothing to initialize for GOG
			} else if (m_PlatformId == PlatformId.PC_LOCAL) {
				_allAchievements = null;
				_allStatistics = null;
				LocalStatsAndAchievements.Initialize ();
				// Loaded keys are limited to keys of m_AllStatistics, so this indexer finds every
				// one. The direct assignment also skips notifications.
				foreach (KeyValuePair<FTK_statistic.ID, int> saved in LocalStatsAndAchievements.Statistics)
					m_AllStatistics[saved.Key].Value = saved.Value;
			} else {
				throw new StatsAchievementsException (101, "The PlatformId: " + m_PlatformId.ToString () + " has not been configured");
			}
        }
        static Action m_AfterSteamInitAction;
        static Action<string, bool> m_AfterSteamStoredAchievementAction;
        static void AfterPlatformAchievementStored(string pAchievementId, bool pAchieved)
        {
			FTK_achievement.ID achievementID = FTK_achievement.GetEnum (pAchievementId);
			// Throws KeyNotFoundException if Steam reports an achievement that is not active in
			// the database.
			Achievement subjectAchievement = m_AllAchievements[achievementID];
			bool wasAchieved = subjectAchievement.IsAchieved;
            subjectAchievement.IsAchieved = pAchieved;

            // Only an unlock not yet counted (by SetAchieved) bumps the linked statistic by 1. A
            // progress report arrives with pAchieved false and changes nothing.
            if (subjectAchievement.IsAchieved && !wasAchieved && subjectAchievement.OnAchievementStatistic != null && subjectAchievement.OnAchievementStatistic != string.Empty && subjectAchievement.OnAchievementStatistic != "None") {
                TryStatisticAddValue(FTK_statistic.GetEnum(subjectAchievement.OnAchievementStatistic), 1);
            }
            
        }
        /// <summary>
        /// Runs after Steam stats are received. It gives the linked statistic of every unlocked
        /// achievement that is still 0 a value of 1, so its counter is never left at zero.
        /// </summary>
        static void AfterPlatformInit() {
            // Ensure statistics associated with achievements have value
            foreach (Achievement subjectAchievement in m_AllAchievements.Values) {
                if (subjectAchievement.IsAchieved && subjectAchievement.OnAchievementStatistic != null && subjectAchievement.OnAchievementStatistic != string.Empty && subjectAchievement.OnAchievementStatistic != "None") {
                    FTK_statistic.ID statID = FTK_statistic.GetEnum(subjectAchievement.OnAchievementStatistic);
                    Statistic statistic = GetStatistic(statID);
                    // A statistic received as 0 for an unlocked achievement becomes 1, and a value
                    // of 3 stays 3. AddValue goes through SetValue, so on Steam the new value is
                    // sent but not stored.
                    if (statistic != null && statistic.Value == 0) {
                        statistic.AddValue(1);
                    }
                }
            }
        }
    }

}
