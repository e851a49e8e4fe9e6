using UnityEngine;
using System;
using FullInspector;

using GridEditor;

[Serializable]
public class RefreshProperties
{
    [InspectorTooltip("If the stage has't started yet, allow refresh?")]
    public bool m_AllowFutureStage;
    /// <summary>
    /// A negative value means unlimited uses; 0 means the refresh is never active.
    /// </summary>
    public int m_MaxUse = -1;

    // Checks that the realm has already completed. This is mostly for debug.
    public bool IsActive(MiniHexTown _t, int _refreshHistory, int _useHistory)
    {
        bool isNormalActive  = GameDefinition.Instance.GetGameStage().ContainRealm(_t.m_HexLand.GetRealm());
        bool isRealmComplete = GameDefinition.Instance.GetRealmStage(_t.m_HexLand.GetRealm()).IsCompleted;

        bool isRefreshActive = isNormalActive || ( m_AllowFutureStage && !isRealmComplete && !isNormalActive);

        if ( isRefreshActive )
        {
            // Cap'd it at zero = no activty = use it up.
            if ( m_MaxUse >= 0 && _useHistory >= m_MaxUse )
                return false;

            return true;
        }

        return false;
    }
}
