/*
 * A map point of interest whose behaviour is chosen by m_ID, which Awake reads from the network
 * instantiation data. The ID selects the art, the sound, the shop stock, costs, when the menu
 * shows and which menu actions apply. When PreShowLocationMenu offers a choice, it keeps the
 * incoming ContinueFSM in m_StoredContinueFSM so the accept handlers can resume that flow later.
 * Activation changes go to every client through the ToggleActivateUtility RPC, and Initialize
 * replays the serialized activation and lock state.
 */
using System.Collections.Generic;
using Google2u;
using GridEditor;
using UnityEngine;

public class MiniHexUtility : MiniHexInfo
{
	/// <summary>
	/// Indices into the PhotonView instantiation data: the utility ID is read at index 3 and the
	/// alternate name at index 4, and COUNT is 5.
	/// </summary>
	public enum InstantiationDataUtility
	{
		UtilityID = 3,
		AlternateNameID,
		COUNT
	}

	[HideInInspector]
	[FTKSerialize]
	public GridEditor.FTK_utility.ID m_ID;

	[FTKSerialize]
	public bool m_UtilityActivated;

	[HideInInspector]
	[FTKSerialize]
	public string m_AlternativeDisplayName;

	/// <summary>
	/// Set only when a fish trade or boat launch choice is offered; the accept handlers and
	/// ChooseRewardCompleteStoredFSM resume it.
	/// </summary>
	private ContinueFSM m_StoredContinueFSM;

	/// <summary>
	/// HasMoreInfo checks this map, and GetMoreInfoString indexes it directly, so GetMoreInfoString
	/// must only run when HasMoreInfo is true or the indexer throws.
	/// </summary>
	public Dictionary<GridEditor.FTK_utility.ID, string> m_EncyclopediaPageIDs = new Dictionary<GridEditor.FTK_utility.ID, string>();

	[HideInInspector]
	private bool m_CheatStartStock;

