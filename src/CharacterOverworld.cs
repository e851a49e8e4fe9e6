using System;
using System.Collections.Generic;
using GridEditor;
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// The hero on the overworld map: its stats, player id, hex, inventory and equipment, respawn
/// state and HUD text. The combat side of the hero is m_CurrentDummy.
/// </summary>
public class CharacterOverworld : FTKNetworkNonMC
{
	public enum ResurrectionType
	{
		Normal,
		Sanctum,
		Town,
	}

	public enum RemoteInfoText
	{
		None,
		Shop,
		Service,
	}

	public CharacterStats m_CharacterStats;
	public CharacterDummy m_CurrentDummy;
	public FTKPlayerID m_FTKPlayerID;
	public string m_PlayerName;
	public HexLand m_HexLand;
	public HexLand m_LastHexLand;
	public uiPlayerMainHud m_UIPlayMainHud;
	public DummyFX m_OverworldDummyFX;
	public CharacterEventListener m_Avatar;
	public Transform m_Navigator;
	public PlayMakerFSM m_TurnEngage;
	public FTKInputFocus m_InputFocus;
	public Rewired.Player m_RewiredPlayer;

	[FTKSerialize]
	public PlayerInventory m_PlayerInventory = new PlayerInventory();
	[FTKSerialize]
	public FTK_itembase.ID m_WeaponID = FTK_itembase.ID.unarmed;
	[FTKSerialize]
	public FTK_itembase.ID m_ShieldID = FTK_itembase.ID.None;
	[FTKSerialize]
	public bool m_WaitForRespawn;
	[FTKSerialize]
	public bool m_EnteredDungeon;
	[FTKSerialize]
	public List<string> m_SkipTurnHistory = new List<string>();
	[FTKSerialize]
	public HexLandID m_HexLandID = HexLandID.NullHexLandID;
	[FTKSerialize]
	public bool m_IsInAir;

	public bool m_IsUseMouse = true;
	public bool m_IsUseController;
	public bool m_IsLoading;
	public RemoteInfoText m_RemoteInfoText;
	public int m_ServicesUsed;
	public int m_VibrateCount;

	public bool IsOwner
	{
		get { return m_PhotonView.isMine; }
	}

	public FTK_playerGameStart GetDBEntry()
	{
		return FTK_playerGameStartDB.GetDB().GetEntry(m_CharacterStats.m_CharacterClass);
	}

	public CharacterDummy GetCombatDummy()
	{
		return m_CurrentDummy;
	}

	public MiniHexInfo GetPOI()
	{
		if (m_HexLand == null)
		{
			return null;
		}
		return m_HexLand.GetPOI();
	}

	public bool GetIsInPOI()
	{
		return GetPOI() != null;
	}

	public bool IsInTown()
	{
		return GetPOI() is MiniHexTown;
	}

	public bool IsInSafeCamp()
	{
		return GetPOI() is MiniHexSafeCamp;
	}

	public bool IsInDungeon()
	{
		return m_EnteredDungeon;
	}

	/// <summary>
	/// Marks the hero inside (or out of) the dungeon on its hex; callers run it on every client (RPC). Inside, the
	/// dungeon's rooms show the hero by its combat dummy (the end of its turns reads it).
	/// </summary>
	public void SetEnteredDungeon(bool _entered)
	{
		m_EnteredDungeon = _entered;
		if (_entered)
		{
			m_CurrentDummy = EncounterSessionMC.Instance.GetPlayerDummy(this);
		}
	}

	public bool IsInBoat()
	{
		return GetPOI() is MiniHexBoat;
	}

	public bool IsInAirShip()
	{
		return GetPOI() is MiniHexAirShip || m_HexLand && m_HexLand.m_AirPOI is MiniHexAirShip;
	}

	public bool IsInAir()
	{
		return m_IsInAir;
	}

	public bool IsVisible()
	{
		return m_Avatar.gameObject.activeInHierarchy;
	}

	public bool ShouldShrinkPlayer()
	{
		return GetIsInPOI();
	}

