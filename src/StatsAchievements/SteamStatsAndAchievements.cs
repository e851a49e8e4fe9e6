/*
 * Wraps Steamworks SteamUserStats for the stats system. Initialize needs SteamManager to be ready.
 * It records the app ID, replaces the callback registrations, marks the class initialized and
 * requests the current stats. When Steam answers, OnUserStatsReceived copies unlock flags, display
 * names, descriptions and statistic values into the FTKStatsAndAchievements dictionaries, then
 * invokes m_AfterInit. Each setter returns false until both SteamManager and this class are
 * initialized. Store outcomes arrive asynchronously in OnUserStatsStored and OnAchievementStored,
 * and the latter forwards to m_AfterAchievementStored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;
using GridEditor;

namespace StatsAchievements
{
    public class SteamStatsAndAchievements
    {
        public static bool m_IsInitialized { get { return _IsInitialized; } }
        private static bool _IsInitialized = false;
        /// <summary>
        /// The callbacks compare this against their game ID, so notices for another app are
        /// ignored.
        /// </summary>
        private static CGameID m_GameID;

        // Callbacks
        private static Callback<UserStatsReceived_t> m_UserStatsReceived_callback;
        private static Callback<UserStatsStored_t> m_UserStatsStored_callback;
        private static Callback<UserAchievementStored_t> m_AchievementStored_callback;

        // Callback Actions
        public static Action<string, bool> m_AfterAchievementStored;
        /// <summary>
        /// This runs at the end of every OnUserStatsReceived call.
        /// </summary>
        public static Action m_AfterInit;

        static void OnUserStatsReceived(UserStatsReceived_t pCallback)
        {
            // genuinely don't know how this would get entered after the manager is destroyed but ahh well
            if (SteamManager.Initialized)
            {
                if ((ulong) m_GameID == pCallback.m_nGameID)
                {
                    if (pCallback.m_eResult == EResult.k_EResultOK) {
                        // Set the Achievements
                        uint spAchievementCount = SteamUserStats.GetNumAchievements();
                        int fAchievementCount = FTKStatsAndAchievements.m_AllAchievements.Count;
                        int successCount = 0;
                        foreach (FTK_achievement.ID achievementId in FTKStatsAndAchievements.m_AllAchievements.Keys)
                        {
                            Achievement achievement = FTKStatsAndAchievements.m_AllAchievements[achievementId];
                            // The out parameter writes straight into the achievement's IsAchieved
                            // field.
                            bool success = SteamUserStats.GetAchievement(achievement.Id, out achievement.IsAchieved);
                            if (success)
                            {
                                achievement.Label = SteamUserStats.GetAchievementDisplayAttribute(achievement.Id, "name");
                                achievement.Description = SteamUserStats.GetAchievementDisplayAttribute(achievement.Id, "desc");
                            }
                            else
                            {
                                // successCount is incremented on each failed lookup.
                                successCount++;
                            }
                        }

                        // This runs only when a lookup failed and the counts differ. It then
                        // compares Steam's API names with the enum names in both directions.
                        if (successCount > 0 && spAchievementCount != fAchievementCount)
                        {
                            HashSet<string> steamAchievementIds = new HashSet<string>();
                            // there is an inconsistency in the number of achievements configured
                            for (int i = 0; i < spAchievementCount; i++)
                            {
                                steamAchievementIds.Add(SteamUserStats.GetAchievementName((uint)i));
                            }

                            List<string> missingFromSteam = new List<string>();
                            HashSet<string> framworkKeys = new HashSet<string>();
                            foreach (FTK_achievement.ID achievementSetId in FTKStatsAndAchievements.m_AllAchievements.Keys)
                            {
                                string achievementString = achievementSetId.ToString();
                                framworkKeys.Add(achievementString);
                                if (!steamAchievementIds.Contains(achievementString))
                                {
                                    missingFromSteam.Add(achievementString);
                                }
                            }

                            List<string> missingFromFramework = new List<string>();
                            foreach (string steamAchievementId in steamAchievementIds)
                            {
                                if (!framworkKeys.Contains(steamAchievementId))
                                {
                                    missingFromFramework.Add(steamAchievementId);
                                }
                            }
                    }

                        List<string> statisticNotFound = new List<string>();
                        foreach (FTK_statistic.ID statisticId in FTKStatsAndAchievements.m_AllStatistics.Keys)
                        {
                            Statistic statistic = FTKStatsAndAchievements.m_AllStatistics[statisticId];
                            // Statistics are looked up by enum name. The result goes straight into
                            // Statistic.Value, bypassing SetValue, so nothing is notified or
                            // written back.
                            bool success = SteamUserStats.GetStat(statisticId.ToString(), out statistic.Value);
                            if (!success)
                            {
                                statisticNotFound.Add(statisticId.ToString());
                            }
                        }
                    }
                    else
                    {
                        Debug.LogError("[SteamStatsAndAchievements.OnUserStatsReceived] RequestCurrentStats - FAILED with result: " + pCallback.m_eResult);
                    }
                }
            }
            else
            {
                Debug.Log("[SteamStatsAndAchievements.OnUserStatsReceived] Callback was entered, but SteamManager is not initialized. I'm not even sure how this could have happened...");
            }
            
            // Notify
            if (m_AfterInit != null) {
                m_AfterInit();
            }
        }
        static void OnUserStatsStored(UserStatsStored_t pCallback)
        {
            // genuinely don't know how this would get entered after the manager is destroyed but ahh well
            if (SteamManager.Initialized)
            {
                if ((ulong) m_GameID == pCallback.m_nGameID)
                {
                    if (pCallback.m_eResult == EResult.k_EResultOK)
                    {
                    }
                    else if (pCallback.m_eResult == EResult.k_EResultInvalidParam)
                    {
                        Debug.LogWarning("[SteamStatsAndAchievements.OnUserStatsStored] some stats or achievements failed to validate, and the system will resynchronize");

                        // An OK received callback is built and replayed, which re-reads all values
                        // from the Steam client and runs m_AfterInit again.
                        UserStatsReceived_t callback = new UserStatsReceived_t();
                        callback.m_eResult = EResult.k_EResultOK;
                        callback.m_nGameID = (ulong)m_GameID;
                        OnUserStatsReceived(callback);
                    }
                    else
                    {
                        Debug.LogWarning("[SteamStatsAndAchievements.OnUserStatsStored] failed with: " + pCallback.m_eResult);
                    }
                }
            }
            else
            {
                Debug.LogWarning("[SteamStatsAndAchievements.OnUserStatsStored] Callback was entered, but SteamManager is not initialized. I'm not even sure how this could have happened...");
            }
        }

        static void OnAchievementStored(UserAchievementStored_t pCallback)
        {
            // genuinely don't know how this would get entered after the manager is destroyed but ahh well
            if (SteamManager.Initialized)
            {
                if ((ulong) m_GameID == pCallback.m_nGameID)
                {
                    // A maximum progress of 0 marks an unlock notice. Otherwise it is a progress
                    // report such as 3/10, which is forwarded with false.
                    if (pCallback.m_nMaxProgress == 0)
                    {
                        Debug.Log("[SteamStatsAndAchievements.OnAchievementStored] " + pCallback.m_rgchAchievementName + " unlocked");
                        if (m_AfterAchievementStored != null) {
                            m_AfterAchievementStored(pCallback.m_rgchAchievementName, true);
                        }
                    }
                    else
                    {
                        Debug.Log("[SteamStatsAndAchievements.OnAchievementStored] " + pCallback.m_rgchAchievementName + " progress: " + pCallback.m_nCurProgress + "/" + pCallback.m_nMaxProgress);
                        m_AfterAchievementStored(pCallback.m_rgchAchievementName, false);
                    }
                }
            }
            else
            {
                Debug.LogWarning("[SteamStatsAndAchievements.OnAchievementStored] Callback was entered, but SteamManager is not initialized. I'm not even sure how this could have happened...");
            }
        }

        /// <summary>
        ///   <para>Method to store the current Steam User data</para>
        /// </summary>
        public static bool StoreStats() {
            bool success = false;
            if (!SteamManager.Initialized)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.StoreStats] SteamManager is not initialized");
                return success;
            }
            if (!_IsInitialized)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.StoreStats] System not initialized");
                return success;
            }

            // True only means the store was queued. The outcome arrives later in
            // OnUserStatsStored.
            success = SteamUserStats.StoreStats();
            
            return success;
        }

        /// <summary>
        /// Both guards in SetStat share this flag, so only the first warning of either kind is
        /// logged per session.
        /// </summary>
        static bool m_WarnedAlready = false;
        /// <summary>
        ///   <para>Method to set a statistic on the current Steam User</para>
        /// </summary>
        public static bool SetStat(string pStatistic, int pValue, bool pStoreStats = false) {
            bool success = false;
            if (!SteamManager.Initialized)
            {
				if (!m_WarnedAlready) {
					Debug.LogWarning ("[SteamStatsAndAchievements.SetStat] SteamManager is not initialized");
					m_WarnedAlready = true;
				}
                return success;
            }
            if (!_IsInitialized)
            {
				if (!m_WarnedAlready) {
					Debug.LogWarning ("[SteamStatsAndAchievements.SetStat] System not initialized");
					m_WarnedAlready = true;
				}
                return success;
            }

            // On failure the method asks Steam for fresh stats and returns false without storing.
            success = SteamUserStats.SetStat(pStatistic, pValue);
            if (!success)
            {
                // Call back to Steam for the current Stats
                RequestCurrentStats();
                return success;
            }

            // we still were a success
            bool storeSuccess = false;
            // The return value reflects SetStat only, so a failed store is not reported here.
            if (pStoreStats) {
                storeSuccess = StoreStats();
            }
            return success;
        }

        public static bool SetAchievement(string pAchievement, bool pStoreStats = true) {
            bool success = false;
            if (!SteamManager.Initialized)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.SetAchievement] SteamManager is not initialized");
                return success;
            }
            if (!_IsInitialized)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.SetAchievement] System not initialized");
                return success;
            }

            // On failure it logs a warning, requests fresh stats and skips storing.
            success = SteamUserStats.SetAchievement(pAchievement);
            if (!success)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.SetAchievement] The Achievement: " + pAchievement + " failed to set. Is it configured?");
                // Call back to Steam for the current Stats
                RequestCurrentStats();
                return success;
            }

            if (pStoreStats) {
                bool storeSuccess = StoreStats();
            }
            return success;
        }

        public static bool ClearAchievement(string pAchievement, bool pStoreStats = true)
        {
            bool success = false;
            if (!SteamManager.Initialized)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.ClearAchievement] SteamManager is not initialized");
                return success;
            }
            if (!_IsInitialized)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.ClearAchievement] System not initialized");
                return success;
            }

            // Unlike SetAchievement, a failed clear triggers no resync, and the store is still
            // attempted.
            success = SteamUserStats.ClearAchievement(pAchievement);
            if (pStoreStats) {
                bool storeSuccess = StoreStats();
            }
            return success;
        }

        public static bool RequestCurrentStats()
        {
            bool success = false;
            if (!SteamManager.Initialized)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.RequestCurrentStats] SteamManager is not initialized");
                return success;
            }
            if (!_IsInitialized)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.RequestCurrentStats] System not initialized");
                return success;
            }

            // Request user stats.
            success = SteamUserStats.RequestCurrentStats();
            if (!success)
            {
                Debug.LogWarning("[SteamStatsAndAchievements.RequestCurrentStats] Request stats failed");
            }
            return success;
        }
        public static void Initialize()
        {
            if (!SteamManager.Initialized) {
                Debug.LogWarning("[SteamStatsAndAchievements.Initialize] SteamManager is not initialized");
                return;
            }

            
            m_GameID = new CGameID(SteamUtils.GetAppID());
            
            // Disposing the earlier registrations prevents a repeated Initialize from receiving
            // each callback twice.
            if (m_UserStatsReceived_callback != null) {
                m_UserStatsReceived_callback.Dispose();
                m_UserStatsReceived_callback = null;
            }

            if (m_AchievementStored_callback != null) {
                m_AchievementStored_callback.Dispose();
                m_AchievementStored_callback = null;
            }

            if (m_UserStatsStored_callback != null) {
                m_UserStatsStored_callback.Dispose();
                m_UserStatsStored_callback = null;
            }
          
            m_UserStatsReceived_callback = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
            m_AchievementStored_callback = Callback<UserAchievementStored_t>.Create(OnAchievementStored);
            m_UserStatsStored_callback = Callback<UserStatsStored_t>.Create(OnUserStatsStored);

            // This flag must be set before RequestCurrentStats, whose guard would otherwise refuse
            // the request.
            _IsInitialized = true;
            RequestCurrentStats();            
        }
    }
}
