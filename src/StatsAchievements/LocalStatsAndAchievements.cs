/*
 * Holds local-platform statistic values in a static dictionary and saves them as a JSON object
 * that maps enum names to integers. Initialize first creates the file with zeros for every active
 * statistic if it is absent, then loads it. SetStat updates an existing entry and can rewrite the
 * file, and StoreStats rewrites it unconditionally. Achievement state is not saved: SetAchieved
 * returns at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GridEditor;
using Newtonsoft.Json;
using UnityEngine;

namespace StatsAchievements
{
    public class LocalStatsAndAchievements
    {
        /// <summary>
        /// The file is stored at persistentDataPath/save/stats.json.
        /// </summary>
        private static string FilePath = String.Concat(Application.persistentDataPath, FileSystemHelper.DirectorySeparator, "save", FileSystemHelper.DirectorySeparator, "stats.json");
        private static Dictionary<FTK_statistic.ID, int> _statistics = null;
        /// <summary>
        /// The getter creates an empty dictionary on first use or after LoadFromFile clears the
        /// field.
        /// </summary>
        public static Dictionary<FTK_statistic.ID, int> Statistics
        {
            get
            {
                if (_statistics == null) {
                    _statistics = new Dictionary<FTK_statistic.ID, int>();
                }
                return _statistics;
            }
            private set
            {
            }
        }

        private static Dictionary<FTK_achievement.ID, int> _achievements = null;
        private static void RetrieveFileContents()
        {
            bool fileExists = System.IO.File.Exists(FilePath);
            if (!fileExists) {
                try {

                    System.IO.File.Create(FilePath);

                    Dictionary<FTK_statistic.ID, int> seedStatsDict = new Dictionary<FTK_statistic.ID, int>();
                    var statisticIds = ((FTK_statistic.ID[])Enum.GetValues(typeof(FTK_statistic.ID))).Cast<FTK_statistic.ID>().ToArray();
                    for (int i = 0; i < statisticIds.Length - 1; i++)
                    {
                        var dbStatistic = FTK_statisticDB.Get(statisticIds[i]);
                        if (dbStatistic.m_Active)
                        {
                            seedStatsDict[statisticIds[i]] = 0;
                        }
                    }
                    
                }
                catch (Exception e) {
                    Debug.Log("[LocalStatsAndAchievements.RetrieveFileContents] File could not be created: " + e.Message);
                }
            }
        }

        public static void SetAchieved(string pAchievementId, bool pAchieved, bool pStoreStats = true) {
            return;
        }

        private static void CheckCreateFile()
        {
            bool fileExists = File.Exists(FilePath);
            if (!fileExists) {
                // The file is seeded with every key of m_AllStatistics at 0. Reading that property
                // builds the dictionary if needed.
                Dictionary<FTK_statistic.ID, int> defaultStats = new Dictionary<FTK_statistic.ID, int>();
                foreach (FTK_statistic.ID statId in FTKStatsAndAchievements.m_AllStatistics.Keys) {
                    defaultStats[statId] = 0;
                }
                // The save folder is created first, because File.WriteAllText does not create
                // missing directories.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, JsonConvert.SerializeObject(defaultStats));
            }
        }

        private static void LoadFromFile()
        {
            bool fileExists = File.Exists(FilePath);
            if (fileExists) {
                Dictionary<string, int> fileDictionary = new Dictionary<string, int>();
                using (StreamReader sr = new StreamReader(FilePath)) {
                    string contents = sr.ReadToEnd();
                    fileDictionary = JsonConvert.DeserializeObject<Dictionary<string, int>>(contents);
                }


                // Clearing the field makes the getter start a new empty dictionary. Only active
                // statistics found in the file are then added, and statistics missing from the
                // file get no entry.
                _statistics = null;
                foreach (FTK_statistic.ID statId in FTKStatsAndAchievements.m_AllStatistics.Keys) {
                    // File keys are enum names, so a renamed enum member loses its saved value.
                    string statKey = statId.ToString();
                    if (fileDictionary.ContainsKey(statKey)) {
                        Statistics[statId] = fileDictionary[statKey];
                    }
                }
            }
        }

        private static void SaveToFile()
        {
            Dictionary<string, int> statFileRepresentation = new Dictionary<string, int>();
            foreach (FTK_statistic.ID statId in Statistics.Keys) {
                // Keys are written with ToString, which matches the lookup in LoadFromFile.
                statFileRepresentation[statId.ToString()] = Statistics[statId];
            }

            File.WriteAllText(FilePath, JsonConvert.SerializeObject(statFileRepresentation));
        }

        public static void SetStat(string pStatId, int pValue, bool pStoreStats = true)
        {
            FTK_statistic.ID statId = FTK_statistic.ID.None;
            try
            {
                // Enum.Parse throws on an unknown name. The catch logs it, and statId stays None,
                // so nothing is updated.
                statId = (FTK_statistic.ID)Enum.Parse(typeof(FTK_statistic.ID), pStatId);
            }
            catch (Exception e) {
                Debug.LogError("[LocalStatsAndAchievements.SetStat] Could not convert " + pStatId + " to enum: " + e.Message);
            }

            if (statId != FTK_statistic.ID.None) {
                // Only IDs already loaded from the file are updated, and new keys are never added
                // here.
                if (Statistics.ContainsKey(statId)) {
                    Statistics[statId] = pValue;

                    // Each stored call rewrites the whole file.
                    if (pStoreStats)
                    {
						StoreStats ();
					}
				}
			}
		}
        public static void StoreStats()
        {
            SaveToFile();
        }
        public static void Initialize() {
            // Creating the file before loading means a first run loads a full set of zeros.
            CheckCreateFile();
            LoadFromFile();
        }
    }
}