	public override bool HasMoreInfo
	{
		get
		{
			return m_EncyclopediaPageIDs.ContainsKey(m_ID);
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// m_ID must be set before the GetDBEntry calls below, because they look up the database
		// entry by it.
		m_ID = (FTK_utility.ID)m_PhotonView.instantiationData[(int)InstantiationDataUtility.UtilityID];
		m_EnterSoundEvent = GetDBEntry().m_SoundID;
		AttachGameObject(Object.Instantiate(GetDBEntry().m_ArtAsset), false);
		m_UtilityActivated = false;
		// The lock effect starts hidden; Initialize shows it according to m_Locked.
		InstantiateLockFX(FTKHex.Instance.m_FxQuestLock);
		m_LockFx.SetActive(false);
	}

	public void PopulateShopItems()
	{
		// Both containers are replaced on every call, so earlier stock is discarded; IDs other
		// than the two below end up with empty stock.
		m_ShopItemStock = new Dictionary<FTK_itembase.ID, int>();
		m_ShopItemStockCurrent = new ItemContainer();
		switch (m_ID)
		{
		case FTK_utility.ID.NightMarket:
			GameLogic.Instance.m_TownManager.CreateShopInventory(12, TownManager.ShopType.All, this, false, true, false);
			SyncShopStock();
			break;
		case FTK_utility.ID.Port:
			GameLogic.Instance.m_TownManager.CreateBoatPortInventory(this);
			SyncShopStock();
			break;
		}
	}

	public override void Initialize()
	{
		base.Initialize();
		switch (m_ID)
		{
		case FTK_utility.ID.Port:
		{
			// Picks the water neighbour with the largest world z; with water neighbours at z 4 and
			// 7, the one at 7 wins and the art turns to face it.
			Transform waterTarget = null;
			foreach (HexLand neighbor in m_HexLand.m_Neighbors)
			{
				if (neighbor && neighbor.IsWater())
				{
					if (!waterTarget || neighbor.transform.position.z > waterTarget.position.z)
					{
						waterTarget = neighbor.transform;
					}
				}
			}
			if (waterTarget)
			{
				m_AttachedObject.transform.LookAt(waterTarget);
			}
			else
			{
				// With no water neighbour the art keeps its spawned rotation.
				Debug.LogError("MiniHexUtility Initialize Error");
			}
			// The dock name key comes from instantiation index 4 and is localized through
			// BoatDockNames; GetPOIDisplayValue then prefers it over the base name.
			m_AlternativeDisplayName = FTKHub.Localized<BoatDockNames>((string)m_PhotonView.instantiationData[(int)InstantiationDataUtility.AlternateNameID]);
			break;
		}
		case FTK_utility.ID.KrakenWard:
		case FTK_utility.ID.StoneTable:
			// These utilities show their active effect only while not yet activated.
			ActiveFxToggle(!m_UtilityActivated, false);
			break;
		}
		PoiEffectToggle(m_UtilityActivated);
		if (m_UtilityActivated)
		{
			// Replays activation with the hex deactivated, which also turns the active effect off.
			ToggleActivateUtility(true, true);
		}
		m_LockFx.SetActive(m_Locked);
		// A lock overrides any earlier effect state, so a locked utility never shows the active
		// effect.
		if (m_Locked)
		{
			ActiveFxToggle(false, false);
		}
	}

	public FTK_utility GetDBEntry()
	{
		return FTK_utilityDB.GetDB().GetEntry(m_ID);
	}

	public override string GetIDString()
	{
		return base.GetIDString() + m_ID.ToString();
	}

	public override string GetMoreInfoString()
	{
		return m_EncyclopediaPageIDs[m_ID];
	}

	public override string GetPOIDisplayValue()
	{
		if (!string.IsNullOrEmpty(m_AlternativeDisplayName))
		{
			return m_AlternativeDisplayName;
		}
		return base.GetPOIDisplayValue();
	}

	public override PoiProfile GetPOIProfile()
	{
		PoiProfile profile = new PoiProfile();
		profile.m_Title = GetPOIDisplayValue();
		// GetIDString appends m_ID to the base string, so for the Port the key ends in
		// "PortEffect".
		profile.m_Effect = FTKHub.Localized<TextInfo>("STR_" + GetIDString() + "Effect");
		profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];
		// A deactivated stone table reads as used and cleared, and any other deactivated utility
		// reads as locked. Otherwise an activated one reads as active. m_Locked is applied
		// afterwards on its own, so a profile can be both active and locked.
		if (m_Deactivated)
		{
			if (m_ID == FTK_utility.ID.StoneTable)
			{
				profile.m_Effect = FTKHub.Localized<TextInfo>("STR_PoiUsedEffect");
				profile.m_StateCleared = true;
			}
			else
			{
				profile.m_StateLocked = true;
			}
		}
		else if (m_UtilityActivated)
		{
			profile.m_StateActive = true;
		}
		if (m_Locked)
		{
			profile.m_StateLocked = true;
		}
		return profile;
	}

	public override int GetCost(CharacterOverworld _cow)
	{
		if (m_ID == FTK_utility.ID.Port)
		{
			// Only the Port has a cost. Its multiplier is 1, because only the NightMarket has
			// another one, so this is the base repair cost priced at 1x.
			return FTKUtil.Price(GameLogic.Instance.m_MiscManager.m_BaseBoatRepairCost, GetCostMultiplier(_cow), true);
		}
		return 0;
	}

	public override float GetCostMultiplier(CharacterOverworld _cow)
	{
		if (m_ID == FTK_utility.ID.NightMarket)
		{
			// The terms are added: a merchant multiplier of 1.2 and a shop modifier of -0.1 give
			// 1.1.
			return GameLogic.Instance.m_MiniEncounterManager.m_MerchantCostMultiplier + _cow.m_CharacterStats.ShopPriceModifier;
		}
		return 1f;
	}

