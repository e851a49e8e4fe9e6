/*
 * Serializable inspector settings for one realm: its size and base enemy count, how many of each
 * point of interest to place, enemy-spawn and mimic odds, a town price multiplier, gambling dens
 * and extra staple items. The class has no behaviour of its own; it only carries these values.
 */
using UnityEngine;
using GridEditor;

using System;
using System.Collections.Generic;
using FullInspector;

/// <summary>
/// Serializable lets Unity store the values edited in the inspector.
/// </summary>
[Serializable]
public class RealmProperties
{
    //-------------------------------------------------------------------------
    //  General
    //-------------------------------------------------------------------------
    [InspectorDivider]
    [InspectorHeader("General")]
    public int m_RealmSize = 6;
    public int m_BaseEnemyAmount = 10;

    //-------------------------------------------------------------------------
    //  POIs
    //-------------------------------------------------------------------------
    [InspectorHeader("POIs")]
    public FTK_dungeonEncounter.ID              m_MainDungeon = FTK_dungeonEncounter.ID.None;
    /// <summary>
    /// Starts empty, so a realm has no mini dungeons unless entries are added.
    /// </summary>
    public List<FTK_dungeonEncounter.ID>        m_MiniDungeons = new List<FTK_dungeonEncounter.ID>();
    /// <summary>
    /// These are plain counts per point-of-interest kind, and each defaults to one.
    /// </summary>
    public int                                  m_Haunts = 1;
    public int                                  m_Sanctums = 1;
    public int                                  m_StoneHeroes = 1;
    public int                                  m_CultDevices = 1;
    public int                                  m_FairyFountains = 1;
    public int                                  m_DarkCarnivals = 1;
    public int                                  m_NightMarkets = 1;
    /// <summary>
    /// These flags allow or forbid a feature rather than count it, and all of them default to
    /// allowed.
    /// </summary>
    public bool                                 m_HasPorts = true;
    public bool                                 m_HasAlluringPools = true;
    public bool                                 m_CanHaveStoneTable = true;

    //-------------------------------------------------------------------------
    //  Enemies
    //-------------------------------------------------------------------------
    [InspectorDivider]
    [InspectorHeader("Enemy Spawning")]
    [InspectorTooltip("The odds of an enemy spawning +1 level")]
    public float m_NextLvlEnemyChance = 15.0f / 100.0f;
    /// <summary>
    /// Chances are fractions from 0 to 1, written as a percentage over 100, so this default is 0.20
    /// and the next-level chance above is 0.15.
    /// </summary>
    [InspectorTooltip("The odds of an enemy spawning as a camp")]
    public float m_EnemyCampChance = 20.0f / 100.0f;
    /// <summary>
    /// This is separate from DungeonTypePropteries.m_MimicChance, which defaults to 0.35; here the
    /// default is 0.25.
    /// </summary>
    [InspectorTooltip("The odds of an overworld treasure chest being a mimic")]
    public float m_MimicChance = 25.0f / 100.0f;


    //-------------------------------------------------------------------------
    //  Realm
    //-------------------------------------------------------------------------
    [InspectorDivider]
    [InspectorHeader("Economy")]
    [InspectorTooltip("All goods and services within town in realm get multiplied by this value")]
    public float m_TownCostMultiplier = 1.0f;

    //-------------------------------------------------------------------------
    //  Game Objects
    //-------------------------------------------------------------------------
    public int                                  m_GamblingDens = 0;

    //-------------------------------------------------------------------------
    //  Staple Items
    //-------------------------------------------------------------------------
    public List<FTK_itembase.ID>                m_ExtraStapleItems;
}
