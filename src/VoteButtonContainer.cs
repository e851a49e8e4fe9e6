/*
 * Builds and shows the encounter vote buttons for one character's HUD. Awake indexes the child
 * VoteButtons by option and subscribes to inventory and equipment events. Show(VoteType) works out
 * which options fit the vote type and the character's items and location, and records which
 * options need an item. It then passes that list to Show(list, ...), which turns matching buttons
 * on, labels them and links them for up/down navigation. m_VoteType remembers the open vote so
 * RefreshVoteButtons can rebuild it when the character's items change; Hide sets it back to None,
 * which makes a refresh do nothing.
 */
using System;
using Google2u;
using GridEditor;
using UnityEngine;
using UnityEngine.UI;

public class VoteButtonContainer : MonoBehaviour
{
	/// <summary>
	/// Supplies the character (m_Cow) whose inventory, skills and location decide the options
	/// offered.
	/// </summary>
	public uiPlayerMainHud m_PlayerHud;
	public Text m_Prompt;
	/// <summary>
	/// Filled in Awake with inactive children included, because Hide and Show keep switching the
	/// buttons off and on.
	/// </summary>
	private VoteButton[] m_VoteButtons;
	[NonSerialized]
	public EncounterSessionMC.VoteType m_VoteType = EncounterSessionMC.VoteType.None;
	[NonSerialized]
	public System.Collections.Generic.Dictionary<VoteButton.VoteOption, VoteButton> m_VoteButtonTable;
	
	private Image m_Background;
	//required item for each vote button
	private System.Collections.Generic.Dictionary<VoteButton.VoteOption, FTK_itembase.ID> m_RequiredItemAssociation = new System.Collections.Generic.Dictionary<VoteButton.VoteOption, FTK_itembase.ID>();
	/// <summary>
	/// Ids returned by event registration; -1 means not registered, and OnDestroy skips those.
	/// </summary>
	private int m_AddEventID = -1;
	private int m_RemoveEventID = -1;
	private int m_EquipItemID = -1;
	private int m_UneqipItemId = -1;

	private void Awake()
	{
		// Visibility is handled by Hide and Show through the background, prompt and buttons, so
		// the container object itself stays active.
		this.gameObject.SetActive(true);
		this.m_VoteButtonTable = new System.Collections.Generic.Dictionary<VoteButton.VoteOption, VoteButton>();
		this.m_VoteButtons = this.GetComponentsInChildren<VoteButton>(true);
		foreach (VoteButton voteButton in this.m_VoteButtons)
		{
			this.m_VoteButtonTable[voteButton.m_Option] = voteButton;
		}
		// All four events route to the payload overload of RefreshVoteButtons, because many
		// options depend on what the character holds or wears.
		this.m_AddEventID = FTKHub.Instance.m_Events.RegisterEvent("oncowinvadd", RefreshVoteButtons);
		this.m_RemoveEventID = FTKHub.Instance.m_Events.RegisterEvent("oncowinvremove", RefreshVoteButtons);
		
		this.m_EquipItemID = FTKHub.Instance.m_Events.RegisterEvent("oncowequip",RefreshVoteButtons);
		this.m_UneqipItemId = FTKHub.Instance.m_Events.RegisterEvent("oncowunequip",RefreshVoteButtons);

		this.m_Background = this.GetComponent<Image>();
	}

	private void OnDestroy()
	{
		// The hub may already be gone during teardown; Unity's null check on the object guards the
		// unregister calls.
		if (FTKHub.Instance)
		{
			if (this.m_AddEventID != -1)
			{
				FTKHub.Instance.m_Events.UnregisterEventById(this.m_AddEventID);
			}
			if (this.m_RemoveEventID != -1)
			{
				FTKHub.Instance.m_Events.UnregisterEventById(this.m_RemoveEventID);
			}
			if (this.m_EquipItemID != -1)
			{
				FTKHub.Instance.m_Events.UnregisterEventById(this.m_EquipItemID);
			}
			if (this.m_UneqipItemId != -1)
			{
				FTKHub.Instance.m_Events.UnregisterEventById(this.m_UneqipItemId);
			}
		}
	}