	/// <summary>
	/// The other heroes standing on this hero's hex (and this hero first when _includeSelf).
	/// </summary>
	public List<CharacterOverworld> GetLinkedPlayers(bool _includeSelf)
	{
		List<CharacterOverworld> list = new List<CharacterOverworld>();
		foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
		{
			if (cow == this ? _includeSelf : (cow.m_HexLand == m_HexLand && !cow.m_WaitForRespawn))
			{
				list.Add(cow);
			}
		}
		return list;
	}

	public bool CanFlee()
	{
		return !m_CharacterStats.HasCurse(CharacterStats.CurseType.Lethargic);
	}

	public bool CanTaunt()
	{
		return m_ShieldID != FTK_itembase.ID.None;
	}

	public bool CanPartyHeal()
	{
		return m_CharacterStats.m_CharacterSkills.m_PartyHeal && m_CharacterStats.m_FocusPoints > 0;
	}

	/// <summary>
	/// Spends one focus to heal every linked hero by the hero's level + 1.
	/// </summary>
	public void DoPartyHeal()
	{
		m_CharacterStats.UpdateFocusPoints(-1, true, true);
		foreach (CharacterOverworld cow in GetLinkedPlayers(true))
		{
			cow.m_CharacterStats.GainSpecificHealth(m_CharacterStats.m_PlayerLevel + 1, true, true);
		}
	}

	// Action points

	public void ResetPlayerAction()
	{
		m_CharacterStats.m_ActionPoints = 0;
		m_CharacterStats.SyncMember("m_ActionPoints");
		m_UIPlayMainHud.UpdateHud();
	}

	public void UpdatePlayerAction(int _points)
	{
		m_CharacterStats.m_ActionPoints += _points;
		m_CharacterStats.ClampPlayerAction();
		m_CharacterStats.SyncMember("m_ActionPoints");
		m_UIPlayMainHud.UpdateHud();
	}

	public void AddSkipTurnsSync(string _reason)
	{
		RPCAllSelf("AddSkipTurnsRPC", _reason);
	}

	[PunRPC]
	public void AddSkipTurnsRPC(string _reason)
	{
		m_SkipTurnHistory.Add(_reason);
	}

	public int GetInnHealAmount()
	{
		return m_CharacterStats.MaxHealth;
	}

	/// <summary>
	/// XP lost by a town respawn: the XP gained within the current level.
	/// </summary>
	public int GetTownRespawnXpPenalty()
	{
		int level = m_CharacterStats.m_PlayerLevel;
		int floor = level > 0 ? GameFlow.Instance.m_LevelXpValues[level - 1] : 0;
		return Mathf.Max(0, m_CharacterStats.m_PlayerXP - floor);
	}

	public void OnServiceUse()
	{
		m_ServicesUsed++;
	}

	public void UpdateRemoteInfoText(RemoteInfoText _info)
	{
		m_RemoteInfoText = _info;
	}

	// Movement

	public void StopWalk()
	{
		if (m_TurnEngage != null)
		{
			m_TurnEngage.SendEvent("stopWalk");
		}
	}

	/// <summary>The hero stands on _hex: off the players of the hex it left (and off the boat or airship carrying it there, on
	/// the ground and shown), among those of _hex.</summary>
	public void SnapTo(HexLand _hex)
	{
		if (m_HexLand != _hex)
		{
			m_LastHexLand = m_HexLand;
			if (m_HexLand)
			{
				m_HexLand.m_PlayersInHex.Remove(this);
				MiniHexInfo ship = m_IsInAir ? m_HexLand.m_AirPOI : m_HexLand.m_POI;
				if (ship && ship.m_CarryingPlayers.Contains(this))
				{
					ship.OnPlayerExit(this);
					m_IsInAir = false;
					m_Avatar.SetVisible(true);
				}
			}
			_hex.m_PlayersInHex.Add(this);
		}
		m_HexLand = _hex;
		transform.position = _hex.transform.position;
	}

	public override void StateDataSerializePrepare()
	{
		m_HexLandID = m_HexLand ? new HexLandID(m_HexLand) : HexLandID.NullHexLandID;
	}

