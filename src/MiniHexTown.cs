/*
 * Handles a town hex, spawned with its town ID in the photon instantiation data. It becomes the
 * start town when it is the capital of the first stage's start realm, and it creates its own
 * floating name tag. UpdateMarketItems and UpdateSideQuest rebuild the market stock and side
 * quests, then send them to the other clients. RPCs restock items and clear quests on every
 * client. Each new round the new-quest and new-shop icon counters count down, pausing during a
 * siege quest. Prices scale by realm, the shopper's modifier and an active bandit king.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Google2u;
using GridEditor;
using StatsAchievements;

/// <summary>
/// The MiniHex class controls the functionality and data of a town hex.
/// Its market, side quests and services are kept in sync for all players in the networked game.
/// </summary>
public class MiniHexTown : MiniHexInfo
{    
    [FTKSerialize]
    public FTK_townStats.ID m_ID;

    /// <summary>
    /// Development flag that lets the cheat start stock run at most once per town.
    /// </summary>
    [FTKSerialize]
    bool m_CheatStartStock;
    
    /// <summary>
    /// Rounds left to show the new-quest icon. It is set from VisualParams on refresh, decremented
    /// each new round and pushed to the other clients with SyncMembers.
    /// </summary>
    [FTKSerialize]
    [ExplicitSync]
    public int m_NewQuestCounter;
    
    [FTKSerialize]
    [ExplicitSync]
    public int m_NewShopCounter;

    /// <summary>
    /// In this class the refresh counters are only incremented and written to the debug log.
    /// </summary>
    [FTKSerialize]
    public int m_MarketRefreshHistory;

    [FTKSerialize]
    public int m_QuestRefreshHistory;

    [FTKSerialize]
    public List<int> m_QuestList = new List<int>();

    /// <summary>
    /// Counts quests taken through RemoveQuestRPC.
    /// </summary>
    [FTKSerialize]
    public int m_QuestTaken;

    public Light m_NightLight;
    [NonSerialized]
    public uiPoiNameTag m_NameTag;

    /// <summary>
    /// The town ID is read from index 3 of the photon instantiation data.
    /// </summary>
    public enum InstantiationDataTown
    {
        TownID = 3,
        COUNT
    }
    protected override void Awake()
    {
        base.Awake();
        m_ID = (FTK_townStats.ID)m_PhotonView.instantiationData[(int)InstantiationDataTown.TownID];
        // A town becomes FTKHub's start town only if its realm is the first stage's preferred
        // start realm and its database entry marks it as a realm capital.
        bool isLocalStart = m_ParentHexInfo.m_Realm == GameDefinition.Instance.m_StagesArray[0].m_PreferredStartRealm;
        if (isLocalStart && GetTownDBEntry().m_RealmCapital)
        {
            FTKHub.Instance.m_StartTown = this;
        }
        // The name tag is created only once, parented under the shared tag container at unit
        // scale.
        if (!m_NameTag)
        {
            m_NameTag = Instantiate(FTKUI.Instance.m_PoiNameTagPrefab);
            m_NameTag.transform.SetParent(FTKUI.Instance.m_PoiNameTags, false);
            m_NameTag.transform.localScale = Vector3.one;

            m_NameTag.Initialize(this);
        }

        m_HexLand.name = m_ID.ToString();

        // The night light is optional. When no child named nightLightHex exists, SetLightIntensity
        // does nothing.
        Transform nightLight = m_HexLand.m_HexInfo.transform.Find("nightLightHex");
        if (nightLight)
        {
            m_NightLight = nightLight.GetComponent<Light>();
        }
        // Initialize toggles the lock effect created here from m_Locked, so Awake must run first.
        InstantiateLockFX(FTKHex.Instance.m_FxQuestLock);
    }
    public override void Initialize()
    {
        base.Initialize();

        m_LockFx.SetActive(m_Locked);

    }
    /// <summary>
    /// A locked town shows a fixed message instead of the menu, and ShowLocationMenu also refuses
    /// locked towns.
    /// </summary>
    public override void PreShowLocationMenu(CharacterOverworld _cow, bool _isStartTurn, ContinueFSM _cfsm)
    {
        if (m_Locked)
        {
            string deniedMessage = "This town is not accessible";
            MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.GlobalMessageCOW, deniedMessage, 0f);
        }
        else
        {
            base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
        }        
    }
    public override bool ShowLocationMenu()
    {
        if (m_Locked)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// While a siege quest exists, opening the menu draws the in-range display and closing it
    /// clears that display.
    /// </summary>
    public override void OnShowLocationMenu(CharacterOverworld _cow)
    {
        if (HasSiegeQuest())
        {
            DrawInRange(true, false, false);
        }        
    }
    public override void OnHideLocationMenu()
    {
        DrawInRange(false, false, false);
    }
    public override bool ShowInRange()
    {
        return HasSiegeQuest();
    }
    public override string GetIDString()
    {
        return m_ID.ToString();
    }
    public override MenuPOIDisplayValues GetMenuDisplayValues()
    {
        MenuPOIDisplayValues menuPOIDisplayValues = new MenuPOIDisplayValues(this);
        if (HasSiegeQuest())
        {
            menuPOIDisplayValues.m_Top = FTKHub.Localized<TextLore>("STR_siegeTownPopup");
            menuPOIDisplayValues.m_Bottom = FTKHub.Localized<TextLore>("STR_siegeLore");
        }        
        else
        {
            menuPOIDisplayValues.m_Top = FTKHub.Localized<TextLore>("STR_" + GetIDString() + "Popup");
            menuPOIDisplayValues.m_Bottom = FTKHub.Localized<TextLore>("STR_TownLore");
        }
        return menuPOIDisplayValues;
    }
    public override MiniHexInfo.PoiProfile GetPOIProfile()
    {
        PoiProfile poiProfile = new PoiProfile();
        poiProfile.m_Title = GetPOIDisplayValue();
        if (HasSiegeQuest())
        {
            poiProfile.m_Effect = FTKHub.Localized<TextLore>("STR_siegeTownPopup");        
        }
        else
        {
            // The effect text key is built from base.GetIDString, not from this class's override.
            poiProfile.m_Effect = FTKHub.Localized<TextInfo>("STR_" + base.GetIDString() + "Effect");
        }
        poiProfile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];
        poiProfile.m_StateLocked = m_Locked;
        return poiProfile;
    }
    public override string GetBuyMenuDisplayTitle()
    {
        return FTKHub.Localized<TextMenu>("STR_TownMarket");
    }

    public TownProperties GetTownProperties()
    {
        return GameDefinition.Instance.GetTownProperties(m_ID);
    }

    /// <summary>
    /// Adds the realm's town multiplier to the shopper's price modifier, then doubles the sum while
    /// the bandit king is active. For example, 1.0 + 0.2 = 1.2 becomes 2.4.
    /// </summary>
    public override float GetCostMultiplier(CharacterOverworld _cow)
    {
        float m = GameDefinition.Instance.GetRealmProperties(m_HexLand.m_HexInfo.m_Realm).m_TownCostMultiplier + _cow.m_CharacterStats.ShopPriceModifier;
        if (HauntManager.IsBanditKingActive())
        {
            m += m;
        }
        return m;
    }
    /// <summary>
    /// Each call adds one unit to every item below its maximum. For example, a maximum of 3 and a
    /// current count of 1 becomes 2, so a full refill takes several calls.
    /// </summary>
    [PunRPC]
    public void RestockItemsRPC()
    {
        foreach (FTK_itembase.ID key in m_ShopItemStock.Keys)
        {
            int current = m_ShopItemStockCurrent.GetItemCount(key);
            int max = m_ShopItemStock[key];
            if (current < max)
            {
                m_ShopItemStockCurrent.Add(key, 1);
            }
        }
    }
    public void SetLightIntensity(float _intensity)
    {
        if (m_NightLight)
        {
            m_NightLight.enabled = _intensity > 0;
            m_NightLight.intensity = _intensity;
        }
    }
    /// <summary>
    /// Every client lowers its counters once per new round, never below zero, and holds them while
    /// a siege quest exists; SyncMembers then pushes the values. Only the master client goes on to
    /// the development cheat, which stocks the market and quests once when the game starts at a
    /// cheat stage.
    /// </summary>
    public override void UpdateTurn(bool _isNewRound)
    {
        base.UpdateTurn(_isNewRound);
        if (_isNewRound)
        {
            if(!HasSiegeQuest())
            {
                m_NewQuestCounter = Mathf.Max(m_NewQuestCounter - 1, 0);
                m_NewShopCounter = Mathf.Max(m_NewShopCounter - 1, 0);
            }
            SyncMembers("m_NewQuestCounter", "m_NewShopCounter");
        }
        if (!IsMasterClient)
        {
            return;
        }
        if (_isNewRound)
        {
            if (FTKVersion.Instance.m_IsDevelopment)
            {
                if (GameCheat.Instance.m_StartGameAt != GameDefinition.KillVexorStage.None)
                {
                    if (!m_CheatStartStock)
                    {
                        m_CheatStartStock = true;
                        UpdateMarketItems();
                        UpdateSideQuest();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rebuilds the market from scratch. Both stock maps are replaced, then filled from the
    /// difficulty's town staples, the realm's staple items, the simple armor for the current item
    /// level and each shop the town entry lists. The stock is then synced and the new-shop icon
    /// counter restarted.
    /// </summary>
    public void UpdateMarketItems()
    {
        m_MarketRefreshHistory++;        
        Debug.Log(GetIDString() + " market refresh: " + m_MarketRefreshHistory);
        m_ShopItemStock = new Dictionary<FTK_itembase.ID, int>();
        m_ShopItemStockCurrent = new ItemContainer();
        foreach (FTK_itembase.ID itemBase in GameFlow.Instance.GetGameDifficulty().m_TownStaples)
        {
            int count = FTK_itemsDB.GetDB().GetEntry(itemBase)._shopStock;
            int cost = FTK_itemsDB.GetDB().GetEntry(itemBase)._goldValue;
            // m_ShopItemStock holds each item's maximum, which RestockItemsRPC refills toward,
            // while m_ShopItemStockCurrent holds what is on sale.
            m_ShopItemStock[itemBase] = count;
            m_ShopItemStockCurrent.Add(itemBase, count);
        }
        foreach (FTK_itembase.ID itemBase in GridEditor.FTK_realmDB.GetDB().GetEntry(m_HexLand.m_HexInfo.m_Realm).m_TownStapleItems)
        {
            int count = FTK_itemsDB.GetDB().GetEntry(itemBase)._shopStock;
            int cost = FTK_itemsDB.GetDB().GetEntry(itemBase)._goldValue;
            m_ShopItemStock[itemBase] = count;
            m_ShopItemStockCurrent.Add(itemBase, count);
        }

        int currentLevel = GameDefinition.Instance.GetGameStage().GetItemLevel();        
        FTK_progressionTier.ID stageTier = GameDefinition.Instance.GetGameStage().GetCurrentProgressionTier();        
        // The armor list is picked by the stage's item level, so the armor on sale follows game
        // progress.
        foreach (FTK_itembase.ID simpleArmor in GameLogic.Instance.m_TownManager.m_SimpleArmorTiers[currentLevel])
        {
            int count = FTK_itemsDB.GetDB().GetEntry(simpleArmor)._shopStock;
            int cost = FTK_itemsDB.GetDB().GetEntry(simpleArmor)._goldValue;
            m_ShopItemStock[simpleArmor] = count;
            m_ShopItemStockCurrent.Add(simpleArmor, count);
        }
        // m_Shops and m_ItemsPerShop are parallel arrays read with the same index.
        for (int i = 0; i < GetTownDBEntry().m_Shops.Length; i++)
        {
            
            GameLogic.Instance.m_TownManager.CreateShopInventory(GetTownDBEntry().m_ItemsPerShop[i], GetTownDBEntry().m_Shops[i], this, true);
        }
        SyncShopStock();
        m_NewShopCounter = VisualParams.Instance.m_NewShopIconRound;
    }
    /// <summary>
    /// Rebuilds the quest list until it holds the town's side-quest count, then sends it to the
    /// other clients, which replace their lists in SyncQuestListRPC.
    /// </summary>
    public void UpdateSideQuest()
    {
        m_QuestRefreshHistory++;
        Debug.Log(GetIDString() + " side quest refresh: " + m_QuestRefreshHistory);
        GameStage stage = GameDefinition.Instance.GetGameStage();
        m_QuestList.Clear();
        int sideQuestCount = GameDefinition.Instance.GetTownProperties(m_ID).m_SideQuestsAvailable;
        List<Quest.Reward> stapleQuestGranted = new List<Quest.Reward>();
        Quest.Reward stapleQuest = Quest.Reward.None;
        int tryCount = 0;
        // A quest that fails to generate is not added, so the loop keeps trying until enough
        // succeed.
        while (m_QuestList.Count < sideQuestCount)
        {
            stapleQuest = Quest.Reward.None;
            // Within a pass, every staple not yet granted that fits this town is marked granted.
            // The quest uses the last one found, because stapleQuest keeps that value. Random
            // staples are never picked here, and later passes find nothing left, so they build
            // quests with None.
            foreach (Quest.Reward key in GameDefinition.Instance.m_StapleQuests.Keys)
            {
                if (stapleQuestGranted.Contains(key))
                {
                    continue;
                }
                switch (GameDefinition.Instance.m_StapleQuests[key].m_AssignTo)
                {
                    case StapleQuestProperties.AssignTo.All:
                        stapleQuest = key;
                        break;
                    case StapleQuestProperties.AssignTo.Capitals:
                        if (GetDBEntry().m_RealmCapital)
                        {
                            stapleQuest = key;
                        }
                        break;
                    case StapleQuestProperties.AssignTo.NonCapitals:
                        if (!GetDBEntry().m_RealmCapital)
                        {
                            stapleQuest = key;
                        }
                        break;
                    case StapleQuestProperties.AssignTo.Random:
                        break;
                }
                if (stapleQuest != Quest.Reward.None)
                {
                    stapleQuestGranted.Add(stapleQuest);
                }
            }
            // Each quest is built from the hex land, the current stage, the quests already in the
            // list and the chosen staple.
            Quest quest = new Quest(m_HexLand, stage, m_QuestList, stapleQuest);
            if (quest.m_GeneratedProperly)
            {
                m_QuestList.Add(quest.m_QuestID);
            }
            tryCount++;
            // After more than 20 tries, Debug.Break pauses the editor on each pass, while the loop
            // itself keeps going.
            if (tryCount > 20)
            {
                Debug.Break();
            }
        }
        ShowMarketRefreshAlert();
        m_NewQuestCounter = VisualParams.Instance.m_NewQuestIconRound;
        // The sender already holds the list, so only the other clients receive it.
        RPCAllButSelf("SyncQuestListRPC", FTKUtil.ListToArray(m_QuestList));
    }
    [PunRPC]
    public void SyncQuestListRPC(int[] _questList)
    {
        ShowMarketRefreshAlert();
        m_QuestList = new List<int>(_questList);
        m_NewQuestCounter = VisualParams.Instance.m_NewQuestIconRound;
    }
    public void RemoveQuest(int _questID)
    {
        RPCAllSelf("RemoveQuestRPC", _questID);
    }
    [PunRPC]
    public void RemoveQuestRPC(int _questID)
    {
        m_QuestTaken++;
        m_QuestList.Clear();
    }
    public FTK_townStats GetDBEntry()
    {
        return FTK_townStatsDB.GetDB().GetEntry(m_ID);
    }
    public void ShowMarketRefreshAlert()
    {
        // No alert is shown on round 0, so the first fill at game start stays silent.
        if (GameFlow.Instance.m_RoundCount == 0)
        {
            return;
        }
        uiGameTrackerHUD.Instance.m_FlagAlert.DisplayFlagAlert(FTKHub.Localized<TextMisc>("STR_townRefresh"));
    }
    /// <summary>
    /// With price scaling, FTKUtil.Price applies the multiplier. Otherwise the base cost times the
    /// multiplier is rounded, so 10 at 1.5 gives 15.
    /// </summary>
    public int GetTownServiceCost(CharacterOverworld _cow, int _baseCost, bool _pricescale)
    {
        if(_pricescale)
        {
            return FTKUtil.Price(_baseCost, GetCostMultiplier(_cow));
        }
        return FTKUtil.RoundToInt(_baseCost * GetCostMultiplier(_cow));

    }
    public override void OnMouseOver()
    {
        m_NameTag.HightlightNameTag();
    }
    public override void OnMouseOff()
    {
        m_NameTag.ResetHighlight();
    }
    public void OnVisitShop(CharacterOverworld _cow)
    {
        uiBuyMenuHud.Instance.EnableMenu(GetPOIDisplayValue(), null, this, _cow.m_FTKPlayerID);
    }
    public void OnFastTravel(CharacterOverworld _cow)
    {
        uiFastTravelMenu.Instance.EnableMenu(GetPOIDisplayValue(), null, this, _cow.m_FTKPlayerID);
    }
    public bool OnFastTravelCheck(CharacterOverworld _cow, bool _isStartOfTurn)
    {
        return false;

    }
    public void OnGetQuest(CharacterOverworld _cow)
    {
        uiGetQuestMenu.Instance.EnableMenu(GetPOIDisplayValue(), null, this, _cow.m_FTKPlayerID);
    }
    public void OnTownService(CharacterOverworld _cow)
    {
        uiTownServiceMenu.Instance.EnableMenu(GetPOIDisplayValue(), null, this, _cow.m_FTKPlayerID);
    }
    /// <summary>
    /// Quest entries are disabled in demo mode, and fight entries are disabled in peep mode.
    /// </summary>
    public override void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
    {
        base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);
        switch (_entry.m_MethodInfo.Name)
        {
            case "OnGetQuest":
                if (GameCheat.Instance.m_DemoMode)
                {
                    _entry.DisableButton();
                }
                break;
            case "OnFight":
                if (_isPeep)
                {
                    _entry.DisableButton();
                }
                break;
        }
    }
    /// <summary>
    /// Reads the same database as GetDBEntry, but looks the entry up by the ID's string form.
    /// </summary>
    public GridEditor.FTK_townStats GetTownDBEntry()
    {
        return GridEditor.FTK_townStatsDB.GetDB().GetEntryByStringID(GetIDString());
    }
}
