/*
 * A sanctum point of interest that one character at a time can devote to, gaining a character
 * modifier and a full heal. Devotion goes through ClaimSanctumRPC, whose sequence bumps a
 * persistent devote counter, links player and sanctum both ways (m_DevotedPlayer here,
 * m_DevotedSanctum on the stats), lights the sanctum and deactivates the hex. BreakSanctum swaps
 * in a broken model and, if claimed, undoes that link; ActivateHex restores the intact model.
 * Awake must build the model and cache its renderer and light before any visual toggle runs.
 */
using UnityEngine;
using System.Collections;
using Google2u;
using Newtonsoft.Json;
using System.Collections.Generic;
using StatsAchievements;
using GridEditor;

public class MiniHexSanctum : MiniHexInfo
{
    public enum InstantiationDataSanctum
    {
        /// <summary>
        /// Sanctum ID and grand flag occupy the two slots after the base instantiation data.
        /// </summary>
        SanctumID = InstantiationDataBase.COUNT,
        IsGrand,

        COUNT
    }

    [HideInInspector]
    [FTKSerialize]
    public FTK_sanctumStats.ID m_ID;
    [HideInInspector]
    public Light m_SanctumLight;
    [HideInInspector]
    GameObject m_BrokenSanctum;
    [HideInInspector]
    GameObject m_UnbrokenSanctum;
    [FTKSerialize]
    public bool m_SetToBreak;

    /// <summary>
    /// Holds the devotee's player ID, FTKPlayerID.Null when unclaimed; the DevotedPlayer property
    /// resolves it to a character on every read.
    /// </summary>
    [FTKSerialize]
    FTKPlayerID m_DevotedPlayer = FTKPlayerID.Null;
    CharacterOverworld DevotedPlayer
    {
        get
        {
            // Returns null while no one is devoted, so callers compare it with null to detect an
            // unclaimed sanctum.
            if (m_DevotedPlayer == FTKPlayerID.Null)
                return null;
            else
                return FTKHub.Instance.GetCharacterOverworldByFID(m_DevotedPlayer);
        }        
    }

    [FTKSerialize]
    public bool m_SanctumClaimed;
    [FTKSerialize]
    public bool m_SanctumBroken;
    public bool m_Grand;

    Renderer m_MeshRenderer;

    protected override void Awake()
    {
        base.Awake();
        m_ID = (FTK_sanctumStats.ID)m_PhotonView.instantiationData[(int)InstantiationDataSanctum.SanctumID];
        m_Grand = (bool)m_PhotonView.instantiationData[(int)InstantiationDataSanctum.IsGrand];
        m_EnterSoundEvent = GetDBEntry().m_SoundID;
        // Picks the grand or regular art asset from the database entry and attaches an instance of
        // it; the renderer, light and intact-model reference below all come from this object.
        AttachGameObject( Instantiate(m_Grand ? GetDBEntry().m_ArtAssetGrand : GetDBEntry().m_ArtAsset), false);
        m_MeshRenderer = m_AttachedObject.GetComponentInChildren<Renderer>();
        m_MeshRenderer.materials[1].SetColor("_Color", GetDBEntry().m_SanctumColor);
        m_SanctumLight = m_AttachedObject.GetComponentInChildren<Light>();
        m_SanctumLight.color = GetDBEntry().m_SanctumLightColor;
        m_UnbrokenSanctum = m_AttachedObject;
        SanctumVisualOff();
    }

    public override void Initialize()
    {
        base.Initialize();
        // On a fresh game the hidden flag comes from the game definition; when deserializing the
        // restored value is kept.
        if (!m_IsDeserializing)
            m_Hidden = GameDefinition.Instance.m_HideSanctums;

        if (m_Hidden)
            HidePoi();
        if (m_SanctumClaimed)
            SanctumVisualOn();
        else
            SanctumVisualOff();

        if (m_Deactivated)
            DeactivateHex();
        // Restored broken sanctums are rebuilt without camera, sound or message alerts.
        if (m_SanctumBroken)
            BreakSanctum(false, false);

          
    }