	private void Start()
	{
		// Runs after Awake has built the button table, so every button starts hidden.
		this.Hide();
	}

	/// <summary>
	/// Shows only the waiting or deciding prompt with the background off; buttons and m_VoteType
	/// are left as they are.
	/// </summary>
	public void ShowDeciding(EncounterSessionMC.VoteType _voteType)
	{
		this.m_Background.enabled = false;
		this.m_Prompt.gameObject.SetActive(true);
		if (_voteType == EncounterSessionMC.VoteType.Ready)
		{
			this.m_Prompt.text = FTKHub.Localized<TextMenu>("STR_voteButtonsWaiting");
		}
		else
		{
			this.m_Prompt.text = FTKHub.Localized<TextMenu>("STR_voteButtonsDeciding");
		}
	}

	public void Show(EncounterSessionMC.VoteType _voteType)
	{
		this.m_Background.enabled = true;
		this.m_VoteType = _voteType;
		// Cleared first so only the item needs of this vote reach the buttons.
		this.m_RequiredItemAssociation.Clear();
		if (_voteType == EncounterSessionMC.VoteType.Ready)
		{
			this.m_Prompt.gameObject.SetActive(false);
		}
		else
		{
			this.m_Prompt.text = FTKHub.Localized<TextMenu>("STR_voteButtonsChooseAnAction");
			this.m_Prompt.gameObject.SetActive(true);
		}
		// Only used as a set in Show(list, ...): its order does not decide button order, which
		// follows the child hierarchy.
		System.Collections.Generic.List<VoteButton.VoteOption> voteOptions = new System.Collections.Generic.List<VoteButton.VoteOption>();
		CharacterOverworld cow = this.m_PlayerHud.m_Cow;
		if (_voteType == EncounterSessionMC.VoteType.Loot)
		{
			string lootItem = EncounterSession.Instance.m_LootItem;
			// Loot ids are sorted by substring; gold offers Share only when more than one
			// character is in the session, e.g. two characters give Collect, Share, Pass, and one
			// gives Collect, Pass.
			if (lootItem.Contains("_gold_"))
			{
				voteOptions.Add(VoteButton.VoteOption.Collect);
				if (EncounterSession.Instance.GetActiveSessionCows().Count > 1)
				{
					voteOptions.Add(VoteButton.VoteOption.Share);
				}
				voteOptions.Add(VoteButton.VoteOption.Pass);
			}
			else if (lootItem.Contains("_xp_"))
			{
				voteOptions.Add(VoteButton.VoteOption.Collect);
			}
			else if (lootItem.Contains("_lore_") || lootItem.Contains("_chaos_") || lootItem.Contains("_life_"))
			{
				voteOptions.Add(VoteButton.VoteOption.Collect);
			}
			else
			{
				// Any other loot is looked up as an item; the six equipment types get Equip.
				FTK_itembase.ID lootItemID = FTK_itembase.GetEnum(lootItem);
				FTK_itembase itemBase = FTK_itembase.GetItemBase(lootItemID);
				if (itemBase.m_ObjectType == FTK_itembase.ObjectType.armor || itemBase.m_ObjectType == FTK_itembase.ObjectType.boots || itemBase.m_ObjectType == FTK_itembase.ObjectType.helmet || itemBase.m_ObjectType == FTK_itembase.ObjectType.weapon || itemBase.m_ObjectType == FTK_itembase.ObjectType.trinket || itemBase.m_ObjectType == FTK_itembase.ObjectType.necklace)
				{
					voteOptions.Add(VoteButton.VoteOption.Collect);
					voteOptions.Add(VoteButton.VoteOption.Equip);
					voteOptions.Add(VoteButton.VoteOption.Pass);
				}
				else if (itemBase.m_ObjectType == FTK_itembase.ObjectType.shield)
				{
					FTK_weaponStats2 weaponStats = FTK_weaponStats2DB.Get(cow.m_WeaponID);
					// A shield is offered without Equip while the character's current weapon takes
					// both hands.
					if (weaponStats.m_ObjectSlot == FTK_itembase.ObjectSlot.twoHands)
					{
						voteOptions.Add(VoteButton.VoteOption.Collect);
						voteOptions.Add(VoteButton.VoteOption.Pass);
					}
					else
					{
						voteOptions.Add(VoteButton.VoteOption.Collect);
						voteOptions.Add(VoteButton.VoteOption.Equip);
						voteOptions.Add(VoteButton.VoteOption.Pass);
					}
				}
				else if (itemBase.m_Beltable && cow.m_PlayerInventory.m_ContainerBelt.CanAdd(lootItemID))
				{
					if (itemBase.m_Useable && FTKItemName.FTKItem.Get(lootItemID).CanUse(cow, true))
					{
						voteOptions.Add(VoteButton.VoteOption.Collect);
						voteOptions.Add(VoteButton.VoteOption.Use);
						voteOptions.Add(VoteButton.VoteOption.Pass);
					}
					else
					{
						voteOptions.Add(VoteButton.VoteOption.Collect);
						voteOptions.Add(VoteButton.VoteOption.Pass);
					}
				}
				else if (itemBase.m_ItemRarity == FTK_itemRarityLevel.ID.quest || GameLogic.Instance.m_CantSellOrDiscardItems.Contains(lootItemID))
				{
					voteOptions.Add(VoteButton.VoteOption.Collect);
				}
				else if (itemBase.m_Useable && FTKItemName.FTKItem.Get(lootItemID).CanUse(cow, true))
				{
					voteOptions.Add(VoteButton.VoteOption.Collect);
					voteOptions.Add(VoteButton.VoteOption.Use);
					voteOptions.Add(VoteButton.VoteOption.Pass);
				}
				else
				{
					voteOptions.Add(VoteButton.VoteOption.Collect);
					voteOptions.Add(VoteButton.VoteOption.Pass);
				}
			}
		}
		else if (_voteType == EncounterSessionMC.VoteType.Locked)
		{
			// Unlocked is tied to lockpicks here even though it is offered whether or not the
			// character has any.
			this.m_RequiredItemAssociation[VoteButton.VoteOption.Unlocked] = FTK_itembase.ID.conLockpicks;
			if (cow.HasInventoryItem(FTK_itembase.ID.scrollidentify))
			{
				voteOptions.Add(VoteButton.VoteOption.Identify);
				voteOptions.Add(VoteButton.VoteOption.Unlocked);
				voteOptions.Add(VoteButton.VoteOption.Pass);
				this.m_RequiredItemAssociation[VoteButton.VoteOption.Identify] = FTK_itembase.ID.scrollidentify;
			}
			else
			{
				voteOptions.Add(VoteButton.VoteOption.Unlocked);
				voteOptions.Add(VoteButton.VoteOption.Pass);
			}
		}
		else if (_voteType == EncounterSessionMC.VoteType.NPC)
		{
			bool allowIdentify = true;
			bool allowPass = true;
			// In a royal chest mini dungeon both Identify and Pass are withheld, leaving Open as
			// the only option.
			if (cow.m_HexLand.GetPOI())
			{
				if (cow.m_HexLand.GetPOI() is MiniHexDungeon)
				{
					MiniHexDungeon miniHexDungeon = (MiniHexDungeon)cow.m_HexLand.GetPOI();
					if (miniHexDungeon.m_EncounterType == MiniHexDungeon.EncounterType.RoyalChest)
					{
						allowIdentify = false;
						allowPass = false;
					}
				}
			}
			if (allowIdentify && cow.HasInventoryItem(FTK_itembase.ID.scrollidentify))
			{
				voteOptions.Add(VoteButton.VoteOption.Identify);
				this.m_RequiredItemAssociation[VoteButton.VoteOption.Identify] = FTK_itembase.ID.scrollidentify;
			}
			voteOptions.Add(VoteButton.VoteOption.Open);
			if (allowPass)
			{
				voteOptions.Add(VoteButton.VoteOption.Pass);
			}
		}
		else if (_voteType == EncounterSessionMC.VoteType.LockedDoor)
		{
			// Pass is offered only in online or local multiplayer; a solo player must choose among
			// the others.
			if (GameLogic.Instance.IsMultiplayer() || GameLogic.Instance.IsLocalMultiplayer())
			{
				if (cow.HasInventoryItem(FTK_itembase.ID.conLockpicks))
				{
					voteOptions.Add(VoteButton.VoteOption.Unlocked);
					voteOptions.Add(VoteButton.VoteOption.Knockdown);
					voteOptions.Add(VoteButton.VoteOption.Pass);
					this.m_RequiredItemAssociation[VoteButton.VoteOption.Unlocked] = FTK_itembase.ID.conLockpicks;
				}
				else
				{
					voteOptions.Add(VoteButton.VoteOption.Knockdown);
					voteOptions.Add(VoteButton.VoteOption.Pass);
				}
			}
			else if (cow.HasInventoryItem(FTK_itembase.ID.conLockpicks))
			{
				voteOptions.Add(VoteButton.VoteOption.Unlocked);
				voteOptions.Add(VoteButton.VoteOption.Knockdown);
				this.m_RequiredItemAssociation[VoteButton.VoteOption.Unlocked] = FTK_itembase.ID.conLockpicks;
			}
			else
			{
				voteOptions.Add(VoteButton.VoteOption.Knockdown);
			}
		}
		else if (_voteType == EncounterSessionMC.VoteType.Trap)
		{
			if (GameLogic.Instance.IsMultiplayer() || GameLogic.Instance.IsLocalMultiplayer())
			{
				// Destroy appears only when the character holds conGolfwaxit, which is then tied
				// to that button; the multiplayer rule for Pass matches LockedDoor.
				if (cow.HasInventoryItem(FTK_itembase.ID.conGolfwaxit))
				{
					voteOptions.Add(VoteButton.VoteOption.Destroy);
					voteOptions.Add(VoteButton.VoteOption.Disarm);
					voteOptions.Add(VoteButton.VoteOption.Proceed);
					voteOptions.Add(VoteButton.VoteOption.Pass);
					this.m_RequiredItemAssociation[VoteButton.VoteOption.Destroy] = FTK_itembase.ID.conGolfwaxit;
				}
				else
				{
					voteOptions.Add(VoteButton.VoteOption.Disarm);
					voteOptions.Add(VoteButton.VoteOption.Proceed);
					voteOptions.Add(VoteButton.VoteOption.Pass);
				}
			}
			else if (cow.HasInventoryItem(FTK_itembase.ID.conGolfwaxit))
			{
				voteOptions.Add(VoteButton.VoteOption.Destroy);
				voteOptions.Add(VoteButton.VoteOption.Disarm);
				voteOptions.Add(VoteButton.VoteOption.Proceed);
				this.m_RequiredItemAssociation[VoteButton.VoteOption.Destroy] = FTK_itembase.ID.conGolfwaxit;
			}
			else
			{
				voteOptions.Add(VoteButton.VoteOption.Disarm);
				voteOptions.Add(VoteButton.VoteOption.Proceed);
			}
		}
		else if (_voteType == EncounterSessionMC.VoteType.Attempt)
		{
			voteOptions.Add(VoteButton.VoteOption.Attempt);
			// Pass starts disallowed; multiplayer always allows it, and solo play allows it only
			// in a dungeon mini encounter whose entry has m_CanPass set.
			bool allowPass = false;
			if (GameLogic.Instance.IsMultiplayer() || GameLogic.Instance.IsLocalMultiplayer())
			{
				allowPass = true;
			}
			else if (cow.m_HexLand.GetPOI() && cow.m_HexLand.GetPOI() is MiniHexDungeon)
			{
				MiniHexDungeon miniHexDungeon = (MiniHexDungeon)cow.m_HexLand.GetPOI();
				if (miniHexDungeon.m_EncounterType == MiniHexDungeon.EncounterType.DungeonMiniEncounter)
				{
					FTK_dungeonMiniEncounter entry = FTK_dungeonMiniEncounterDB.GetDB().GetEntry(miniHexDungeon.m_CurrentDungeonMiniEncounter);
					allowPass = entry.m_CanPass;
				}
			}
			if (allowPass)
			{
				voteOptions.Add(VoteButton.VoteOption.Pass);
			}
		}
		else if (_voteType == EncounterSessionMC.VoteType.Ready)
		{
			voteOptions.Add(VoteButton.VoteOption.Ready);
			if (cow.CanPartyHeal())
			{
				// Insert(0) has no effect on display order, because the list is only checked for
				// membership.
				voteOptions.Insert(0, VoteButton.VoteOption.PartyHeal);
				this.m_RequiredItemAssociation[VoteButton.VoteOption.PartyHeal] = FTK_itembase.ID.herbGodsbeard1;
			}
			if (cow.m_HexLand.GetPOI() && cow.m_HexLand.GetPOI() is MiniHexDungeon)
			{
				MiniHexDungeon miniHexDungeon = (MiniHexDungeon)cow.m_HexLand.GetPOI();
				if (miniHexDungeon.m_EncounterType == MiniHexDungeon.EncounterType.Stair && cow.HasInventoryItem(FTK_itembase.ID.conTinderbox))
				{
					voteOptions.Insert(0, VoteButton.VoteOption.DungeonRest);
					this.m_RequiredItemAssociation[VoteButton.VoteOption.DungeonRest] = FTK_itembase.ID.conTinderbox;
				}
			}
		}
		else if (_voteType == EncounterSessionMC.VoteType.Shop)
		{
			voteOptions.Add(VoteButton.VoteOption.Shop);
			voteOptions.Add(VoteButton.VoteOption.Pass);
		}
		this.Show(voteOptions, _voteType, cow);
	}