	/// <summary>A loaded hero stands again on the hex it was saved on, among the hex's players, aboard the boat or airship there
	/// (hidden in a flying one); a fallen one lies there, its "Death" played out.</summary>
	public override void StateDataDeserializeDone()
	{
		if (m_IsDeserializing && m_HexLandID != HexLandID.NullHexLandID)
		{
			SnapTo(m_HexLandID.GetHexLand());
			MiniHexInfo ship = m_IsInAir ? m_HexLand.m_AirPOI : m_HexLand.m_POI;
			if (ship is MiniHexBoat || ship is MiniHexAirShip)
			{
				ship.OnPlayerEnter(this);
				m_Avatar.SetVisible(!m_IsInAir);
			}
		}
		if (m_IsDeserializing && m_WaitForRespawn)
		{
			m_Avatar.m_Animator.Play("Death", 0, 1f);
		}
	}

	public void PortalMoveTo(HexLand _hex)
	{
		SnapTo(_hex);
	}

	public void SetCameraTarget(bool _snap)
	{
		OverworldCamera.Instance.m_RtsCamera.Follow(transform, _snap, true);
	}

	/// <summary>
	/// The master client writes the autosave of every hero at the start of a turn, into the game's resume
	/// file (save/&lt;name&gt;.run) where the resume browser finds it and a party wipe deletes it.
	/// </summary>
	public void CheckAutoSave()
	{
		if (!PhotonNetwork.isMasterClient)
		{
			return;
		}
		Dictionary<FTKPlayerID, PlayerSerialize> data = new Dictionary<FTKPlayerID, PlayerSerialize>();
		foreach (CharacterOverworld cow in FTKHub.Instance.m_CharacterOverworlds)
		{
			PlayerSerialize ps = new PlayerSerialize();
			ps.Serialize(cow.m_FTKPlayerID);
			data[cow.m_FTKPlayerID] = ps;
		}
		GameSerialize.Save(uiStartGame.Instance.m_ResumeFilename, data, true);
	}

	// Turn

	[PunRPC]
	public void BeginTurn(bool _isLoad)
	{
		m_CharacterStats.SetIsMyTurn(true);
		SetCameraTarget(true);
		if (m_TurnEngage != null)
		{
			m_TurnEngage.SendEvent("beginTurn");
		}
	}

	/// <summary>
	/// Ends this hero's turn; a skip-turn entry is used up by the turn it skipped.
	/// </summary>
	[PunRPC]
	public void EndTurn()
	{
		m_CharacterStats.SetIsMyTurn(false);
		if (m_SkipTurnHistory.Count > 0)
		{
			m_SkipTurnHistory.RemoveAt(0);
		}
	}

	// Items

	public bool HasInventoryItem(FTK_itembase.ID _id)
	{
		return m_PlayerInventory.m_ContainerBackpack.GetItemCount(_id) > 0;
	}

	public void AddItemToBackpack(FTK_itembase.ID _id, bool _broadcast)
	{
		if (_broadcast)
		{
			RPCAllSelf("AddItemToBackpackRPC", _id);
		}
		else
		{
			AddItemToBackpackRPC(_id);
		}
	}

	[PunRPC]
	public void AddItemToBackpackRPC(FTK_itembase.ID _id)
	{
		m_PlayerInventory.m_ContainerBackpack.Add(_id, 1);
		m_UIPlayMainHud.RepopQuickItems();
		FTKHub.Instance.m_Events.Fire("oncowinvadd", new FTKEventManager.EventPayload { m_Data = _id });
	}

	public void RemoveItemFromBackpack(FTK_itembase.ID _id)
	{
		RemoveItem(PlayerInventory.ContainerID.Backpack, _id, false);
	}

	public void RemoveItem(PlayerInventory.ContainerID _container, FTK_itembase.ID _id, bool _all)
	{
		RPCAllSelf("RemoveItemRPC", _container, _id, _all);
	}

