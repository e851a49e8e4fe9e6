/*
 * Holds the in-memory value of one database statistic and forwards each write to the active
 * platform. AddValue computes the new total and goes through SetValue. Achievements register
 * callbacks with AddOnValueChangeAction. SetValue calls them with the old and new values, but only
 * on the local platform and only when the value actually changes.
 */
using System;
using System.Collections.Generic;
using GridEditor;
using Steamworks;
using UnityEngine;

namespace StatsAchievements
{
    public class Statistic
    {
        /// <summary>
        /// The Steam stats callback and ResetPerRunStatistics assign this field directly, which
        /// skips subscriber notification.
        /// </summary>
        public int Value = 0;
        private List<Action<int, int>> OnValueChangeActions;

        /// <summary>
        ///   <para>A class that represents a statistic from the DB in the program instance. This class will notify object
        ///   that are subscribed to itself</para>
        /// </summary>
        public Statistic(FTK_statistic pStatistic)
        {
            FTK_statistic = pStatistic;
        }
        public FTK_statistic FTK_statistic { get; private set; }
        public bool Active
        {
            get
            {
                return FTK_statistic != null && FTK_statistic.m_Active;
            }
        }
        public string Id 
        {
            get
            {
                return FTK_statistic == null ? "None" : FTK_statistic.m_ID;
            }
        }
        public string m_Label { get {return FTK_statistic.m_Label;}}
        public bool IsPerRun
        {
            get
            {
                return FTK_statistic.m_IsPerRun;
            }
        }

        public void AddOnValueChangeAction(Action<int, int> pAction) 
        {
            if (OnValueChangeActions == null) {
                OnValueChangeActions = new List<Action<int, int>>();
            }
            OnValueChangeActions.Add(pAction);
        }

        public bool SetValue(int pValue, bool pStoreStats = false)
        {
            bool sOperationalResult = false;
            
            // With an Id of "None", Value is left unchanged and false is returned.
            if (Id != "None") {
				// Proceed knowing that we have an id to associate
				// with the statistic
				int lastValue = Value;
				// Value changes before the platform write, so a failed Steam write still leaves
				// the new in-memory value.
				Value = pValue;

				if (FTKStatsAndAchievements.m_PlatformId == FTKStatsAndAchievements.PlatformId.PC_STEAM) {
					// Steam specific code here
					sOperationalResult = SteamStatsAndAchievements.SetStat(FTK_statistic.m_ID, Value, pStoreStats);
				}
                else if (FTKStatsAndAchievements.m_PlatformId == FTKStatsAndAchievements.PlatformId.PC_GOG)
                {
                    // Nothing to set for GOG
                }
				else if (FTKStatsAndAchievements.m_PlatformId == FTKStatsAndAchievements.PlatformId.PC_LOCAL) {
					LocalStatsAndAchievements.SetStat (FTK_statistic.m_ID, Value, pStoreStats);

					// Check to see if we should notify
					if (OnValueChangeActions != null && lastValue != Value) {
						foreach (Action<int, int> action in OnValueChangeActions) {
							action(lastValue, Value);
						}
					}
				} else {
					throw new StatsAchievementsException (101, "The PlatformId: " + FTKStatsAndAchievements.m_PlatformId.ToString () + " has not been configured");
				}
            }
            return sOperationalResult;
        }

        public bool AddValue(int pValue, bool pStoreStats = false)
        {
            // If Value is 3 and pValue is 1, SetValue receives 4. A negative pValue lowers the
            // value.
            int tSetPassValue = Value + pValue;
            return SetValue(tSetPassValue, pStoreStats);
        }
    }
}
