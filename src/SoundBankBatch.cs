/*
 * Loads the sound banks listed per work unit in the inspector, asking the engine only once per
 * bank name; Instance finds the scene's component lazily.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SoundBankBatch : MonoBehaviour {

    private static SoundBankBatch gInstance;

    [Serializable]
    public class WorkUnit
    {
        public string m_WUPathname;
        public bool m_WULoad;
        public bool m_Foldout;
        public List<string> m_Banks;
        public List<bool> m_Loads;
    }
    public List<WorkUnit> m_BankWorkUnits;

    /// <summary>
    /// Names of the banks already requested from the engine; every value is true.
    /// </summary>
    private Dictionary<string, bool> m_LoadedSoundBanks = new Dictionary<string, bool>();

    public static SoundBankBatch Instance
    {
        get
        {
            if (gInstance == null)
            {
                gInstance = FindObjectOfType<SoundBankBatch>();
            }
            return gInstance;
        }
    }


    /// <summary>
    /// Walks work units and their banks from last to first and skips units with m_WULoad off. A
    /// name that was already loaded is logged instead of loaded, so repeated calls never load a
    /// bank twice.
    /// </summary>
    public void LoadBanks()
    {
        for( int wuI = m_BankWorkUnits.Count-1; wuI >= 0; wuI--)
        {
            WorkUnit wu = m_BankWorkUnits[wuI];
            if( wu.m_WULoad)
            {
                for(int bI = wu.m_Banks.Count-1; bI >= 0; bI--)
                {
                    if( !m_LoadedSoundBanks.ContainsKey( wu.m_Banks[bI]))
                    {
                        AkBankManager.LoadBank(wu.m_Banks[bI], false, false);
                        m_LoadedSoundBanks[wu.m_Banks[bI]] = true;
                    }else
                    {
                        Debug.Log(wu.m_Banks[bI] + " not loaded");
                    }
                }
            }else
            {
                Debug.Log( wu.m_WUPathname + " not loaded");
            }

        }
    }

    void OnDestroy()
    {
    }
}