	/// <summary>
	/// Removes one item (every copy when _all) from a container; a weapon or shield taken out of
	/// the hand leaves the hero unarmed or without shield.
	/// </summary>
	[PunRPC]
	public void RemoveItemRPC(PlayerInventory.ContainerID _container, FTK_itembase.ID _id, bool _all)
	{
		ItemContainer container = m_PlayerInventory.Get(_container);
		container.Remove(_id, _all ? container.GetItemCount(_id) : 1);
		if (m_WeaponID == _id && m_PlayerInventory.Get(PlayerInventory.ContainerID.RightHand).IsEmpty())
		{
			m_WeaponID = FTK_itembase.ID.unarmed;
		}
		if (m_ShieldID == _id && m_PlayerInventory.Get(PlayerInventory.ContainerID.LeftHand).IsEmpty())
		{
			m_ShieldID = FTK_itembase.ID.None;
		}
		m_UIPlayMainHud.RepopQuickItems();
		m_CharacterStats.UpdateAllCharacterStats(true);
		FTKHub.Instance.m_Events.Fire("oncowinvremove", new FTKEventManager.EventPayload { m_Data = _id });
	}

	public void EquipItem(FTK_itembase.ID _id)
	{
		RPCAllSelf("EquipItemRPC", _id);
	}

	/// <summary>
	/// Moves an item from the backpack into the container its slot names (the slot's old item goes
	/// back to the backpack). Belt items stay in the backpack (the belt is read from it).
	/// </summary>
	[PunRPC]
	public void EquipItemRPC(FTK_itembase.ID _id)
	{
		FTK_itembase item = FTK_itembase.GetItemBase(_id);
		if (item == null)
		{
			return;
		}
		if (item.m_IsWeapon)
		{
			m_PlayerInventory.Equip(PlayerInventory.ContainerID.RightHand, _id);
			m_WeaponID = _id;
			if (item.m_ObjectSlot == FTK_itembase.ObjectSlot.twoHands && m_ShieldID != FTK_itembase.ID.None)
			{
				m_PlayerInventory.Equip(PlayerInventory.ContainerID.LeftHand, FTK_itembase.ID.None);
				m_ShieldID = FTK_itembase.ID.None;
			}
		}
		else if (item.m_IsShield)
		{
			m_PlayerInventory.Equip(PlayerInventory.ContainerID.LeftHand, _id);
			m_ShieldID = _id;
			FTK_weaponStats2 weapon = FTK_weaponStats2DB.GetDB().GetEntry(m_WeaponID);
			if (weapon != null && weapon.m_ObjectSlot == FTK_itembase.ObjectSlot.twoHands)
			{
				m_PlayerInventory.Equip(PlayerInventory.ContainerID.RightHand, FTK_itembase.ID.None);
				m_WeaponID = FTK_itembase.ID.unarmed;
			}
		}
		else if (item.m_ObjectSlot == FTK_itembase.ObjectSlot.helmet)
		{
			m_PlayerInventory.Equip(PlayerInventory.ContainerID.Head, _id);
		}
		else if (item.m_ObjectSlot == FTK_itembase.ObjectSlot.armor)
		{
			m_PlayerInventory.Equip(PlayerInventory.ContainerID.Body, _id);
		}
		else if (item.m_ObjectSlot == FTK_itembase.ObjectSlot.boot)
		{
			m_PlayerInventory.Equip(PlayerInventory.ContainerID.Foot, _id);
		}
		else if (item.m_ObjectSlot == FTK_itembase.ObjectSlot.equip)
		{
			m_PlayerInventory.Equip(PlayerInventory.ContainerID.Trinket, _id);
		}
		if (m_UIPlayMainHud != null)
		{
			m_UIPlayMainHud.RefreshQuickItems();
		}
		FTKHub.Instance.m_Events.Fire("oncowequip", new FTKEventManager.EventPayload { m_Data = _id });
	}

	// HUD text and effects

	public void SpawnHudText(string _text, string _sound, bool _local = false)
	{
		if (_local)
		{
			SpawnHudTextRPC(_text, _sound);
		}
		else
		{
			RPCAllSelf("SpawnHudTextRPC", _text, _sound);
		}
	}

