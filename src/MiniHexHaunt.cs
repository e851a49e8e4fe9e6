/*
 * Models a haunt (scourge) point of interest. Awake reads the haunt ID from instantiation slot 3,
 * spawns its art and a hidden FX object, and registers the haunt in the haunt manager under its
 * scourge. The ActivateHex and HauntEngageRPC RPCs set the active state and the ability cooldown,
 * and activation locks the level of every enemy in the haunt's enemy set. DisableHaunt unlocks
 * those levels and can seal the haunt. UpdateTurn counts active turns and ticks the cooldown,
 * syncing each change. A sealed haunt refuses fights and range drawing, and an alert replaces its
 * location menu.
 */
using Google2u;
using GridEditor;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiniHexHaunt : MiniHexInfo
{
	public enum InstantiationDataHaunt
	{
		/// <summary>
		/// Slot 3 of the instantiation data holds the haunt ID.
		/// </summary>
		HauntID = 3,
		
		COUNT
	}
	
	[FTKSerialize]
	[HideInInspector]
	public FTK_hauntStats.ID m_ID;
	
	[FTKSerialize]
	public bool m_HauntSealed;
	
	[FTKSerialize]
	public bool m_HauntActive;
	
	[ExplicitSync]
	[FTKSerialize]
	public int m_TurnsActiveFor;
	
	[ExplicitSync]
	[FTKSerialize]
	public int m_ScourgeTurnCoolDown;
	
	[HideInInspector]
	public uiScourgeStatusEntry m_ThisScourgeEntry;
	
	[HideInInspector]
	public int m_DifficultyLevelValue;
	
	[HideInInspector]
	public GameObject m_HauntFX;
	
	[FTKSerialize]
	public int m_EnemyScaleOnActivate = -1;
	
	protected override void Awake()
	{
		base.Awake();
		this.m_ID = (FTK_hauntStats.ID)this.m_PhotonView.instantiationData[3];
		this.AttachGameObject(UnityEngine.Object.Instantiate<GameObject>(this.GetHauntDBEntry().m_ArtAsset), false);
		// Keyed by scourge, so a later haunt with the same scourge replaces this entry.
		GameLogic.Instance.m_HauntManager.m_HauntDictionary[this.GetHauntDBEntry().m_Scourge] = this;
		this.m_HauntFX = UnityEngine.Object.Instantiate<GameObject>(FTKHex.Instance.m_hauntFX, base.transform.position, Quaternion.Euler(-90f, 0f, 0f));
		this.m_HauntFX.transform.parent = base.transform;
		// Starts hidden; Initialize and ActivateHex switch it on when the haunt is active.
		this.m_HauntFX.gameObject.SetActive(false);
	}
	
	public override void Initialize()
	{
		base.Initialize();
		this.m_HauntFX.SetActive(this.m_HauntActive);
		base.ActiveFxToggle(!this.m_Deactivated, false);
		// A haunt loaded from a save keeps its saved m_Hidden, while a new one takes the game
		// definition's setting.
		if (!this.m_IsDeserializing)
		{
			this.m_Hidden = GameDefinition.Instance.m_HideHaunts;
		}
		if (this.m_Hidden)
		{
			base.HidePoi();
		}
		if (this.m_HauntActive)
		{
			// Re-applies the level lock from the saved m_EnemyScaleOnActivate after a load.
			this.ToggleLockScourgeAndMinionLevel(true);
		}
		FTKUI.Instance.m_ScourgeStatusHud.UpdateScourgeStatus(this);
	}
	
	public override string GetIDString()
	{
		return this.m_ID.ToString();
	}
	
	public override string GetFoundInfoString()
	{
		return FTKHub.Localized<TextInfo>("STR_HauntFoundInfo1");
	}
	
	public override MiniHexInfo.MenuPOIDisplayValues GetMenuDisplayValues()
	{
		MiniHexInfo.MenuPOIDisplayValues menuPOIDisplayValues = new MiniHexInfo.MenuPOIDisplayValues(this);
		menuPOIDisplayValues.m_TitleColor = VisualParams.Instance.m_ColorTints.m_ScourgeColor;
		menuPOIDisplayValues.m_Top = FTKHub.Localized<TextLore>("STR_" + this.GetIDString() + "Popup");
		menuPOIDisplayValues.m_Bottom = FTKHub.Localized<TextLore>("STR_HauntLore");
		return menuPOIDisplayValues;
	}
	
	public override MiniHexInfo.PoiProfile GetPOIProfile()
	{
		MiniHexInfo.PoiProfile poiProfile = new MiniHexInfo.PoiProfile();
		poiProfile.m_Title = this.GetPOIDisplayValue();
		
		poiProfile.m_Effect = "<b>" + FTKHub.Localized<TextMenu>("STR_WhenHauntActive") + "</b>" + "\n" + FTKHub.Localized<TextInfo>("STR_" + this.GetIDString() + "Effect");
		poiProfile.m_TitleColor = VisualParams.Instance.m_ColorTints.m_ScourgeColor;
		poiProfile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_ScourgeColor;
		poiProfile.m_StateCleared = this.m_HauntSealed;
		poiProfile.m_StateActive = this.m_HauntActive;
		// The difficulty is shown only while the haunt is not sealed.
		poiProfile.m_StateDifficulty = !this.m_HauntSealed;
		poiProfile.m_StateDifficultyValue = this.GetHauntDifficultyLevelDisplay();
		return poiProfile;
	}
	
	public int GetHauntDifficultyLevelDisplay()
	{
		return FTK_enemyCombatDB.GetDB().GetEntry(this.GetHauntDBEntry().m_Scourge).GetEnemyLevelDisplay();
	}
	
	public void ActivateHaunt()
	{
		base.RPCAllSelf("ActivateHex", null);
	}
	
	[PunRPC]
	public override void ActivateHex()
	{
		AudioManager.Instance.AudioEvent(GameLogic.Instance.m_HauntManager.m_ActivateSound, null);
		base.ActivateHex();
		if (this.m_Hidden)
		{
			base.FindPoi(true, false);
		}
		// Has to be set before ToggleLockScourgeAndMinionLevel, which locks enemies to this value.
		this.m_EnemyScaleOnActivate = GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_EnemyScaleLevel;
		this.ToggleLockScourgeAndMinionLevel(true);
		this.m_HauntActive = true;
		this.m_HauntSealed = false;
		this.m_Deactivated = false;
		this.m_HauntFX.SetActive(true);
		this.m_HexLand.RevealNeighbor();
		GameLogic.Instance.m_HauntManager.ActivateHauntEvent(this);
	}
	
	[PunRPC]
	public void DisableHaunt(bool _seal)
	{
		base.DeactivateHex();
		if (_seal)
		{
			this.m_HauntSealed = true;
			this.FlashPoiFx();
			GameLogic.Instance.m_HauntManager.SealHauntEvent(this);
		}
		// The kill function is sent by name to the haunt manager only if the haunt was active.
		if (this.m_HauntActive)
		{
			this.m_HauntActive = false;
			if (!string.IsNullOrEmpty(this.GetHauntDBEntry().m_KillFunction))
			{
				GameLogic.Instance.m_HauntManager.SendMessage(this.GetHauntDBEntry().m_KillFunction);
			}
		}
		this.m_TurnsActiveFor = 0;
		base.ActiveFxToggle(false, false);
		this.m_HauntFX.SetActive(false);
		this.ToggleLockScourgeAndMinionLevel(false);
		FTKUI.Instance.m_ScourgeStatusHud.UpdateScourgeStatus(this);
	}
	
	public void HauntEngage()
	{
		base.RPCAllSelf("HauntEngageRPC", null);
	}
	
	[PunRPC]
	public void HauntEngageRPC()
	{
		// IsScourgeCooledDown stays false until UpdateTurn counts this back to 0.
		this.m_ScourgeTurnCoolDown = this.GetHauntDBEntry().m_AbilityTurnCoolDown;
		this.m_ThisScourgeEntry.HighlightEntry();
		AudioManager.Instance.AudioEvent("Play_sfx_gui_sourage_ability", null);
	}
	
	/// <summary>
	/// Locking sets each enemy in the set to m_EnemyScaleOnActivate. Unlocking resets each one and
	/// puts the stored scale back to -1.
	/// </summary>
	private void ToggleLockScourgeAndMinionLevel(bool _lock)
	{
		List<string> list = new List<string>();
		FTK_enemyCombat.ID[] enemySet = FTK_enemySetDB.Get(this.GetHauntDBEntry().m_EnemySet).GetEnemySet();
		FTK_enemyCombat.ID[] enemyIDs = enemySet;
		for (int i = 0; i < enemyIDs.Length; i++)
		{
			FTK_enemyCombat.ID id = enemyIDs[i];
			FTK_enemyCombat fTK_enemyCombat = FTK_enemyCombatDB.Get(id);
			if (_lock)
			{
				fTK_enemyCombat.SetLockedLevel(this.m_EnemyScaleOnActivate);
			}
			else
			{
				fTK_enemyCombat.ResetLockedLevel();
				this.m_EnemyScaleOnActivate = -1;
			}
			list.Add(id.ToString());
		}
	}
	
	public override bool ShowLocationMenu()
	{
		// No menu for a sealed haunt, or for Haunt06 in demo mode.
		return (this.m_ID != FTK_hauntStats.ID.Haunt06 || !GameCheat.Instance.m_DemoMode) && !this.m_HauntSealed;
	}
	
	public override void PreShowLocationMenu(CharacterOverworld _cow, bool _isStartTurn, ContinueFSM _cfsm)
	{
		// A sealed haunt shows a global alert naming itself in the story quest color instead of
		// the menu.
		if (this.m_HauntSealed)
		{
			string[] messageArgs = new string[1];
			int messageArgIndex = 0;
			Color storyQuestColor = VisualParams.Instance.m_ColorTints.m_StoryQuestColor;
			string[] richTextArgs = new string[1];
			int richTextArgIndex = 0;
			richTextArgs[richTextArgIndex] = this.GetPOIDisplayValue();
			messageArgs[messageArgIndex] = FTKUI.GetKeyInfoRichText(storyQuestColor, true, richTextArgs);
			string message = string.Format(FTKHub.Localized<TextMisc>("STR_GameAlert10"), messageArgs);
			MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.GlobalMessageCOW, new object[]
			{
				message,
				0f
			});
		}
		else
		{
			base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
		}
	}
	
	public override void OnPlayerEnter(CharacterOverworld _cow)
	{
		base.OnPlayerEnter(_cow);
		if (this.m_Hidden)
		{
			base.FindPoi(true, false);
		}
	}
	
	public override bool OnFightCheck(CharacterOverworld _cow, bool _isStartTurn)
	{
		return !this.m_HauntSealed;
	}
	
	public override bool ShowInRange()
	{
		return !this.m_HauntSealed;
	}
	
	/// <summary>
	/// Warns when the party's rounded average level is below the haunt's displayed difficulty. For
	/// example, levels 2 and 4 average 3, so a difficulty of 4 warns.
	/// </summary>
	public bool DisplayHauntWarning(CharacterOverworld _source)
	{
		float averageLevel = 0f;
		List<FTKPlayerID> loadPartyPlayers = this.GetLoadPartyPlayers(_source);
		foreach (FTKPlayerID playerID in loadPartyPlayers)
		{
			CharacterOverworld characterOverworldByFID = FTKHub.Instance.GetCharacterOverworldByFID(playerID);
			averageLevel += characterOverworldByFID.m_CharacterStats.m_PlayerLevel;
		}
		averageLevel /= loadPartyPlayers.Count;
		int roundedAverageLevel = FTKUtil.RoundToInt(averageLevel);
		return roundedAverageLevel < this.GetHauntDifficultyLevelDisplay();
	}
	
	public override void OnShowLocationMenu(CharacterOverworld _cow)
	{
		if (!this.m_HauntSealed)
		{
			base.DrawInRange(true, false, false);
		}
	}
	
	public override void OnHideLocationMenu()
	{
		base.DrawInRange(false, false, false);
	}
	
	public FTK_hauntStats GetHauntDBEntry()
	{
		return FTK_hauntStatsDB.GetDB().GetEntry(this.m_ID);
	}
	
	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
		if (this.m_HauntActive)
		{
			this.m_TurnsActiveFor++;
			base.SyncMember("m_TurnsActiveFor");
		}
		// The cooldown stops at 0 and never goes negative.
		if (this.m_ScourgeTurnCoolDown > 0)
		{
			this.m_ScourgeTurnCoolDown--;
			base.SyncMember("m_ScourgeTurnCoolDown");
		}
	}
	
	public bool IsScourgeCooledDown()
	{
		return this.m_ScourgeTurnCoolDown == 0;
	}
	
	public override void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
	{
		base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);
		string name = _entry.m_MethodInfo.Name;
		string text = name;
		// In peek view the fight button is shown but disabled.
		if (text != null && text == "OnFight")
		{
			if (_isPeep)
			{
				_entry.DisableButton();
			}
		}
	}
}
