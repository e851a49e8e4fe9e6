/*
 * Holds a public dictionary that maps each progression tier ID to a list of enemy set IDs.
 */
using System.Collections.Generic;
using UnityEngine;

public class FTKDict_GenericBoss : FTKDictionary
{
    public Dictionary<GridEditor.FTK_progressionTier.ID, List<GridEditor.FTK_enemySet.ID>> m_Dict = new Dictionary<GridEditor.FTK_progressionTier.ID, List<GridEditor.FTK_enemySet.ID>>();
}