	[PunRPC]
	public void SpawnHudTextRPC(string _text, string _sound)
	{
		HudTextManager.Instance.SpawnHudText(transform, _text, HudTextManager.HudTextID.CombatCommentary);
		if (!string.IsNullOrEmpty(_sound))
		{
			AudioManager.Instance.AudioEvent(_sound);
		}
	}

	public void PlayCharacterAbilityEvent(string _text, string _sound = "")
	{
		if (!string.IsNullOrEmpty(_text) || !string.IsNullOrEmpty(_sound))
		{
			SpawnHudText(_text, _sound, false);
		}
	}

	public void SetOverworldAnimRPC(string _trigger)
	{
		RPCAllSelf("SetOverworldAnim", _trigger);
	}

	[PunRPC]
	public void SetOverworldAnim(string _trigger)
	{
		if (m_Avatar != null && m_Avatar.m_Animator != null)
		{
			m_Avatar.m_Animator.SetTrigger(_trigger);
		}
	}

	public void FocusFX()
	{
		if (m_OverworldDummyFX != null)
		{
			m_OverworldDummyFX.FocusFXOn();
		}
	}

	public void ToggleActiveFX()
	{
		if (m_OverworldDummyFX != null)
		{
			m_OverworldDummyFX.SetFollowFx(ProficiencyBase.Category.None, ProficiencyBase.SubCategory.None, m_CharacterStats.m_IsMyTurn);
		}
	}

	/// <summary>
	/// Controller rumble; this build drives no rumble device, so it only counts the requests.
	/// </summary>
	public void Vibrate()
	{
		m_VibrateCount++;
	}

	// Death and respawn

	/// <summary>
	/// The hero falls: it waits for a respawn, its scavenge counter restarts and its model plays "Death".
	/// </summary>
	public void DieRPC()
	{
		m_WaitForRespawn = true;
		m_CharacterStats.m_RoundsAbandoned = 0;
		m_CharacterStats.m_HealthCurrent = 0;
		if (m_Avatar != null && m_Avatar.m_Animator != null)
		{
			m_Avatar.m_Animator.Play("Death");
		}
		m_UIPlayMainHud.UpdateHud();
	}

	/// <summary>
	/// Brings a fallen hero back on a hex: a sanctum revive restores part of its health (and uses the sanctum up), a town or
	/// normal respawn full health (a town respawn costs the level's XP), then the FSM goes on.
	/// </summary>
	[PunRPC]
	public void RespawnRPC(HexLandID _hexID, ResurrectionType _type, ContinueFSM _cfsm)
	{
		m_WaitForRespawn = false;
		m_CharacterStats.m_RoundsAbandoned = 0;
		SnapTo(FTKHub.Instance.GetHexLand(_hexID));
		if (_type == ResurrectionType.Sanctum)
		{
			// What a fight's revive gives (DioramaSanctumRevive, less the dummy's part): health, focus, no poison or
			// curses, and the sanctum used up, which ends the devotion.
			m_CharacterStats.SetSpecificHealthRPC(FTKUtil.RoundToInt(m_CharacterStats.MaxHealth * GameLogic.Instance.m_ReviveMaxHealthGain));
			m_CharacterStats.UpdateFocusPoints(GameLogic.Instance.m_ReviveFocusGain, true, false);
			m_CharacterStats.SetPoison(-3, false);
			m_CharacterStats.RemoveAllActiveCurses(false);
			m_CharacterStats.m_DevotedSanctum.BreakSanctum(true, false);
		}
		else
		{
			if (_type == ResurrectionType.Town && IsOwner)
			{
				m_CharacterStats.UpdateXP(-GetTownRespawnXpPenalty(), true, true);
			}
			m_CharacterStats.SetSpecificHealthRPC(m_CharacterStats.MaxHealth);
		}
		m_UIPlayMainHud.UpdateHud();
		if (_cfsm != null)
		{
			_cfsm.Continue(null);
		}
	}
}
