/*
 * A portal point of interest that teleports its user to a paired destination hex and expires on a
 * decay timer. Awake resolves the destination from the instantiation data, and entering runs a
 * short effect sequence that moves the character while suppressing the destination portal's own
 * location menu.
 */
using UnityEngine;
using System.Collections;
using Google2u;
using Newtonsoft.Json;
using System.Collections.Generic;
using StatsAchievements;

using GridEditor;

public class MiniHexPortal : MiniHexInfo
{
    public enum InstantiationDataPortal
    {
        DestinationID = InstantiationDataBase.COUNT,

        COUNT
    }

    public HexLand m_PortalDestination;
    [FTKSerialize]
    public HexLandID m_PortalDestinationID;

    protected override void Awake()
    {
        base.Awake();
        m_PortalDestinationID = (HexLandID)m_PhotonView.instantiationData[(int)InstantiationDataPortal.DestinationID];
        m_PortalDestination = m_PortalDestinationID.GetHexLand();
    }

    public override void Initialize()
    {
        base.Initialize();
        CreateTimer(GameLogic.Instance.m_MiscManager.m_PortalDecay);
    }

    public override bool ShowLocationMenu()
    {
        if (m_BlockLocationMenu)
            return false;

        return true;
    }

    public void OnEnterPortal(CharacterOverworld _cow)
    {
        // Only the character's owning client hides the menu and starts the teleport sequence.
        if (_cow.IsOwner)
        {
            uiLocationMenuDisplay.Instance.HideTemporarily();
            uiLocationMenuDisplay.Instance.m_ContinueFSM.SetEvent("EnterPortal");
            StartCoroutine(OnEnterPortalSequence(_cow));
        }
       
        
    }

    IEnumerator OnEnterPortalSequence(CharacterOverworld _cow)
    {
        // Casts the destination hex's POI to a portal, so the destination must hold one.
        MiniHexPortal otherPortal = (MiniHexPortal)m_PortalDestination.m_POI;

        GameLogic.Instance.InstantiateGameObjectOnHexland("fxUsePortal", _cow.m_HexLand.GetHexLandID());
        GameLogic.Instance.InstantiateGameObjectOnHexland("fxUsePortal", m_PortalDestination.GetHexLandID());

        AudioManager.Instance.AudioEvent("Play_gui_ex_poi_teleport_portal_use");

        // Gives the portal effects on both hexes 0.75 seconds to play before the character moves.
        yield return new WaitForSeconds(.75f);

        // Blocking the destination's menu around the move makes its ShowLocationMenu return false,
        // so arriving does not open the other portal's menu.
        otherPortal.m_BlockLocationMenu = true;
        _cow.PortalMoveTo(m_PortalDestination);
        otherPortal.m_BlockLocationMenu = false;
        Movement.Instance.StopTracking();
    }

    #region menu visuals
    public override PoiProfile GetPOIProfile()
    {
        PoiProfile profile = new PoiProfile();
        profile.m_Title = GetPOIDisplayValue();
        // Looks up the effect text under the key STR_ plus the ID string plus Effect.
        profile.m_Effect = FTKHub.Localized<Google2u.TextInfo>("STR_" + GetIDString() + "Effect");
        profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];

        return profile;
    }

    public override void SetMenuEntryAppearance(  CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
    {
        base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);

        switch (_entry.m_MethodInfo.Name)
        {
            case "OnEnterPortal":
                // Peeking at a portal from afar shows the entry but disables it.
                if (_isPeep)
                    _entry.DisableButton();
                break;
        }
    }
    #endregion
}
