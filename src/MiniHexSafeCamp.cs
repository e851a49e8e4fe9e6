/*
 * A temporary camp point of interest placed by a player that decays on a timer and offers resting
 * or meditating, each of which ends the turn. Initialize resolves the owning player from the
 * instantiation data and tints the tent in that player's main colour.
 */
using UnityEngine;
using GridEditor;
using StatsAchievements;

public class MiniHexSafeCamp : MiniHexInfo
{
    public enum InstantiationDataSafeCamp
    {
        /// <summary>
        /// The owner's player ID is stored in the first slot after the base instantiation data.
        /// </summary>
        Owner = InstantiationDataBase.COUNT,

        COUNT
    }

    public Renderer m_Tent;
    public CharacterOverworld m_Owner;

    protected override void Awake()
    {
        base.Awake();
    }

    public override void Initialize()
    {
        base.Initialize();
        CreateTimer(GameLogic.Instance.m_MiscManager.m_SafeCampDecay);
        m_Owner = FTKHub.Instance.GetCharacterOverworldByFID((FTKPlayerID)m_PhotonView.instantiationData[(int)InstantiationDataSafeCamp.Owner]);
        // If the owner cannot be resolved the tent keeps its default colour; otherwise its second
        // material takes the owner's colour.
        if (m_Owner)
            m_Tent.materials[1].color = m_Owner.m_CharacterStats.m_ColorMain; 
    }

    public override bool ShowLocationMenu()
    {
        return true;
    }

    public void OnRest(CharacterOverworld _cow)
    {
        // Extend innkeeper's que by 1
        _cow.m_CharacterStats.m_InnQue = _cow.m_CharacterStats.m_InnQue + 1;
        uiLocationMenuDisplay.Instance.StartShutdown();
        uiLocationMenuDisplay.Instance.ForceEndTurn();
    }

    public void OnMeditate(CharacterOverworld _cow)
    {
        // Passes 100 focus points with both flags set, then announces full focus, closes the menu
        // and forces the turn to end.
        _cow.m_CharacterStats.UpdateFocusPoints( 100, true, true);
        _cow.PlayCharacterAbilityEvent(FTKHub.Localized<Google2u.TextMisc>("STR_fullFocus"));
        uiLocationMenuDisplay.Instance.StartShutdown();
        uiLocationMenuDisplay.Instance.ForceEndTurn();
    }

    #region menu display
    public override PoiProfile GetPOIProfile()
    {
        PoiProfile profile = new PoiProfile();
        profile.m_Title = GetPOIDisplayValue();
        profile.m_Effect = FTKHub.Localized<Google2u.TextInfo>("STR_" + GetIDString() + "Effect");
        profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];

        return profile;
    }

    public override MenuPOIDisplayValues GetMenuDisplayValues()
    {
        MenuPOIDisplayValues menuValues = base.GetMenuDisplayValues();
        // Fills the placeholder in the base bottom text with the camp's decay value, so a {0}
        // becomes the m_SafeCampDecay number.
        menuValues.m_Bottom = string.Format(menuValues.m_Bottom, GameLogic.Instance.m_MiscManager.m_SafeCampDecay);
        return menuValues;
    }

    public override void SetMenuEntryAppearance(  CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
    {
        base.SetMenuEntryAppearance( _cow, _isStartOfTurn, _entry, _isPeep);

        switch (_entry.m_MethodInfo.Name)
        {
            case "OnRest":
                
                // Both actions are disabled when only peeking at the camp.
                if (_isPeep)
                    _entry.DisableButton();
                break;

            case "OnMeditate":
                if (_isPeep)
                    _entry.DisableButton();
                break;
        }
    }
    #endregion
}
