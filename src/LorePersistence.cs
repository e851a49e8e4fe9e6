/*
 * Stores lore progress (total lore points, unlocked lore items, story-progress unlocks and two
 * named counters) as statistics through FTKStatsAndAchievements, where a value above zero means
 * unlocked. An older compressed JSON lore file can be read into m_LoreDataOld and copied into
 * those statistics by MigrateOldLore, which keeps the higher of old and current values and renames
 * the file afterwards. SaveLoreData writes m_LoreDataOld back in the same compressed form after a
 * round-trip check. Update runs that save a set number of frames after m_IsNeedSave is raised.
 * Lore points gathered in m_PendingLorePoints reach the total statistic only when
 * CommitPendingLores runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FullInspector;

public class LorePersistence : MonoBehaviour
{
    /// <summary>
    /// Awake writes this to the lore_version preference whenever the stored value differs.
    /// </summary>
    private static int LORE_VERSION = 1;
    private static string LORE_FILENAME = "lore.bin";
    /// <summary>
    /// Keys into LoreData.m_Counters of the older file, read only during migration.
    /// </summary>
    public static string STONE_HERO_TRIBUTES = "stone_hero_tributes";
    public static string HOBO_CHARITY = "hobo_charity";

    /// <summary>
    /// Shape of the older lore file, serialized with FullSerializer to JSON and then compressed by
    /// GameSerialize.
    /// </summary>
    [Serializable]
    public class LoreData
    {
        public int m_LorePoints;
        public List<string> m_UnlockedItems = new List<string>();
        public List<string> m_UnlockedProgress = new List<string>();
        public Dictionary<string, int> m_Counters = new Dictionary<string, int>();
    }

    /// <summary>
    /// Finds the scene's LorePersistence on first use and caches it; while none exists the result
    /// is null and the search repeats on the next access.
    /// </summary>
    public static LorePersistence Instance { get { 
        if( gLorePersistencet == null ) 
        { 
            gLorePersistencet = GameObject.FindObjectOfType<LorePersistence>(); 
        } 
            return gLorePersistencet; 
        } }

    static LorePersistence gLorePersistencet;
    /// <summary>
    /// Frames counted while a save is pending; Update compares it with m_CheckSaveEveryNFrame.
    /// </summary>
    [NonSerialized]public int m_CheckSaveCounter;
    public int m_CheckSaveEveryNFrame = 5;
    [NonSerialized]public bool m_IsNeedSave;
    /// <summary>
    /// Points not yet added to STAT_LU_TOTAL_LORE; CommitPendingLores adds them and clears this.
    /// </summary>
    [NonSerialized]public int m_PendingLorePoints;
    /// <summary>
    /// Starts empty; LoadLoreData replaces it with the file contents or with a fresh LoreData.
    /// </summary>
    [NonSerialized]public LoreData m_LoreDataOld = new LoreData();

    /// <summary>
    /// Runs only while lore.bin exists and lore_old.bin does not, so the rename at the end stops
    /// later calls from migrating again.
    /// </summary>
    public void MigrateOldLore()
    {
        string oldFile = uiStartGame.GetSavePathSlash() + LORE_FILENAME;
        string newFile = uiStartGame.GetSavePathSlash() + "lore_old.bin";
        if (System.IO.File.Exists(oldFile) && !System.IO.File.Exists(newFile))
        {
            LoadLoreData();

            // Keeps the larger value, e.g. old 120 and current 80 give 120, so migration never
            // lowers total lore.
            SetLore( Mathf.Max( m_LoreDataOld.m_LorePoints , GetLore() ) );


            foreach (string item in m_LoreDataOld.m_UnlockedItems)
            {
                // An item "key" becomes "STAT_LU_KEY", which must match an enum name exactly.
                string stats_idString = "STAT_LU_" + item.ToUpper();
                // Enum.Parse throws on an item with no matching STAT_LU_ entry; such an item is
                // skipped so the remaining migration steps still run.
                GridEditor.FTK_statistic.ID statsID;
                try
                {
                    statsID = (GridEditor.FTK_statistic.ID)Enum.Parse(typeof(GridEditor.FTK_statistic.ID), stats_idString);
                }
                catch (ArgumentException)
                {
                    Debug.LogFormat("LorePersistence::MigrateOldLore - Cannot convert {0} to FTK_statistic.ID", stats_idString);
                    continue;
                }
                StatsAchievements.FTKStatsAndAchievements.TryStatisticSetValue(statsID, 1, true);
            }
            foreach (string progress in m_LoreDataOld.m_UnlockedProgress)
            {
                // Unknown progress ids map to None inside UnlockProgress and are left out.
                UnlockProgress(progress);
            }

            if (m_LoreDataOld.m_Counters.ContainsKey(HOBO_CHARITY))
            {
                SaveCounter(GridEditor.FTK_statistic.ID.STAT_LU_HOBO_CHARITY, Mathf.Max( m_LoreDataOld.m_Counters[HOBO_CHARITY] , GetCounterValue(GridEditor.FTK_statistic.ID.STAT_LU_HOBO_CHARITY) ) );
            }

            if (m_LoreDataOld.m_Counters.ContainsKey(STONE_HERO_TRIBUTES))
            {
                SaveCounter(GridEditor.FTK_statistic.ID.STAT_LU_STONE_HERO_TRIBUTES, Mathf.Max( m_LoreDataOld.m_Counters[STONE_HERO_TRIBUTES] , GetCounterValue(GridEditor.FTK_statistic.ID.STAT_LU_STONE_HERO_TRIBUTES) ) );
            }

            string renamedFile = newFile;
            // The count of old unlocked items competes with the current statistic, e.g. 7 old
            // items against 5 gives 7.
            SaveCounter(GridEditor.FTK_statistic.ID.STAT_LORE_ENTRIES_UNLOCKED, Mathf.Max( m_LoreDataOld.m_UnlockedItems.Count , GetCounterValue(GridEditor.FTK_statistic.ID.STAT_LORE_ENTRIES_UNLOCKED) ) );

            try
            {
                // If the rename fails, the guard still passes next time and migration repeats; the
                // Max calls keep that repeat from lowering the total lore or the counters.
                System.IO.File.Move(oldFile, renamedFile);
            }
            catch (System.Exception)
            {
                Debug.Log("Cannot rename old lore file.");
            }
        }
    }

    /// <summary>
    /// Leaves m_LoreDataOld unchanged when the file is absent; otherwise decompresses and
    /// deserializes it.
    /// </summary>
    public void LoadLoreData()
    {
        string fileName = uiStartGame.GetSavePathSlash() + LORE_FILENAME;

        if (System.IO.File.Exists(fileName))
        {
            byte[] bufZip = System.IO.File.ReadAllBytes(fileName);
            // Decompress reports the size through this ref, and it goes into the error report.
            int sizeunzip = 0;
            string jsonData = GameSerialize.Decompress(bufZip, ref sizeunzip);
            m_LoreDataOld = FullInspector.SerializationHelpers.DeserializeFromContent<LoreData, FullInspector.FullSerializerSerializer>(jsonData);
            // A null result means unreadable data; "B_" marks an empty file and "S_" an empty
            // decompressed text, and either way the data falls back to an empty LoreData so
            // callers never get null.
            if (m_LoreDataOld == null)
            {
                if (bufZip == null || bufZip.Length == 0)
                {
                    FTKGameStats.Inst.SendCustomStats("zipError", new Dictionary<string, object> { { "Func", "LoadLore" + "B_" + sizeunzip } });
                }
                else if (string.IsNullOrEmpty(jsonData))
                {
                    FTKGameStats.Inst.SendCustomStats("zipError", new Dictionary<string, object> { { "Func", "LoadLore" + "S_" + sizeunzip } });
                }

                m_LoreDataOld = new LoreData();
            }
        }
    }

    /// <summary>
    /// Compresses, then decompresses the buffer to check it reproduces the JSON exactly, and only
    /// then overwrites lore.bin; on any mismatch the old file stays untouched and a zipError report
    /// is sent.
    /// </summary>
    public void SaveLoreData()
    {
        string jsonData = FullInspector.SerializationHelpers.SerializeToContent<LoreData, FullInspector.FullSerializerSerializer>( m_LoreDataOld );
        byte[] bufZip = GameSerialize.Compress(jsonData);
        if (bufZip != null)
        {
            int sizeunzip = 0;
            string testBuf = GameSerialize.Decompress(bufZip, ref sizeunzip);
            if (testBuf == jsonData && sizeunzip > 0)//success in zip without exception
            {
                string fileName = uiStartGame.GetSavePathSlash() + LORE_FILENAME;
                System.IO.File.WriteAllBytes(fileName, bufZip);
            }
            else
            {
                FTKGameStats.Inst.SendCustomStats("zipError", new Dictionary<string, object> { { "Func", "error" + "_" + sizeunzip } });
            }
        }
        else
        {
            Debug.Log("Save game compress failed");
            FTKGameStats.Inst.SendCustomStats("zipError", new Dictionary<string, object> { { "Func", "SaveLore" } });
        }
    }

    // Use this for initialization
    public void Awake()
    {
        // Only the version preference is updated here; the loaded data is not touched.
        int version = PlayerPrefsElite.GetInt( "lore_version" );
        if (version != LORE_VERSION)
        {
            PlayerPrefsElite.SetInt("lore_version", LORE_VERSION);
        }

        m_IsNeedSave = false;
        m_CheckSaveCounter = 0;
    }

    /// <summary>
    /// Total lore lives in the STAT_LU_TOTAL_LORE statistic, not in m_LoreDataOld.
    /// </summary>
    public void SetLore(int _value)
    {
        StatsAchievements.FTKStatsAndAchievements.TryStatisticSetValue(GridEditor.FTK_statistic.ID.STAT_LU_TOTAL_LORE, _value, true);
    }

    public int GetLore()
    {
        StatsAchievements.Statistic stat = StatsAchievements.FTKStatsAndAchievements.GetStatistic(GridEditor.FTK_statistic.ID.STAT_LU_TOTAL_LORE);
        return stat.Value;
    }

    public int GetCounterValue(GridEditor.FTK_statistic.ID _counter)
    {
        StatsAchievements.Statistic stat = StatsAchievements.FTKStatsAndAchievements.GetStatistic(_counter);
        return stat.Value;
    }

    public void SaveCounter(GridEditor.FTK_statistic.ID _counter, int _value)
    {
        StatsAchievements.FTKStatsAndAchievements.TryStatisticSetValue(_counter, _value, true);
    }

    /// <summary>
    /// Zeroes each database statistic whose id starts with STAT_LU_, a prefix that also covers ids
    /// such as STAT_LU_TOTAL_LORE and the STAT_LU_PROGRESS_ ones.
    /// </summary>
    public void ResetLoreItem()
    {
        foreach (GridEditor.FTK_statistic stat in GridEditor.FTK_statisticDB.GetDB().m_Array)
        {
            if (stat.m_ID.StartsWith("STAT_LU_"))
            {
                SaveCounter(GridEditor.FTK_statistic.GetEnum(stat.m_ID), 0);
            }
        }
    }

    public void Unlock(GridEditor.FTK_loreItem _li)
    {
        GridEditor.FTK_statistic.ID statID = _li.GetStatisticID();
        SaveCounter(statID, 1);
    }

    /// <summary>
    /// A purchased DLC unlocks its item whatever the statistic holds; an item with no statistic
    /// counts as unlocked, a missing statistic logs an error and counts as locked, and otherwise
    /// the value must be above zero.
    /// </summary>
    public bool IsUnlock(GridEditor.FTK_loreItem _li)
    {
        if (_li.m_DLC != GridEditor.FTK_dlc.ID.None)
        {
            GridEditor.FTK_dlc dTest = GridEditor.FTK_dlcDB.Get(_li.m_DLC);
            if (dTest.IsPurchased())
            {
                return true;
            }
        }

        GridEditor.FTK_statistic.ID statID = _li.GetStatisticID();
        if (statID != GridEditor.FTK_statistic.ID.None)
        {
            StatsAchievements.Statistic stat = StatsAchievements.FTKStatsAndAchievements.GetStatistic(statID);
            if (stat == null)
            {
                Debug.LogError("Stat not found for lore item " + _li.m_ID);
                return false;
            }
            return stat.Value > 0;
        }
        return true;
    }

    /// <summary>
    /// Builds "STAT_LU_PROGRESS_" plus the upper-cased id; when Enum.Parse finds no match it throws
    /// ArgumentException, which is logged and turned into None.
    /// </summary>
    public GridEditor.FTK_statistic.ID GetStatsIDFromProgress(string _progressID)
    {
        string stats_idString = "STAT_LU_PROGRESS_" + _progressID.ToUpper();
        GridEditor.FTK_statistic.ID statsID = GridEditor.FTK_statistic.ID.None;

        try
        {
            statsID = (GridEditor.FTK_statistic.ID)Enum.Parse(typeof(GridEditor.FTK_statistic.ID), stats_idString);
        }
        catch (ArgumentException)
        {
            Debug.LogFormat("LorePersistence::IsUnlockProgress - Cannot convert {0} to FTK_statistic.ID", stats_idString);
        }

        return statsID;
    }

    public void UnlockProgress(string _progressID)
    {
        GridEditor.FTK_statistic.ID statsID = GetStatsIDFromProgress(_progressID);
        if (statsID != GridEditor.FTK_statistic.ID.None)
        {
            SaveCounter( statsID , 1);
        }
    }

    /// <summary>
    /// Sets or clears the progress statistic of every stage in the KILLVEXOR game definition.
    /// </summary>
    public void SetAllProgress(bool _value)
    {
        if (_value)
        {
            GameDefinition gameDef = GameDefManager.Instance.m_GameDefinitions[GameDefinition.KILLVEXOR];
            foreach (GameStage stage in gameDef.m_Stages.Values)
            {
                Instance.UnlockProgress(stage.m_ProgressID);
            }
        }
        else
        {
            GameDefinition gameDef = GameDefManager.Instance.m_GameDefinitions[GameDefinition.KILLVEXOR];
            foreach (GameStage stage in gameDef.m_Stages.Values)
            {
                SaveCounter(GetStatsIDFromProgress(stage.m_ProgressID), 0);
            }
        }

        // Each statistic naming a reveal statistic sets that one to its m_StatValue when
        // unlocking, or to 0 when clearing.
        foreach (GridEditor.FTK_statistic stat in GridEditor.FTK_statisticDB.GetDB().m_Array)
        {
            if (!string.IsNullOrEmpty(stat.m_RevealStat))
            {
                GridEditor.FTK_statistic.ID statID = GridEditor.FTK_statistic.GetEnum(stat.m_RevealStat);
                SaveCounter(statID, _value ? stat.m_StatValue : 0);
            }
        }
    }

    /// <summary>
    /// Ids with no matching statistic report false.
    /// </summary>
    public bool IsUnlockProgress(string _progressID)
    {
        GridEditor.FTK_statistic.ID statsID = GetStatsIDFromProgress(_progressID);
        if (statsID != GridEditor.FTK_statistic.ID.None)
        {
            StatsAchievements.Statistic stat = StatsAchievements.FTKStatsAndAchievements.GetStatistic(statsID);
            return stat.Value > 0;
        }
        return false;
    }

    // Update is called once per frame
    public void Update()
    {
        // The counter runs only while a save is pending; with m_CheckSaveEveryNFrame at 5 the save
        // happens on the fifth such frame, after which the flag and counter reset.
        if (m_IsNeedSave)
        {
            m_CheckSaveCounter++;
            if (m_CheckSaveCounter == m_CheckSaveEveryNFrame)
            {
                SaveLoreData();
                m_IsNeedSave = false;
                m_CheckSaveCounter = 0;
            }
        }
    }

    public void CommitPendingLores()
    {
        // Adds the pending points to the total, e.g. 30 plus 12 gives 42, then clears them so a
        // second call adds nothing.
        if (m_PendingLorePoints != 0)
        {
            SetLore(GetLore() + m_PendingLorePoints);
            m_PendingLorePoints = 0;
        }
    }
}
