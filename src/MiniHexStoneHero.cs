/*
 * Runs a stone-hero statue on the overworld map. Its ID and tier come from the photon
 * instantiation data, and it builds its art and tints every material slot by tier. OnPayTribute
 * builds the reward text from GetTributeRewardStrings, then sends TributeStatue to the clients.
 * There the hex is deactivated, a persisted lore counter advances and locally owned characters get
 * the rewards. Both the reward text and the granted rewards switch on m_StoneHeroType, so the two
 * must stay in step. A tributed statue refuses its location menu until the cheat reset reactivates
 * it.
 */
using GridEditor;
using Google2u;
using System.Collections.Generic;
using UnityEngine;

public class MiniHexStoneHero : MiniHexInfo
{    
    [FTKSerialize]
    [HideInInspector]
    public FTK_stoneHero.ID m_ID;
    
    [FTKSerialize]
    [HideInInspector]
    public StoneHeroType m_StoneHeroType;

    public enum StoneHeroType
    {
        StoneHeroRegular = 0,
        StoneHeroGold,
        StoneHeroBronze,
        StoneHeroSilver,
        COUNT
    }
    
    /// <summary>
    /// Indices into the photon instantiation data array. The stone-hero fields start at 3, so the
    /// ID is read from entry 3 and the tier from entry 4.
    /// </summary>
    public enum InstantiationDataStoneHero
    {
        StoneHeroID = 3,
        StoneHeroType,
        COUNT
    }
    protected override void Awake()
    {
        base.Awake();
        // Both values must be read before the art is built, because GetDBEntry uses m_ID and
        // SetStoneHeroType uses the tier.
        m_ID = (FTK_stoneHero.ID)m_PhotonView.instantiationData[(int)InstantiationDataStoneHero.StoneHeroID];
        m_StoneHeroType = (StoneHeroType) m_PhotonView.instantiationData[(int) InstantiationDataStoneHero.StoneHeroType];
        // The art must be attached before the tint below, which looks up the first MeshRenderer
        // among the children.
        AttachGameObject(Instantiate(GetDBEntry().m_ArtAsset));
        SetStoneHeroType(m_StoneHeroType);
    }
    public override void Initialize()
    {
        base.Initialize();
        // A fresh statue takes its hidden state from the game definition, while a loaded one keeps
        // its deserialized m_Hidden.
        if (!m_IsDeserializing)
        {
            m_Hidden = GameDefinition.Instance.m_HideStoneHeroes;
        }
        if (m_Hidden)
        {
            HidePoi();
        }
        // A statue loaded as already tributed starts with its active effect off and goes through
        // DeactivateHex again; otherwise the effect is switched on.
        if (m_Deactivated)
        {
            ActiveFxToggle(false);
            DeactivateHex();
        }
        else
        {
            ActiveFxToggle(true);
        }
    }
    public void SetStoneHeroType(StoneHeroType _type)
    {
        MeshRenderer m = GetComponentInChildren<MeshRenderer>();
        // Renderer.materials hands back an array copy, so the edited array must be assigned back
        // for the tint to apply. Every slot gets the same tier material.
        Material[] mats = (Material[])m.materials.Clone();
        for (int i = 0; i < mats.Length; i++)
        {
            mats[i] = FTKHex.Instance.m_StoneHeroMaterials[_type];
        }
        m.materials = mats;
    }
    public override void DeactivateHex()
    {
        base.DeactivateHex();
        ActiveFxToggle(false);
        // This runs both on tribute and from Initialize for a tributed statue, so the flash plays
        // in both cases.
        FlashPoiFx();
    }
    /// <summary>
    /// Undoes a tribute by reactivating the hex and its effect. The persisted tribute counter is
    /// left unchanged.
    /// </summary>
    public void CheatResetStoneHero()
    {
        ActivateHex();
        ActiveFxToggle(true);
    }
    public override bool ShowLocationMenu()
    {
        return !m_Deactivated;
    }
    /// <summary>
    /// A tributed statue shows a global message with the tributed text and skips the base menu
    /// flow. The _cfsm continuation is handed to the message coordinator instead.
    /// </summary>
    public override void PreShowLocationMenu(CharacterOverworld _cow, bool _isStartTurn, ContinueFSM _cfsm)
    {        
        bool denied = false;
        string deniedMessage = string.Empty;
        if (m_Deactivated)
        {
            denied = true;
            deniedMessage = FTKHub.Localized<TextMisc>("STR_HeroIsTributed");
        }
        if (denied)
        {
            MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.GlobalMessageCOW, deniedMessage, 0f);
        }
        else
        {
            base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
        }
    }
    /// <summary>
    /// Reward constants. Silver adds 3 max HP and gold adds 1 max focus to each receiving
    /// character, while the XP tiers are turned into amounts by GetStatueXP.
    /// </summary>
    static int m_PartyMaxHP = 3;
    static int m_PartyMaxFocus = 1;
    static GameStage.GenericRewardTier m_TributeXp = GameStage.GenericRewardTier.High;
    static GameStage.GenericRewardTier m_PartyXp = GameStage.GenericRewardTier.Mid;
    /// <summary>
    /// Reads the XP for a reward tier from the capped game stage of this hex's realm, so the same
    /// tier can yield different amounts in different realms.
    /// </summary>
    int GetStatueXP(GameStage.GenericRewardTier _xp)
    {
        return GameDefinition.Instance.GetCappedStage(m_HexLand.m_HexInfo.m_Realm).GetXpReward(
            _xp, FTK_progressionTier.ID.None);
    }
    public override string GetFoundInfoString()
    {
        return FTKHub.Localized<TextInfo>("STR_StoneHeroFoundInfo1");
    }
    public override MenuPOIDisplayValues GetMenuDisplayValues()
    {
        MenuPOIDisplayValues menuPOIDisplayValues = new MenuPOIDisplayValues(this);
        menuPOIDisplayValues.m_Top = FTKHub.Localized<TextLore>("STR_" + GetIDString() + "Popup");
        menuPOIDisplayValues.m_Bottom = FTKHub.Localized<TextLore>("STR_StoneHeroLore");
        return menuPOIDisplayValues;
    }
    public override PoiProfile GetPOIProfile()
    {
        PoiProfile poiProfile = new PoiProfile();
        poiProfile.m_Title = GetPOIDisplayValue();
        if (m_Deactivated)
        {
            poiProfile.m_Effect = FTKHub.Localized<TextMisc>("STR_HeroIsTributed");
        }
        else
        {
            // The reward lines are listed under a gold heading line. Once the statue is tributed,
            // the tributed text replaces them.
            List<string> stringList = GetTributeRewardStrings();
            stringList.Insert(0, FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_Gold, true, FTKHub.Localized<TextMenu>("STR_PayTributeToReceive")));
            string effect = string.Empty;
            // Joins the lines with newlines but adds none after the last, so lines A, B and C
            // become A, newline, B, newline, C.
            for (int i = 0; i < stringList.Count; i++)
            {
                if (i < stringList.Count - 1)
                {
                    effect += stringList[i] + "\n";
                }
                else
                {
                    effect += stringList[i];
                }
            }
            poiProfile.m_Effect = effect;
        }
        poiProfile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];
        poiProfile.m_StateCleared = m_Deactivated;    
        return poiProfile;
    }
    /// <summary>
    /// Builds the reward lines in a fixed order: full focus, the tribute XP amount, then at most
    /// one tier line. For example, silver adds plus 3 party max health, while regular adds nothing.
    /// TributeStatue grants the same rewards, so both switches must change together.
    /// </summary>
    List<string> GetTributeRewardStrings()
    {
        List<string> stringList = new List<string>();
        stringList.Add(FTKHub.Localized<TextMenu>("STR_FullFocus"));
        stringList.Add(string.Format(FTKHub.Localized<TextMisc>("STR_HudXpGain"), GetStatueXP(m_TributeXp)));
        bool mid = false;
        bool highMid = false;
        bool high = false;
        switch (m_StoneHeroType)
        {
            case StoneHeroType.StoneHeroBronze:
                mid = true;
                break;
            case StoneHeroType.StoneHeroSilver:
                highMid = true;
                break;
            case StoneHeroType.StoneHeroGold:
                high = true;
                break;
        }
        if (mid)
        {
            stringList.Add(string.Format(FTKHub.Localized<TextMisc>("STR_PlusPartyXp"), GetStatueXP(m_PartyXp)));
        }
        if (highMid)
        {
            stringList.Add(string.Format(FTKHub.Localized<TextMisc>("STR_PlusPartyMaxHealth"), m_PartyMaxHP));
        }
        if (high)
        {
            stringList.Add(string.Format(FTKHub.Localized<TextMisc>("STR_PlusPartyMaxFocus"), m_PartyMaxFocus));
        }
        return stringList;
    }
    public override string GetPOIDisplayValue()
    {
        return FTKHub.Localized<TextLore>("STR_" + m_StoneHeroType.ToString() + "Display");
    }
    public FTK_stoneHero GetDBEntry()
    {
        return FTK_stoneHeroDB.GetDB().GetEntry(m_ID);
    }
    public override string GetIDString()
    {
        return m_ID.ToString();
    }
    /// <summary>
    /// Runs on the tributing client. It hides the location menu and sends TributeStatue to the
    /// clients. It then shows a portrait message whose continuation, PayTributeFinished, shuts the
    /// menu down once this client continues.
    /// </summary>
    public void OnPayTribute(CharacterOverworld _cow)
    {        
        uiLocationMenuDisplay.Instance.HideTemporarily();
        string objective = FTKHub.Localized<TextMisc>(FTK.TextMisc.STR_StoneHeroTribute);
        string description = FTKHub.Localized<TextMisc>(FTK.TextMisc.STR_YouHaveGained);
        description = string.Format(description, _cow.m_CharacterStats.m_CharacterName);
        string rewards = string.Empty;
        List<string> rewardStrings = GetTributeRewardStrings();
        for (int i = 0; i < rewardStrings.Count; i++)
        {
            if (i < rewardStrings.Count - 1)
            {
                rewards += rewardStrings[i] + "\n";
            }
            else
            {
                rewards += rewardStrings[i];
            }
        }
        // The portrait is chosen by matching the statue's ID string against the talking-head enum.
        FTK_talkingHead.ID talkingHead = FTK_talkingHead.GetEnum(GetIDString());
        RPCAllSelf("TributeStatue", _cow.m_FTKPlayerID);
        MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(PayTributeFinished, ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.GeneralPortraitMsg, talkingHead, FTKUI.GetPortraitMessageObjectiveString(objective, description, rewards), false);
    }
    /// <summary>
    /// Runs on each client that receives the RPC. Each one deactivates the hex and bumps the
    /// persisted tribute counter. Only the client owning the tributing character grants that
    /// character's focus, XP and stat boosts, and each client boosts only the allies it owns.
    /// </summary>
    [PunRPC]
    public void TributeStatue(FTKPlayerID _tributed)
    {
        DeactivateHex();
        bool success = false;
        bool bronze = false;
        bool silver = false;
        bool gold = false;
        // For metal tiers this holds the lore item's statistic value, and new lore is flagged when
        // this tribute brings the counter to that value. For example, a value of 5 with 4 earlier
        // tributes gives 4 + 1 = 5. Regular statues leave it at -1.
        int idForCount = -1;
        switch (m_StoneHeroType)
        {
            case StoneHeroType.StoneHeroRegular:
                success = true;
                break;
            case StoneHeroType.StoneHeroBronze:
                idForCount = FTK_loreItemDB.GetDB().GetEntry(FTK_loreItem.ID.StoneHeroBronze).GetStatistic().m_StatValue;
                success = true;
                bronze = true;
                break;
            case StoneHeroType.StoneHeroSilver:
                idForCount = FTK_loreItemDB.GetDB().GetEntry(FTK_loreItem.ID.StoneHeroSilver).GetStatistic().m_StatValue;
                success = true;
                silver = true;
                break;
            case StoneHeroType.StoneHeroGold:
                idForCount = FTK_loreItemDB.GetDB().GetEntry(FTK_loreItem.ID.StoneHeroGold).GetStatistic().m_StatValue;
                success = true;
                gold = true;
                break;
        }
        if (idForCount == GetStoneHeroTributeCount() + 1)
        {
            GameLogic.Instance.SetNewLore();
        }
        SetStoneHeroTributeCount(GetStoneHeroTributeCount() + 1);
        CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(_tributed);
        if (success)
        {
            if (cow.m_PhotonView.isMine)
            {
                cow.m_CharacterStats.UpdateFocusPoints(cow.m_CharacterStats.MaxFocus, true, true);
                // Bronze gives the tributer the tribute XP and the party XP in a single update.
                // Silver and gold also give the tributer their stat boosts.
                int xpValue = GetStatueXP(m_TributeXp);
                if (bronze)
                {
                    xpValue += GetStatueXP(m_PartyXp);
                }
                cow.m_CharacterStats.UpdateXP(xpValue, true, true);
                if (silver)
                {
                    cow.m_CharacterStats.AugmentCharacterOther(FTK_miniEncounter.TrainerType.MaxHP, m_PartyMaxHP);
                }
                if (gold)
                {
                    cow.m_CharacterStats.AugmentCharacterOther(FTK_miniEncounter.TrainerType.MaxFocus, m_PartyMaxFocus);
                }
            }
        }
        if (bronze || silver || gold)
        {
            foreach (CharacterOverworld allyCharacter in FTKHub.Instance.m_CharacterOverworlds)
            {
                // Allies leave out the tributer, characters owned by other clients and characters
                // waiting to respawn.
                if (cow != allyCharacter && allyCharacter.m_PhotonView.isMine && !allyCharacter.m_WaitForRespawn)
                {
                    bool partyXP = true;
                    if (bronze)
                    {
                        int xpValue = GetStatueXP(m_PartyXp);
                        // When the party XP reaches or exceeds the XP still needed for the next
                        // level, the ability event below is skipped for this ally.
                        if (xpValue >= allyCharacter.m_CharacterStats.GetXpTillNextPlayerLevel())
                        {
                            partyXP = false;
                        }
                        allyCharacter.m_CharacterStats.UpdateXP(xpValue, true, true);
                    }
                    if (silver)
                    {
                        allyCharacter.m_CharacterStats.AugmentCharacterOther(FTK_miniEncounter.TrainerType.MaxHP, m_PartyMaxHP);
                    }
                    if (gold)
                    {
                        allyCharacter.m_CharacterStats.AugmentCharacterOther(FTK_miniEncounter.TrainerType.MaxFocus, m_PartyMaxFocus);
                    }
                    if (partyXP)
                    {
                        allyCharacter.PlayCharacterAbilityEvent(string.Empty, string.Empty);
                    }
                }
            }
        }
        // Each receiving client adds one to this statistic.
        StatsAchievements.FTKStatsAndAchievements.TryStatisticAddValue(FTK_statistic.ID.STAT_HERO_STATUES_TRIBUTED, 1);
    }
    public void PayTributeFinished()
    {
        uiLocationMenuDisplay.Instance.StartShutdown(null);
    }
    public void OnReadInscription(CharacterOverworld _cow)
    {
        Debug.Log("OnReadInscription");
    }
    /// <summary>
    /// The counter is kept in lore persistence under one statistic ID rather than on the hex, so
    /// all statues share the same total that TributeStatue compares against.
    /// </summary>
    public static void SetStoneHeroTributeCount(int _value)
    {
        LorePersistence.Instance.SaveCounter(FTK_statistic.ID.STAT_LU_STONE_HERO_TRIBUTES, _value);
    }
    public static int GetStoneHeroTributeCount()
    {
        return LorePersistence.Instance.GetCounterValue(FTK_statistic.ID.STAT_LU_STONE_HERO_TRIBUTES);
    }
    /// <summary>
    /// In peep mode the pay-tribute button is shown but disabled.
    /// </summary>
    public override void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
    {
        base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);
        switch (_entry.m_MethodInfo.Name)
        {
            case "OnPayTribute":
                if (_isPeep)
                {
                    _entry.DisableButton();
                }
                break;
        }
    }
}