	public override bool ShowLocationMenu()
	{
		switch (m_ID)
		{
		case FTK_utility.ID.NightMarket:
			return FTKHub.Instance.m_TimeOfDayProperties.IsItNight();
		case FTK_utility.ID.KrakenWard:
			// The kraken ward hides its menu while it rains or once it is activated. The named
			// cases ignore m_Locked and m_Deactivated; only the default checks them.
			if (GameLogic.Instance.m_WeatherManager.IsItRaining() || m_UtilityActivated)
			{
				return false;
			}
			return true;
		case FTK_utility.ID.StoneTable:
			return !m_UtilityActivated;
		default:
			return !m_Locked && !m_Deactivated;
		}
	}

	public override void PreShowLocationMenu(CharacterOverworld _cow, bool _isStartTurn, ContinueFSM _cfsm)
	{
		// A locked utility skips all the special messages below and goes straight to the base
		// behaviour.
		if (m_Locked)
		{
			base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
			return;
		}
		bool showMessage = false;
		bool offerFishTrade = false;
		bool offerBoatLaunch = false;
		string message = string.Empty;
		switch (m_ID)
		{
		case FTK_utility.ID.NightMarket:
			if (!FTKHub.Instance.m_TimeOfDayProperties.IsItNight())
			{
				showMessage = true;
				message = FTKHub.Localized<TextMisc>("STR_ClosedDuringDay");
				string keyInfo = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, GetPOIDisplayValue());
				message = string.Format(message, keyInfo);
			}
			else if (_cow.HasInventoryItem(FTK_itembase.ID.conPrismaticFish))
			{
				showMessage = true;
				offerFishTrade = true;
				message = FTKHub.Localized<TextMisc>("STR_PrismaticFish");
				string keyInfo = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, FTKHub.Instance.GetItemDisplayName(FTK_itembase.ID.conPrismaticFish));
				message = string.Format(message, keyInfo);
			}
			break;
		case FTK_utility.ID.KrakenWard:
			if (GameLogic.Instance.m_WeatherManager.IsItRaining())
			{
				showMessage = true;
				message = FTKHub.Localized<TextMisc>("STR_KrakenWardRaining");
				string keyInfo = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, GetPOIDisplayValue());
				message = string.Format(message, keyInfo);
			}
			else if (m_UtilityActivated)
			{
				showMessage = true;
				message = FTKHub.Localized<TextMisc>("STR_KrakenWardActivated");
				string keyInfo = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, GetPOIDisplayValue());
				message = string.Format(message, keyInfo);
			}
			break;
		case FTK_utility.ID.Port:
			if (_cow.HasInventoryItem(FTK_itembase.ID.boat) && m_HexLand.HasVacantWaterNeighbor())
			{
				showMessage = true;
				offerBoatLaunch = true;
				message = FTKHub.Localized<TextMisc>("STR_LaunchBoatMessage");
				string keyInfo = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, FTKHub.Instance.GetItemDisplayName(FTK_itembase.ID.boat));
				message = string.Format(message, keyInfo);
			}
			break;
		}
		// With no message, the base class handles entry. With a choice, the original _cfsm is the
		// second continuation and is also stored so the accept handler can resume it.
		if (showMessage)
		{
			if (offerFishTrade)
			{
				ContinueFSM accept = new ContinueFSM(OnAcceptTradePrismaticFish, ContinueFSM.WaitClients.Self);
				m_StoredContinueFSM = _cfsm;
				FTKUI.Instance.m_GlobalMessage.InitializeChoiceMessage(message, accept, _cfsm, 0f);
			}
			else if (offerBoatLaunch)
			{
				ContinueFSM accept = new ContinueFSM(OnAcceptBoatLaunch, ContinueFSM.WaitClients.Self);
				m_StoredContinueFSM = _cfsm;
				FTKUI.Instance.m_GlobalMessage.InitializeChoiceMessage(message, accept, _cfsm, 0f);
			}
			else
			{
				// A plain notice goes through the coordinator with _cfsm, so the flow goes on
				// after it is shown.
				MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.GlobalMessageCOW, new object[] { message, 0f });
			}
		}
		else
		{
			base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
		}
	}

	public void OnAcceptTradePrismaticFish()
	{
		// The fish is taken from the current character first, then the FishMarket reward choice
		// opens. Its completion resumes the stored flow.
		GameLogic.Instance.GetCurrentCOW().RemoveItemFromBackpack(FTK_itembase.ID.conPrismaticFish);
		string title = FTKHub.Localized<TextMenu>("STR_Choose");
		MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(new System.Action<object>(ChooseRewardCompleteStoredFSM), ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.ChooseReward, new object[] { title, FTK_chooseReward.ID.FishMarket });
	}

	public void OnAcceptBoatLaunch()
	{
		CharacterOverworld cow = GameLogic.Instance.GetCurrentCOW();
		cow.RemoveItemFromBackpack(FTK_itembase.ID.boat);
		// Uses the BuyDoneRPC path on all clients for the boat item, then resumes the flow stored
		// by PreShowLocationMenu.
		RPCAllSelf("BuyDoneRPC", new object[] { cow.m_FTKPlayerID, FTK_itembase.ID.boat, 0, false });
		m_StoredContinueFSM.Continue(null);
	}

	/// <summary>
	/// Runs on every client through RPCAllSelf. The second flag decides between deactivating the
	/// hex with the effect off and activating it with the effect on.
	/// </summary>
	[PunRPC]
	public void ToggleActivateUtility(bool _toggle, bool _deactivateHex)
	{
		m_UtilityActivated = _toggle;
		PoiEffectToggle(_toggle);
		if (_deactivateHex)
		{
			ActiveFxToggle(false, false);
			DeactivateHex();
		}
		else
		{
			ActiveFxToggle(true, false);
			ActivateHex();
		}
	}

	public void OnActivateKrakenWard(CharacterOverworld _cow)
	{
		RPCAllSelf("ToggleActivateUtility", new object[] { true, true });
		uiLocationMenuDisplay.Instance.StartShutdown(null);
	}

	public bool OnActivateKrakenWardCheck(CharacterOverworld _cow, bool _isStartOfTurn)
	{
		return m_ID == FTK_utility.ID.KrakenWard && !m_UtilityActivated;
	}

	public void OnUseStoneTable(CharacterOverworld _cow)
	{
		// Using the table costs 20 max HP and spends it for everyone. The menu is only hidden
		// while the CultDevice1 reward is chosen, and ChooseRewardComplete then sends the menu FSM
		// its "Shutdown" event.
		_cow.m_CharacterStats.AugmentCharacterOther(FTK_miniEncounter.TrainerType.MaxHP, -20f);
		RPCAllSelf("ToggleActivateUtility", new object[] { true, true });
		uiLocationMenuDisplay.Instance.HideTemporarily();
		string title = FTKHub.Localized<TextMenu>("STR_Choose");
		MessageCoordinator.Instance.CoordinateMsg(new ContinueFSM(new System.Action<object>(ChooseRewardComplete), ContinueFSM.WaitClients.Self), MessageCoordinator.MessageType.ChooseReward, new object[] { title, FTK_chooseReward.ID.CultDevice1 });
	}

	private void ChooseRewardComplete(object _v)
	{
		uiChooseRewardMenu.AcceptChooseReward(_v, new ContinueFSM(uiLocationMenuDisplay.Instance.m_FSM.Fsm, "Shutdown", ContinueFSM.WaitClients.Self));
	}

	private void ChooseRewardCompleteStoredFSM(object _v)
	{
		uiChooseRewardMenu.AcceptChooseReward(_v, m_StoredContinueFSM);
	}

	public bool OnUseStoneTableCheck(CharacterOverworld _cow, bool _isStartOfTurn)
	{
		return m_ID == FTK_utility.ID.StoneTable;
	}

	public void OnPurchaseBoat(CharacterOverworld _cow)
	{
		uiBuyMenuHud.Instance.EnableMenu(GetPOIDisplayValue(), null, this, _cow.m_FTKPlayerID);
	}

	public bool OnPurchaseBoatCheck(CharacterOverworld _cow, bool _isStartOfTurn)
	{
		return m_ID == FTK_utility.ID.Port;
	}

	public void OnRepairBoat(CharacterOverworld _cow)
	{
		// Gold is charged before the first damaged adjacent boat is repaired.
		// SetMenuEntryAppearance disables this entry when no such boat exists.
		if (_cow.m_CharacterStats.CanAfford(GetCost(_cow)))
		{
			_cow.m_CharacterStats.ChangeGold(-GetCost(_cow), true, true);
			MiniHexBoat boat = GetBrokenAreaBoat();
			if (boat)
			{
				boat.RPCAllSelf("RepairBoat", null);
			}
			OnLeaveOrEndTurn(_cow);
		}
	}

	public bool OnRepairBoatCheck(CharacterOverworld _cow, bool _isStartOfTurn)
	{
		return m_ID == FTK_utility.ID.Port;
	}

	public void OnEnterNightMarket(CharacterOverworld _cow)
	{
		uiBuyMenuHud.Instance.EnableMenu(GetPOIDisplayValue(), null, this, FTKPlayerID.Null);
	}

	public bool OnEnterNightMarketCheck(CharacterOverworld _cow, bool _isStartOfTurn)
	{
		return m_ID == FTK_utility.ID.NightMarket;
	}

	public override void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
	{
		base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);
		string methodName = _entry.m_MethodInfo.Name;
		// Entries are matched by method name string, so renaming OnRepairBoat stops this check
		// from applying. The entry is disabled when peeking, when unaffordable or when no adjacent
		// boat is damaged.
		if (methodName == "OnRepairBoat")
		{
			if (_isPeep || !_cow.m_CharacterStats.CanAfford(GetCost(_cow)))
			{
				_entry.DisableButton();
			}
			else if (GetBrokenAreaBoat() == null)
			{
				_entry.DisableButton();
			}
		}
	}

	/// <summary>
	/// Returns the first neighbouring boat below full health, or null.
	/// </summary>
	public MiniHexBoat GetBrokenAreaBoat()
	{
		foreach (HexLand neighbor in m_HexLand.m_Neighbors)
		{
			if (neighbor && neighbor.m_POI && neighbor.m_POI is MiniHexBoat)
			{
				MiniHexBoat boat = (MiniHexBoat)neighbor.m_POI;
				if (boat.m_Health < boat.m_FullHealth)
				{
					return boat;
				}
			}
		}
		return null;
	}

	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
		// Restocks when the round count is a multiple of RoundsPerDay; with 4 rounds per day, that
		// is rounds 4, 8 and 12.
		if (_isNewRound && GameFlow.Instance.m_RoundCount % GameFlow.Instance.RoundsPerDay == 0)
		{
			PopulateShopItems();
		}
	}

	public override bool ShowInRange()
	{
		return m_ID == FTK_utility.ID.KrakenWard;
	}

	public override int GetInRangeRadius(bool _enemyAmbushed)
	{
		// Returns the kraken radius for any ID, but ShowInRange is true only for the kraken ward.
		return GameFlow.Instance.m_KrakenWardRadius;
	}

	public override void GetPickupRange(List<HexLand> _list)
	{
		// For other IDs the list is left unchanged.
		if (m_ID == FTK_utility.ID.KrakenWard)
		{
			m_HexLand.GetRange(GameFlow.Instance.m_KrakenWardRadius, HexLand.SelectType.All, _list);
		}
	}
}