    public override string GetIDString()
    {
        return m_ID.ToString();
    }


    public void ClaimSanctum(FTKPlayerID _player, bool _isClaim)
    {
        // Routes through ClaimSanctumRPC by name, so the arguments must match that method's
        // signature.
        RPCAllSelf("ClaimSanctumRPC", _player, _isClaim);
    }

    [PunRPC]
    public void ClaimSanctumRPC(FTKPlayerID _player, bool _isClaim)
    {
        if (_isClaim)
        {
            StartCoroutine(ClaimSanctumSequence(_player));
        }
        else
        {
            UnclaimSanctum();
        }
    }

    IEnumerator ClaimSanctumSequence(FTKPlayerID _player)
    {
        // Waits 0.25 seconds, then increments the persistent devote count, links the player,
        // lights the sanctum and deactivates the hex before marking it claimed.
        yield return new WaitForSeconds(.25f);

        SetDevoteCount(m_ID, GetDevoteCount(m_ID) + 1);
        AssignSanctum(_player);
        SanctumVisualOn();
        DeactivateHex();
        m_SanctumClaimed = true;

        yield return new WaitForSeconds(.5f);

        // Only the devotee's owning client performs the full heal, after a further half second.
        if (DevotedPlayer.IsOwner)
            DevotedPlayer.m_CharacterStats.PlayerFullHeal4();

        FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_SANCTUMS_DEVOTED, 1, true);
    }

    void UnclaimSanctum()
    {
        // Clears the character's back-reference and modifier before resetting m_DevotedPlayer,
        // because DevotedPlayer resolves through that ID and would return null once it is cleared.
        m_SanctumClaimed = false;
        DevotedPlayer.m_CharacterStats.m_DevotedSanctum = null;
        DevotedPlayer.m_CharacterStats.RemoveCharacterMod(GetSanctumModifierID());
        DevotedPlayer.m_UIPlayMainHud.UpdateHud();
        m_DevotedPlayer = FTKPlayerID.Null;
        SanctumVisualOff();
    }

    public void AssignSanctum(FTKPlayerID _player)
    {
        // The ID must be set first so the DevotedPlayer reads below resolve to the new devotee.
        m_DevotedPlayer = _player;
        DevotedPlayer.m_CharacterStats.m_DevotedSanctum = this;
        DevotedPlayer.m_CharacterStats.AddCharacterMod(GetSanctumModifierID());
    }


    [PunRPC]
    public void BreakSanctum(bool _alert, bool _isScourgeDestruction)
    {
        StartCoroutine(BreakSanctumSequence(_alert, _isScourgeDestruction));
    }

    IEnumerator BreakSanctumSequence(bool _alert, bool _isScourgeDestruction = false)
    {
        // Broken state is recorded before any wait, so menus and profiles treat the sanctum as
        // broken while the sequence is still playing.
        m_SetToBreak = false;
        m_SanctumBroken = true;
        if (!m_Deactivated)
            DeactivateHex();

        // With an alert and a revealed sanctum, the camera moves to it and the sequence waits one
        // second.
        if (_alert && IsRevealed())
        {
            // Focus camera on sanctum
            m_FollowHelper.SetCameraTarget(true);
            yield return new WaitForSeconds(1f);
        }

        if (m_Hidden)
        {
            // Reveal sanctum
            FindPoi(_alert);

            // Wait for reveal flash
            if (_alert)
                yield return new WaitForSeconds(1f);
        }

        // The broken model is attached in place and the intact one only disabled, which lets
        // ActivateHex restore the intact model later.
        m_BrokenSanctum = Instantiate(m_Grand ? FTKHex.Instance.m_BrokenSanctumGrand : FTKHex.Instance.m_BrokenSanctum, transform.position, Quaternion.identity);
        AttachGameObject(m_BrokenSanctum, false);
        m_UnbrokenSanctum.SetActive(false);


        if (_alert)
        {
            AudioManager.Instance.AudioEvent("Play_plc_exp_san_destroy");
            // Shakes the overworld camera with strength 2 and shows the localized crumble message
            // with the sanctum name filled in.
            FTKHub.Instance.m_CameraShakeManager.CameraShake(2, FTKHub.Instance.m_OverworldCamera);

            string displayMessage = FTKHub.Localized<Google2u.TextMisc>("STR_sanctumCrumbles");
            displayMessage = string.Format(displayMessage, GetPOIDisplayValue());
            FTKUI.Instance.DisplayMessageAlert(new string[] { displayMessage, string.Empty });
        }

        // A claimed sanctum loses its devotee 1.5 seconds after breaking, also on the silent path
        // from Initialize.
        if (m_SanctumClaimed)
        {
            yield return new WaitForSeconds(1.5f);
            UnclaimSanctum();
        }
    }

    public override void ActivateHex()
    {
        base.ActivateHex();
        AttachGameObject(m_UnbrokenSanctum, false);
        m_UnbrokenSanctum.SetActive(true);
        // Destroys the broken model and clears the flag, so breaking again later builds a fresh
        // one.
        if (m_SanctumBroken)
        {
            m_SanctumBroken = false;
            Destroy(m_BrokenSanctum.gameObject);
        }
    }

    void SanctumVisualOn()
    {
        // Switches the second material's colour and emission to the active sanctum colour and
        // refreshes global illumination so the glow shows in the lighting.
        m_MeshRenderer.materials[1].EnableKeyword("_EMISSION");
        m_MeshRenderer.materials[1].SetColor("_Color", GetDBEntry().m_SanctumColor);
        m_MeshRenderer.materials[1].SetColor("_EmissionColor", GetDBEntry().m_SanctumColor);
        m_MeshRenderer.UpdateGIMaterials();
        DynamicGI.UpdateEnvironment();

        m_SanctumLight.gameObject.SetActive(true);
        // Passes false to ActiveFxToggle here and true in SanctumVisualOff, then tints every child
        // particle system with the sanctum light colour.
        ActiveFxToggle(false);

        //Colorize particles when active
        FlashPoiFx();
        ParticleSystem[] lParticles = m_ActiveFX.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in lParticles)
        {
            ps.startColor = GetDBEntry().m_SanctumLightColor;
        }
    }

    void SanctumVisualOff()
    {
        m_MeshRenderer.materials[1].EnableKeyword("_EMISSION");
        m_MeshRenderer.materials[1].SetColor("_Color", GetDBEntry().m_SanctumInactiveColor);
        m_MeshRenderer.materials[1].SetColor("_EmissionColor", GetDBEntry().m_SanctumInactiveColor);
        m_MeshRenderer.UpdateGIMaterials();
        DynamicGI.UpdateEnvironment();
        m_SanctumLight.gameObject.SetActive(false);
        ActiveFxToggle(true);
    }

    public override string GetFoundInfoString()
    {
        return FTKHub.Localized<Google2u.TextInfo>("STR_SanctumFoundInfo1");
    }

    public override MiniHexInfo.MenuPOIDisplayValues GetMenuDisplayValues()
    {
        MenuPOIDisplayValues menuValues = new MenuPOIDisplayValues(this);
        // The top line reuses the profile's effect text, so it follows the same claimed, destroyed
        // or offer states.
        menuValues.m_Top = GetPOIProfile().m_Effect;

        menuValues.m_Bottom = FTKHub.Localized<Google2u.TextLore>("STR_SanctumLore");

        return menuValues;
    }

    public override string GetPOIDisplayValue()
    {
        if(m_Grand)
        {
            return string.Format(FTKHub.Localized<Google2u.TextMisc>("STR_sanctumGrand"), base.GetPOIDisplayValue());
        }
        else
        {
            return base.GetPOIDisplayValue();
        }
    }

    public override PoiProfile GetPOIProfile()
    {
        PoiProfile profile = new PoiProfile();
        profile.m_Title = GetPOIDisplayValue();
        profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];
        // Effect text priority: claimed first, then destroyed (a broken model exists), otherwise
        // the devotion offer listing the full heal and the sanctum's modifier.
        if (m_SanctumClaimed)
        {
            profile.m_Effect = FTKHub.Localized<Google2u.TextMisc>("STR_SanctumIsDevoted");
        }
        else if (m_BrokenSanctum)
        {
            profile.m_Effect = FTKHub.Localized<Google2u.TextMisc>("STR_SanctumIsDestroyed");
        }
        else
        {
            string sanctumEffect = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_Gold, true, FTKHub.Localized<Google2u.TextMenu>("STR_DevoteToReceive")); //Devote to receive..
            string sanctumEffect2 = FTKHub.Localized<Google2u.TextMenu>("STR_FullHeal"); //Fully Heal and...
            FTK_characterModifier sanctumMod = FTK_characterModifierDB.GetDB().GetEntry(GetSanctumModifierID());
            string sanctumEffect3 = FTK_characterModifier.GetModDisplay(sanctumMod, false);
            profile.m_Effect = sanctumEffect + "\n" + sanctumEffect2 + "\n" + sanctumEffect3;
            profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.DefendAttackOther];
        }

        if (m_Grand)
            profile.m_TitleColor = VisualParams.Instance.m_ColorTints.m_Gold;

        // Claimed shows as cleared; an unclaimed but deactivated sanctum shows as locked.
        if (m_SanctumClaimed)
            profile.m_StateCleared = true;
        else if (m_Deactivated)
            profile.m_StateLocked = true;

        return profile;
    }

    public FTK_characterModifier.ID GetSanctumModifierID()
    {
        // The modifier is looked up by the sanctum ID string, with E appended for a grand sanctum.
        if (m_Grand)
            return FTK_characterModifier.GetEnum(GetIDString() + "E");
        else
            return FTK_characterModifier.GetEnum(GetIDString());

    }

    public override bool ShowLocationMenu()
    {
        if (m_SanctumClaimed)
            return false;

        if (m_Deactivated)
            return false;

        // Also hidden when the current character is already devoted to any sanctum, including this
        // one.
        if (GameLogic.Instance.GetCurrentCOW().m_CharacterStats.m_DevotedSanctum != null)
            return false;

        return true;
    }

    public override void PreShowLocationMenu(CharacterOverworld _cow, bool _isStartTurn, ContinueFSM _cfsm)
    {
        bool devotedAlready = false;
        string preMenuDisplay = string.Empty;

        // Checks run in order: broken, devoted to this character, devoted to another, or this
        // character devoted elsewhere; the first match shows a message instead of the normal menu
        // flow.
        if (m_SanctumBroken)
        {
            devotedAlready = true;
            preMenuDisplay = FTKHub.Localized<Google2u.TextMisc>("STR_BrokenSanctum");
        }
        else if (DevotedPlayer == _cow)
        {
            devotedAlready = true;
            preMenuDisplay = FTKHub.Localized<Google2u.TextMisc>("STR_YouAreParagon");
            string sanctumName = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, GetPOIDisplayValue());
            preMenuDisplay = string.Format(preMenuDisplay, sanctumName);
        }
        else if (DevotedPlayer != null && DevotedPlayer != _cow)
        {
            devotedAlready = true;
            preMenuDisplay = FTKHub.Localized<Google2u.TextMisc>("STR_AlreadyHaveParagon");
            string sanctumName = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, GetPOIDisplayValue());
            string playerName = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, DevotedPlayer.m_CharacterStats.m_CharacterName);
            preMenuDisplay = string.Format(preMenuDisplay, sanctumName, playerName);
        }
        else if (DevotedPlayer == null && _cow.m_CharacterStats.m_DevotedSanctum && _cow.m_CharacterStats.m_DevotedSanctum != this)
        {
            devotedAlready = true;
            preMenuDisplay = FTKHub.Localized<Google2u.TextMisc>("STR_AlreadyHaveSanctum");
            string playerDevotes = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, _cow.m_CharacterStats.m_DevotedSanctum.GetPOIDisplayValue());
            preMenuDisplay = string.Format(preMenuDisplay, playerDevotes);
        }

        if (devotedAlready)
        {
            MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.GlobalMessageCOW, preMenuDisplay, 0f);
        }
        else
        {
            base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
        }
    }

    public bool OnDevoteCheck(CharacterOverworld _cow, bool _isStartOfTurn)
    {
        
        // Refuses devotion when this character is already the devotee or has devoted to any
        // sanctum.
        if (DevotedPlayer == _cow || _cow.m_CharacterStats.m_DevotedSanctum != null)
            return false;

        return true;
    }

    public void OnDevote(CharacterOverworld _cow)
    {
        uiLocationMenuDisplay.Instance.HideTemporarily();

        // The claim starts over RPC while the portrait message is built and shown here.
        ClaimSanctum(_cow.m_FTKPlayerID, true);

        string sanctumMessage1 = FTKHub.Localized<Google2u.TextCharacters>("STR_" + GetIDString() + "Message1");

        string sanctumPlayerInform = FTKHub.Localized<Google2u.TextMisc>(FTK.TextMisc.STR_YouHaveGained);
        sanctumPlayerInform = string.Format(sanctumPlayerInform, _cow.m_CharacterStats.m_CharacterName);

        FTK_characterModifier sanctumMod = FTK_characterModifierDB.GetDB().GetEntry(GetSanctumModifierID());
        string sanctumMessageEffect = FTK_characterModifier.GetModDisplay(sanctumMod, false);

        FTK_talkingHead.ID portraitID = FTK_talkingHead.GetEnum(GetIDString());
        // The message combines the sanctum's message, a gained line with the character's name and
        // the modifier display; when it finishes, DevoteFinished shuts the location menu.
        MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(DevoteFinished, ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.GeneralPortraitMsg, portraitID, FTKUI.GetPortraitMessageObjectiveString(sanctumMessage1, sanctumPlayerInform, sanctumMessageEffect), false);
    }

    public void DevoteFinished()
    {
        uiLocationMenuDisplay.Instance.StartShutdown();
    }

    public FTK_sanctumStats GetDBEntry()
    {
        return FTK_sanctumStatsDB.GetDB().GetEntry(m_ID);
    }

    public static int GetDevoteCount(FTK_sanctumStats.ID _id)
    {
        // Returns the larger of the PlayerPrefs value and the lore counter while the PlayerPrefs
        // key exists, so 3 and 2 give 3; otherwise only the lore counter.
        if (PlayerPrefs.HasKey(_id + "_devote"))
            return Mathf.Max(PlayerPrefs.GetInt(_id + "_devote"), LorePersistence.Instance.GetCounterValue(FTK_sanctumStatsDB.Get(_id).m_Stat));

        return LorePersistence.Instance.GetCounterValue(FTK_sanctumStatsDB.Get(_id).m_Stat);
    }

    public static void SetDevoteCount(FTK_sanctumStats.ID _id, int _value)
    {
        // Saves to the lore counter, then flags new lore when the lore item G plus the ID exists,
        // its statistic is not yet revealed and the value reaches the statistic's threshold.
        LorePersistence.Instance.SaveCounter(FTK_sanctumStatsDB.Get(_id).m_Stat, _value);

        FTK_loreItem lLoreItem = GridEditor.FTK_loreItemDB.GetDB().GetEntryByStringID("G" + _id);
        FTK_statistic lStatistic = lLoreItem != null ? GridEditor.FTK_statisticDB.Get(lLoreItem.GetStatisticID()) : null;
        if (lLoreItem != null
            && lStatistic.CheckRevealStat() == false
            && _value >= lStatistic.m_StatValue)
        {
            GameLogic.Instance.SetNewLore();
        }

        // Legacy storage
        if (PlayerPrefs.HasKey(_id + "_devote"))
            PlayerPrefs.DeleteKey(_id + "_devote");
    }

    public override void SetMenuEntryAppearance(  CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
    {
        base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);

        switch (_entry.m_MethodInfo.Name)
        {
            case "OnDevote":
                // Devotion is disabled when only peeking at the sanctum.
                if (_isPeep)
                    _entry.DisableButton();
                break;
        }
    }
}