	public void Show(System.Collections.Generic.List<VoteButton.VoteOption> options, EncounterSessionMC.VoteType _voteype, CharacterOverworld _cow)
	{
		// Shown buttons are added to this shared input focus below.
		FTKInputFocus voteInputFocus = EncounterSession.Instance.m_VoteInputFocus;
		foreach (System.Collections.Generic.KeyValuePair<VoteButton.VoteOption, VoteButton> keyValuePair in this.m_VoteButtonTable)
		{
			bool isOffered = false;
			foreach (VoteButton.VoteOption voteOption in options)
			{
				// Clears any item from a previous vote; offered options get theirs back from
				// m_RequiredItemAssociation below.
				keyValuePair.Value.m_AssociatedItem = FTK_itembase.ID.None;
				if (keyValuePair.Value.m_Option == voteOption)
				{
					isOffered = true;
					break;
				}
			}
			keyValuePair.Value.gameObject.SetActive(isOffered);
            {
                // Stays false except for Disarm, Knockdown and Proceed, where the character's
                // matching skill sets it; every offered button gets the result.
                bool isCharacterAbility = false;
                if (isOffered)
				{
					if (this.m_RequiredItemAssociation.ContainsKey(keyValuePair.Key))
					{
						keyValuePair.Value.m_AssociatedItem = this.m_RequiredItemAssociation[keyValuePair.Key];
					}
					if (keyValuePair.Key == VoteButton.VoteOption.Disarm)
					{
						isCharacterAbility = _cow.m_CharacterStats.m_CharacterSkills.m_TrapDisarm;
					}
					else if (keyValuePair.Key == VoteButton.VoteOption.Knockdown)
					{
						isCharacterAbility = _cow.m_CharacterStats.m_CharacterSkills.m_DoorBash;
					}
					else if (keyValuePair.Key == VoteButton.VoteOption.Proceed)
					{
						isCharacterAbility = _cow.m_CharacterStats.m_CharacterSkills.m_TrapProceed;
					}
					else if (keyValuePair.Key == VoteButton.VoteOption.Attempt)
					{
						// Inside a dungeon the Attempt label becomes the localized display text of
						// the current dungeon encounter's entry.
						if (_cow.IsInDungeon())
						{
							DioramaDungeon dioramaDungeon = FTKHub.Instance.GetDioramaDungeon();
							this.m_VoteButtonTable[keyValuePair.Key].GetComponentInChildren<Text>().text = FTKHub.Localized<TextMenu>(dioramaDungeon.m_DungeonEncounter.GetDBEntry().m_DisplayButton).ToUpper();
						}
					}
					else if (keyValuePair.Key == VoteButton.VoteOption.Pass)
					{
						// In Loot votes the label reads Discard in normal mode, and in other modes
						// only for the last player in the vote queue: with three queued players,
						// index 2 sees Discard and index 0 sees Pass.
						string passLabel = FTKHub.Localized<TextMenu>("STR_buttonPass").ToUpper();
						if (this.m_VoteType == EncounterSessionMC.VoteType.Loot)
						{
							string discardLabel = FTKHub.Localized<TextMenu>("STR_buttonDiscard").ToUpper();
							if (GameLogic.Instance.m_GameMode == GameLogic.GameMode.kNormal)
							{
								passLabel = discardLabel;
							}
							else
							{
								int queueIndex = EncounterSessionMC.Instance.m_VoteQueue.FindIndex((FTKPlayerID t) => t == _cow.m_FTKPlayerID);
								if (queueIndex == EncounterSessionMC.Instance.m_VoteQueue.Count - 1)
								{
									passLabel = discardLabel;
								}
							}
							this.m_VoteButtonTable[keyValuePair.Key].GetComponentInChildren<Text>().text = passLabel;
						}
						else
						{
							this.m_VoteButtonTable[keyValuePair.Key].GetComponentInChildren<Text>().text = passLabel;
						}
					}
					else if (keyValuePair.Key == VoteButton.VoteOption.Shop)
					{
					}
					this.m_VoteButtonTable[keyValuePair.Key].SetAsCharacterAbility(isCharacterAbility);
				}
			}
		}
		// Without includeInactive this returns only active buttons, meaning the offered ones, in
		// hierarchy order; each is expected to carry a VoteButton.
		Button[] shownButtons = this.GetComponentsInChildren<Button>();
		for (int i = 0; i < shownButtons.Length; i++)
		{
			VoteButton voteButton = shownButtons[i].GetComponent<VoteButton>();
			voteInputFocus.AddSelectables(voteButton);
			// Only the attacking player gets a default selection: the first shown button with no
			// tied item.
			if (EncounterSessionMC.Instance.m_PlayerAttacker == _cow.m_FTKPlayerID && voteInputFocus.m_FirstSelected == null && voteButton.m_AssociatedItem == FTK_itembase.ID.None)
			{
				voteInputFocus.m_FirstSelected = voteButton;
			}
			// Records each character's top button in the session.
			if (i == 0)
			{
				EncounterSession.Instance.m_VoteInputFocusFirstButtons[_cow] = voteButton;
			}
			Button button = shownButtons[i];
			// Builds a vertical chain with explicit links: for buttons A, B, C, A goes down to B,
			// B goes up to A and down to C, C goes up to B, and left/right are always null.
			Navigation navigation = default(Navigation);
			navigation.mode = Navigation.Mode.Explicit;
			if (i > 0)
			{
				navigation.selectOnUp = shownButtons[i - 1];
			}
			else
			{
				navigation.selectOnUp = null;
			}
			if (i < shownButtons.Length - 1)
			{
				navigation.selectOnDown = shownButtons[i + 1];
			}
			else
			{
				navigation.selectOnDown = null;
			}
			navigation.selectOnLeft = null;
			navigation.selectOnRight = null;
			button.navigation = navigation;
		}
	}

	public void Hide()
	{
		// Leaves the container object active; only the background, prompt and buttons are switched
		// off.
		this.m_Background.enabled = false;
		this.m_VoteType = EncounterSessionMC.VoteType.None;
		this.m_Prompt.gameObject.SetActive(false);
		foreach (System.Collections.Generic.KeyValuePair<VoteButton.VoteOption, VoteButton> keyValuePair in this.m_VoteButtonTable)
		{
			keyValuePair.Value.gameObject.SetActive(false);
		}
	}

	public void RefreshVoteButtons(FTKEventManager.EventPayload _payload)
	{
		this.RefreshVoteButtons();
		// Navigation is repaired only in single player, after the rebuild has replaced the
		// selectables.
		if (GameLogic.Instance.IsSinglePlayer())
		{
			EncounterSession.Instance.m_VoteInputFocus.FixNavigation();
		}
	}

	public void RefreshVoteButtons()
	{
		if (this.m_VoteType != EncounterSessionMC.VoteType.None)
		{
			// Copied before Hide because Hide resets m_VoteType to None.
			EncounterSessionMC.VoteType voteType = this.m_VoteType;
			this.Hide();
			this.Show(voteType);
		}
	}
}
