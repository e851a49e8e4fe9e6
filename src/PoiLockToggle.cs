/*
 * Locks or unlocks points of interest of one type, optionally limited to a stage's realms.
 * DoLockToggle walks every POI of m_Type and hands each to CompareID. CompareID uses reflection to
 * find the public member tagged with a PoiTypeHelper for that type and compares its value's text
 * with the POI's ID string. DungeonShuffleBag is a plain pair of counts keyed by shuffle type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FullInspector;
using GridEditor;
using System.Reflection;

public class DungeonShuffleBag
{
    public Dictionary<DungeonTypePropteries.ShuffleType, int> m_MustHave = new Dictionary<DungeonTypePropteries.ShuffleType, int>();
    public Dictionary<DungeonTypePropteries.ShuffleType, int> m_CanHave = new Dictionary<DungeonTypePropteries.ShuffleType, int>();
}

public class PoiLockToggle
{ 
    public bool                         m_Lock;
    public GameDefinition.GameArea      m_GameArea;

    [PoiTypeHelper(MiniHexInfo.MiniHexType.Dungeon)]
    [InspectorShowIf("m_IsDungeonType")]
    public MiniHexDungeon.DungeonType   m_DungeonType;

    public     MiniHexInfo.MiniHexType      m_Type = MiniHexInfo.MiniHexType.None;
    [PoiTypeHelper(MiniHexInfo.MiniHexType.Utility)]
    [InspectorShowIf("m_IsUtilityType")]
    public     FTK_utility.ID               m_UtilityType = FTK_utility.ID.None;
    
    private bool    m_IsUtilityType
    {
        get { return m_Type == MiniHexInfo.MiniHexType.Utility; }
    }

    private bool m_IsDungeonType
    {
        get { return m_Type == MiniHexInfo.MiniHexType.Dungeon; }
    }

    public void DoLockToggle(GameStage _stage)
    {
        var at = FTKUtil.ArrayToList(_stage.m_Realms);

        foreach (MiniHexInfo info in GameLogic.Instance.GetPOIList(m_Type))
        {
            // Unless the area is All, POIs whose realm isn't among the stage's realms are left
            // untouched.
            if ( m_GameArea != GameDefinition.GameArea.All && !at.Contains(info.m_HexLand.GetRealm()) )
                continue;

            if (CompareID(m_Type, info.GetIDString()))
            {
                info.LockToggleMiniHex(m_Lock);
            }
        }
    }

    public bool CompareID(MiniHexInfo.MiniHexType _type, string _id)
    {
        // GetMembers returns only public members, so the private show-if properties are never
        // checked; for example, a Dungeon toggle compares the enum name in m_DungeonType with the
        // ID string.
        foreach (MemberInfo memberInfo in this.GetType().GetMembers())
        {
            PoiTypeHelper helper = (PoiTypeHelper)Attribute.GetCustomAttribute(memberInfo, typeof(PoiTypeHelper));
            if (helper != null)
            {
                if (_type != helper.m_Type)
                    continue;

                FieldInfo field = memberInfo as FieldInfo;
                // Handles tagged properties as well as fields.
                object value = field != null ? field.GetValue(this) : ((PropertyInfo)memberInfo).GetValue(this, null);

                if ( _id == value.ToString() )
                    return true;
            }
        }

        return false;
    }
}
