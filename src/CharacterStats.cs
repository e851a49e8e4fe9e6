/*
 * Holds one player character's numeric state and derives the final stats that combat, enemy
 * targeting and the HUD read. That state covers base attributes from the class table, modifier
 * sums rebuilt from character-modifier entries, permanent augments, health, focus, XP, gold,
 * poison, curses and auras. Most changes follow one pattern: update a field locally, then send a
 * Photon RPC or queue named fields for SyncMember/SyncMembers, then refresh the main HUD.
 * UpdateAllCharacterStats is the shared recompute step and runs the tallies in a fixed order,
 * because defense and health are derived from attributes that the modifier tally rebuilds. Turn
 * handling answers a PlayMaker FSM with named events from the start-of-turn, end-of-turn and
 * resurrection checks.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using Photon;
using GridEditor;
using Google2u;

/// <summary>
/// Networked through FTKNetworkNonMC. Its RPC helpers and SyncMember/SyncMembers take method and
/// field names as strings, so renaming any [PunRPC] method or synced field breaks those calls
/// without a compile error.
/// </summary>
public class CharacterStats : FTKNetworkNonMC
{	
	/// <summary>
	/// Shown in the town-respawn prompt and in the debug line RemoveAura writes when an aura is
	/// missing.
	/// </summary>
	public string m_CharacterName;
	[NonSerialized]
	public GridEditor.FTK_playerGameStart.ID m_CharacterClass;
	[NonSerialized]
	public Color m_ColorMain;
	[NonSerialized]
	public Color m_ColorSkin;
	[NonSerialized]
	public Color m_ColorHair;
	[NonSerialized]
	public CharacterOverworld m_CharacterOverworld;
	/// <summary>
	/// The tendency attributes let enemy targeting prefer characters with or without a sanctum.
	/// When this is set, lethal combat damage calls DioramaSanctumRevive and end-of-turn
	/// resurrection respawns the character at a nearby hex.
	/// </summary>
	[TendencyHelper(EnemyTendency.AttackHasNoSanctum, false)]
	[TendencyHelper(EnemyTendency.AttackHasSanctum, true)]
	public MiniHexSanctum m_DevotedSanctum;
	[NetworkSyncValue]
	public bool m_IsMyTurn;
	[NetworkSyncValue]
	public bool m_IsInCombat;
	[NetworkSyncValue]
	public bool m_IsCombatTurn;
	
	/// <summary>
	/// Counts end-of-turn passes while poisoned. CheckEndTurnAction increments it and resets it to
	/// zero once the poison is gone. CheckStartTurnAction lowers poison by one level once it
	/// reaches PoisonTimeRounds, then resets it.
	/// </summary>
	int m_PoisonTimeCounter = 0;
	
	//
	// Network values
	//
	
	[ExplicitSync]
	bool m_XPChanged;
	
	/// <summary>
	/// Local and unsynced. ChangeGoldRPC sets it on each client, and Update clears it and retallies
	/// the party gold statistic once per frame, however many gold changes happened in that frame.
	/// </summary>
	bool m_GoldChanged;
	
	/// <summary>
	/// Backing store for SpentFocus. Its setter keeps it at zero or above, and the getter can
	/// override it inside combat.
	/// </summary>
	int m_SpentFocus;
	/// <summary>
	/// The m_Augmented fields hold permanent gains from AugmentCharacterStat and
	/// AugmentCharacterOther. The tally methods never reset them, and each change is pushed by name
	/// through SyncMember.
	/// </summary>
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_AugmentedDamagePhysical;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_AugmentedDamageMagic;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_AugmentedDefensePhysical;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_AugmentedDefenseMagic;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public float m_AugmentedEvadeRating;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public float m_AugmentedToughness;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public float m_AugmentedAwareness;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public float m_AugmentedFortitude;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public float m_AugmentedQuickness;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public float m_AugmentedVitality;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public float m_AugmentedTalent;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_AugmentedMaxFocus;
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_AugmentedMaxHealth;
	
	/// <summary>
	/// Clamped to 0..100 by ClampPlayerAction. When the difficulty enables end-turn health gain,
	/// CheckEndTurnAction adds it to the end-of-turn heal.
	/// </summary>
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_ActionPoints;
	/// <summary>
	/// Kept within 0..MaxFocus by UpdateFocusPoints. CanFocus requires it to be above zero.
	/// </summary>
	[TendencyHelper(EnemyTendency.AttackMostFocus, true)]
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_FocusPoints;
	/// <summary>
	/// Written through SetSpecificHealthRPC, which clamps it to MaxHealth and to a god-mode floor,
	/// and through the tally and level-up paths.
	/// </summary>
	[TendencyHelper(EnemyTendency.AttackMostHealth, true)]
	[TendencyHelper(EnemyTendency.AttackLeastHealth, false)]
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_HealthCurrent;
	/// <summary>
	/// UpdateXP and ResetXP change it and set m_XPChanged; Update then turns it into a level.
	/// </summary>
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_PlayerXP;
	/// <summary>
	/// Not explicitly synced. Each client derives it in Update from the synced m_PlayerXP, and that
	/// path only ever raises it.
	/// </summary>
	[FTKSerialize, HideInInspector]
	public int m_PlayerLevel;
	/// <summary>
	/// ChangeGoldRPC keeps it at zero or above. The scavenge step takes gold before any item.
	/// </summary>
	[TendencyHelper(EnemyTendency.AttackMostGold, true)]
	[FTKSerialize, ExplicitSync, HideInInspector]
	public int m_Gold;	
	[NonSerialized, FTKSerialize]
	public GridEditor.FTK_pipe.ID m_Pipe;

	[NonSerialized, FTKSerialize, ExplicitSync]
	public int m_GhostPoints;
	
	[NonSerialized, FTKSerialize, ExplicitSync]
	public int m_ResistDeathPoints;
	
	/// <summary>
	/// While positive, CheckEndTurnAction adds the inn heal and focus and skips poison, chaos and
	/// environment damage. CheckStartTurnAction ends the turn right away. EndTurnActionComplete
	/// lowers it by one per turn.
	/// </summary>
	[NonSerialized, FTKSerialize]
	public int m_InnQue;
	/// <summary>
	/// Each level scales non-luck attributes down in FormatSkillValue. UpdatePoison caps it at the
	/// current progression tier's limit and keeps it at zero or above.
	/// </summary>
	[NonSerialized, FTKSerialize]
	public int m_PoisonLvl;
	/// <summary>
	/// Number of end-of-turn poison ticks before poison decays by one level at the next start of
	/// turn.
	/// </summary>
	int PoisonTimeRounds
	{
		get
		{
			return 2;
		}
	}
	
	[NonSerialized, FTKSerialize]
	public int m_RoundsAbandoned;
	
	/// <summary>
	/// Inside combat, an Illuminated dummy reports full focus spent and a Darkness dummy reports
	/// none, whatever is stored. Outside combat the stored value is returned.
	/// </summary>
	public int SpentFocus
	{
		get
		{
			// Doing this in code instead of setting on the curse because
			// it is easy to forget to set this state back to normal.
			if(m_IsInCombat)
			{
				// Illuminated is tested first, so if both effects are present the character counts
				// as having spent MaxFocus.
				if(m_CharacterOverworld.m_CurrentDummy.Illuminated)
				{
					return MaxFocus;
				}
				if(m_CharacterOverworld.m_CurrentDummy.Darkness)
				{
					return 0;
				}
			}
			
			return m_SpentFocus;
		}
		
		set
		{
			// The focus FX plays for any positive assignment. Resetting to zero plays none, and a
			// negative value is stored as 0.
			if(value > 0)
			{
				m_CharacterOverworld.FocusFX();
			}
			m_SpentFocus = Mathf.Max(0, value);
		}
	}

    //Character Attributes	
	protected int m_ModDefensePhysical = 0;
	/// <summary>
	/// The m_Mod fields are sums over m_CharacterMods. TallyCharacterMods or TallyCharacterDefense
	/// zero and rebuild them, so a direct write lasts only until the next UpdateAllCharacterStats.
	/// </summary>
	protected int m_ModDefenseMagic = 0;
	protected float m_ModEvadeRating = 0.0f;
	
	[NonSerialized]
	public int m_PartyCombatArmor = 0;
	[NonSerialized]
	public int m_PartyCombatResist = 0;
	[NonSerialized]
	public float m_PartyCombatEvade = 0;
	protected int m_ModAttackPhysical = 0;
	protected int m_ModAttackMagic = 0;
	protected int m_ModAttackAll = 0;
	[NonSerialized]
	public int m_ReflectDamage = 0;
	protected float m_ModCritChance = 0.0f;
	protected float m_ModToughness = 0;
	protected float m_ModFortitude = 0;
	protected float m_ModAwareness = 0;
	/// <summary>
	/// Backing field for the m_ModQuickness property, whose setter marks a speed change on the
	/// combat dummy.
	/// </summary>
	private float _ModQuickness = 0;
	protected float m_ModTalent = 0;
	protected float m_ModVitality = 0;
	protected float m_ModLuck = 0;
	/// <summary>
	/// Set when any modifier grants it, and it makes HaveEncounterInitiative return true without a
	/// roll.
	/// </summary>
	public bool m_ImmuneAmbush = false;
	protected bool m_SupportRange = false;
	public bool m_Taunt = false;
	protected int m_ModFindRadius = 0;
	/// <summary>
	/// ShopPriceModifier floors this sum at -0.5 when read.
	/// </summary>
	protected float m_ModShopPrice = 0.0f;
	protected int m_ModExtraActions = 0;
	protected int m_ModMaxFocus = 0;
	protected int m_ModMaxHealth = 0;
	protected int m_ModHealthRegen = 0;
	protected float m_ModXp = 0.0f;
	protected float m_ModGold = 0.0f;
	/// <summary>
	/// Zero means no override. Otherwise MaxHealth returns this value directly, and
	/// TallyCharacterMods keeps the smallest nonzero value found among the modifiers.
	/// </summary>
	protected int m_MaxHealthOverride = 0;
	[NonSerialized]
	public int m_MaxActionsOverride = 0;
	[NonSerialized]
	public bool m_EnemyTargetOverride = false;

	
    //base character stats
	protected int m_BaseDefensePhysical = 0;
	/// <summary>
	/// Awake fills the attribute bases from the class table. Defense, evade and max health bases
	/// are recomputed from the derived attributes in TallyCharacterDefense and
	/// TallyCharacterHealth.
	/// </summary>
	protected int m_BaseDefenseMagic = 0;
	protected float m_BaseEvadeRating = 0;
	[ExplicitSync]
	protected int m_BaseMaxFocus = 0;
	protected int m_BaseMaxHealth = 0;
	protected float m_BaseToughness = 0;
	protected float m_BaseAwareness = 0;
	protected float m_BaseFortitude = 0;
	protected float m_BaseQuickness = 0;
	protected float m_BaseVitality = 0;
	protected float m_BaseTalent = 0;
	/// <summary>
	/// Added into RawLuck and used for the luck display color; nothing in this class assigns it.
	/// </summary>
	protected float m_BuffLuck = 0;
	
	/// <summary>
	/// Awake fills it with one SkillRoll for each of the first seven SkillType values.
	/// </summary>
	public Dictionary<GridEditor.FTK_weaponStats2.SkillType, SkillRoll> m_SkillRoll = new Dictionary<GridEditor.FTK_weaponStats2.SkillType, SkillRoll>();

	//Curse Lists	
	[FTKSerialize]
	public List<CurseType> m_ActiveCurses = new List<CurseType>();
	/// <summary>
	/// Separate from m_ActiveCurses because RemoveAllActiveCurses clears only the active list, so
	/// these persist through full heals and sanctum revives.
	/// </summary>
	[FTKSerialize]
	public List<CurseType> m_PermaCurses = new List<CurseType>();

	//Curse Immunities		
	protected HashSet<ProficiencyBase.Category> m_ActiveImmunities = new HashSet<ProficiencyBase.Category>();
	/// <summary>
	/// TallyCharacterMods clears and rebuilds both immunity sets from the modifiers. HasImmunity
	/// consults the personal set plus the party-wide query on EncounterSession.
	/// </summary>
	protected HashSet<ProficiencyBase.Category> m_ActivePartyImmunities = new HashSet<ProficiencyBase.Category>();
	
	//Characters Skills		
	protected List<GridEditor.FTK_characterModifier.ID> m_CharacterMods = new List<GridEditor.FTK_characterModifier.ID>();
	
	/// <summary>
	/// Replaced each tally with a copy of the character's database skills, then any modifier can
	/// switch further skills on, but never off.
	/// </summary>
	[NonSerialized]
	public GridEditor.FTK_characterModifier.CharacterSkills m_CharacterSkills = new GridEditor.FTK_characterModifier.CharacterSkills();
	
	//character learned aura list	
	[NonSerialized, FTKSerialize]
	public Dictionary<AuraType, int> m_ActiveAuras = new Dictionary<AuraType, int>();
	[NonSerialized, FTKSerialize]
	public HexLandID m_DevotedSanctumID = HexLandID.NullHexLandID;

	#region Skills
	
	/// <summary>
	/// Builds the skill rolls and copies the class's base attributes and base focus, then zeroes XP
	/// and level so the first tally starts from level 0.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
			
		// Casts the loop index straight to SkillType, so the enum's first seven values must be the
		// ones that need a roll.
		for(int i = 0; i < 7; ++i)
		{
			m_SkillRoll[(FTK_weaponStats2.SkillType)i] = new SkillRoll(m_CharacterOverworld, (FTK_weaponStats2.SkillType)i);
		}
		
		//default the character base stats
		GridEditor.FTK_playerGameStart db = GridEditor.FTK_playerGameStartDB.GetDB().GetEntry(m_CharacterClass);
		// Only these six attributes and base focus come from the table. Defense, evade and health
		// bases wait for the first tally.
		m_BaseToughness = db._toughness;
		m_BaseFortitude = db._fortitude;
		m_BaseVitality = db._vitality;
		m_BaseQuickness = db._quickness;
		m_BaseAwareness = db._awareness;
		m_BaseTalent = db._talent;
		m_BaseMaxFocus = db._basefocus;
		m_PlayerXP = 0;
		m_PlayerLevel = 0;
	}
	
    /// <summary>
    /// Grants a new character its class start weapon, items, difficulty extras and gold, then fills
    /// health and focus. It runs only from StateDataDeserializeDone when no saved state is being
    /// loaded.
    /// </summary>
    void GetStartItemsGoldXP()
    {
		GridEditor.FTK_playerGameStart db = GridEditor.FTK_playerGameStartDB.GetDB().GetEntry(m_CharacterClass);

		GridEditor.FTK_itembase.ID startWeapon = db.m_StartWeapon;
		List<GridEditor.FTK_itembase.ID> startItems = FTKUtil.ArrayToList(db.m_StartItems);
		
		// Difficulty start items are appended after the class items, so they are added and
		// possibly equipped after them.
		List<GridEditor.FTK_itembase.ID> diffItems = FTKUtil.ArrayToList(GameFlow.Instance.GetGameDifficulty().m_PlayerStart);
		startItems.AddRange(diffItems);
		// Gold
		int startGold = db._startinggold;
		
		//Extra gold from difficulty
		startGold += GameFlow.Instance.GetGameDifficulty().m_ExtraGold;
		
		// Always zero here; no branch below changes it.
		int startXP = 0;
		// Cheat code for starting at act II or act III.
		if(FTKVersion.Instance.m_IsDevelopment 
		&& GameCheat.Instance.m_StartGameAt != GameDefinition.KillVexorStage.None)
		{
			// In a development build with a start-act cheat, a class cheat weapon replaces the
			// normal start weapon, and cheat items are appended.
			if(db.m_CheatWeapon != GridEditor.FTK_itembase.ID.None)
			{
				startWeapon = db.m_CheatWeapon;
			}
			
			List<GridEditor.FTK_itembase.ID> cheatItems = FTKUtil.ArrayToList(db.m_CheatItems);
			startItems.AddRange(cheatItems);
			
			switch(GameCheat.Instance.m_StartGameAt)
			{
				case GameDefinition.KillVexorStage.ActI:
					break;
				case GameDefinition.KillVexorStage.ActII:
					startItems.AddRange(FTKUtil.ArrayToList(GameLogic.Instance.m_TownManager.m_SimpleArmorTiers[1]));
					break;
				case GameDefinition.KillVexorStage.ActIII:
					startItems.AddRange(FTKUtil.ArrayToList(GameLogic.Instance.m_TownManager.m_SimpleArmorTiers[3]));
					break;
				case GameDefinition.KillVexorStage.ActIV:
					break;
			}
		}		
		
		//only player character who owns this character is allowed to do this		
        if(m_CharacterOverworld.m_PhotonView.isMine)
		{
	        // Inventory work happens only on the owning client, while the gold, XP, stat and pipe
	        // steps below run on every client that reaches this method.
	        m_CharacterOverworld.AddItemToBackpack(startWeapon, true);
	        m_CharacterOverworld.EquipItem(startWeapon);
			
			foreach(GridEditor.FTK_itembase.ID item in startItems)
			{
				// None entries in the start arrays are skipped. An item is equipped when it is
				// beltable, equippable, a weapon or a shield, and stays in the backpack otherwise.
				if(item != GridEditor.FTK_itembase.ID.None)
				{
	            	m_CharacterOverworld.AddItemToBackpack(item, true);
	            	if(GridEditor.FTK_itembase.GetItemBase(item).m_Beltable || GridEditor.FTK_itembase.GetItemBase(item).m_Equippable || GridEditor.FTK_itembase.GetItemBase(item).m_IsWeapon || GridEditor.FTK_itembase.GetItemBase(item).m_IsShield)
		            	m_CharacterOverworld.EquipItem(item);
		        }
			}
		}

		// Called directly rather than through ChangeGold, so only this client's gold changes, and
		// the false HUD flag suppresses the coin popup.
		ChangeGoldRPC(startGold, false, false);
		m_PlayerXP = startXP;
		// Stats are tallied after the items are equipped so full health and focus use the final
		// maxima; the HUD is read again once they are filled.
		UpdateAllCharacterStats(false);
        m_HealthCurrent = MaxHealth;
        m_FocusPoints = MaxFocus;
		m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
        // Starts the pipe at pipe1. SetNewPipe grants the full-pipe achievement right away if the
        // table has no pipe after it.
        SetNewPipe(FTK_pipe.ID.pipe1);
    }
	
	/// <summary>
	/// A non-deserializing call means a fresh character and grants starting gear. After a load it
	/// reattaches the saved sanctum, rebuilds the quick items, recomputes stats and restores active
	/// FX.
	/// </summary>
	[PunRPC]
	public override void StateDataDeserializeDone()
	{
		if(!m_IsDeserializing)
		{
			GetStartItemsGoldXP();
		}
		else
		{
	        // -1 is the no-sanctum sentinel written by StateDataSerializePrepare. Any other index
	        // is looked up and cast to MiniHexSanctum, so the saved hex must still hold a sanctum
	        // POI.
	        if(m_DevotedSanctumID.m_BigIndex != -1)
	        {
	            MiniHexSanctum sanctum = (MiniHexSanctum)FTKHub.Instance.GetHexLand(m_DevotedSanctumID).m_POI;
	            sanctum.AssignSanctum(m_CharacterOverworld.m_FTKPlayerID);
	        }
			m_CharacterOverworld.m_UIPlayMainHud.RepopQuickItems();
			UpdateAllCharacterStats(false);
			m_CharacterOverworld.ToggleActiveFX();
        }
	}
	
	public override void StateDataSerializePrepare()
	{
		base.StateDataSerializePrepare();
		// Converts the sanctum reference into a serializable hex ID, or the (-1,-1) sentinel,
		// before the base serializer runs.
		if(m_DevotedSanctum != null)
		{
    		m_DevotedSanctumID = new HexLandID(m_DevotedSanctum.m_HexLand);
		}
		else
		{
			m_DevotedSanctumID = new HexLandID(-1,-1);
		}
	}

    /// <summary>
    /// Fixed order: modifiers first, because defense and health read Toughness, Fortitude,
    /// Quickness and Vitality, which include the modifier sums. Party buffs are then retallied
    /// session-wide and the HUD is redrawn.
    /// </summary>
    public void UpdateAllCharacterStats(bool _byPassUiTransition = false)
    {
        TallyCharacterMods();
        TallyCharacterDefense();
		TallyCharacterHealth(m_PlayerLevel, true, _byPassUiTransition);
		
		// Party wide changes
		EncounterSession.Instance.TallyPartyBuffs();
		
		m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
    }

    /// <summary>
    /// Duplicates are ignored, since a second copy would double every summed bonus. Any real change
    /// triggers a full recompute with the HUD transition bypassed.
    /// </summary>
    public void AddCharacterMod(GridEditor.FTK_characterModifier.ID _mod)
    {
        if(!m_CharacterMods.Contains(_mod))
        {
            m_CharacterMods.Add(_mod);
            UpdateAllCharacterStats(true);
        }
    }

    /// <summary>
    /// Removing a modifier that is not present does nothing and skips the recompute.
    /// </summary>
    public void RemoveCharacterMod(GridEditor.FTK_characterModifier.ID _mod)
    {
        if(m_CharacterMods.Contains(_mod))
        {
            m_CharacterMods.Remove(_mod);
            UpdateAllCharacterStats(true);
        }
    }

    /// <summary>
    /// Base max health is a base value plus ten per Vitality, and each level adds ten per Vitality
    /// plus one. With a base of 20 and Vitality 0.5 at level 2, that gives 25 + 2×6 = 37. Vitality
    /// is the poison- and curse-adjusted value.
    /// </summary>
    public void TallyCharacterHealth(int _level, bool _updateHud = true, bool _byPassUiTransition = false)
    {
        float baseHp = GameFlow.Instance.m_CharacterHpBaseValue + (Vitality * 10);
        float gainHp = 0;
        for(int i = 0; i < _level; ++i)
        {
            gainHp += ((Vitality * 10) + 1);
        }

        // Both parts are truncated to int separately before adding.
        m_BaseMaxHealth = (int)gainHp + (int)baseHp;
		// Current health is pulled down if the new maximum is lower. A vitality loss can therefore
		// cost current health, but a gain does not heal.
		m_HealthCurrent = Mathf.Clamp(m_HealthCurrent, 0, MaxHealth);
		
		if(_updateHud)
		{
	        m_CharacterOverworld.m_UIPlayMainHud.SetHealthDisplay(m_HealthCurrent, MaxHealth, _byPassUiTransition);
		}
	}
	
    /// <summary>
    /// Zeroes and re-sums the defensive modifier and party combat values, then derives base armor
    /// and resistance from Toughness and Fortitude, rounded to integers.
    /// </summary>
    public void TallyCharacterDefense()
    {
        m_ModDefensePhysical = 0;
        m_ModDefenseMagic = 0;
        m_ModEvadeRating = 0;
		
		m_PartyCombatArmor = 0;
		m_PartyCombatResist = 0;
		m_PartyCombatEvade = 0;
		
        foreach(GridEditor.FTK_characterModifier.ID item in m_CharacterMods)
        {
            GridEditor.FTK_characterModifier db =  GridEditor.FTK_characterModifierDB.GetDB().GetEntry(item);
            m_ModDefensePhysical += db.m_ModDefensePhysical;
            m_ModDefenseMagic += db.m_ModDefenseMagic;
            m_ModEvadeRating += db.m_ModEvadeRating;
			
			m_PartyCombatArmor += db.m_PartyCombatArmor;
			m_PartyCombatResist += db.m_PartyCombatResist;
			m_PartyCombatEvade += db.m_PartyCombatEvade;
        }

        float updateStat = Toughness;
        m_BaseDefensePhysical = FTKUtil.RoundToInt(updateStat);
        updateStat = Fortitude;
        m_BaseDefenseMagic = FTKUtil.RoundToInt(updateStat);
        // Evade grows with the square of Quickness: 0.7 gives (0.49 − 0.1) / 3 = 0.13, and any
        // Quickness below about 0.32 gives a negative base. EvadeRating floors the final total at
        // zero.
        updateStat = ((Quickness * Quickness) - 0.1f) / 3;
        m_BaseEvadeRating = updateStat;
    }

    /// <summary>
    /// Zeroes every modifier-derived value and flag, then walks m_CharacterMods once. Numbers are
    /// summed, booleans are OR'd, and overrides keep the smallest nonzero value.
    /// </summary>
    public void TallyCharacterMods()
    {
        m_ModAttackPhysical = 0;
        m_ModAttackMagic = 0;
        m_ModAttackAll = 0;
        m_ModCritChance = 0.0f;
        m_ReflectDamage = 0;
        m_ModToughness = 0;
        m_ModAwareness = 0;
        m_ModFortitude = 0;
        // This goes through the m_ModQuickness property, so each tally during combat marks the
        // dummy as having just changed speed, even when quickness ends up the same.
        m_ModQuickness = 0;
        m_ModTalent = 0;
        m_ModVitality = 0;
        m_ModLuck = 0;
		m_SupportRange = false;
		m_Taunt = false;
        m_ModFindRadius = 0;
        m_ModShopPrice = 0;
        m_ModExtraActions = 0;
        m_ModMaxFocus = 0;
        m_ModMaxHealth = 0;
        m_ModHealthRegen = 0;
        m_ModXp = 0;
        m_ModGold = 0;
        m_EnemyTargetOverride = false;
        m_MaxHealthOverride = 0;
        m_MaxActionsOverride = 0;
		m_ActiveImmunities.Clear();
        m_ActivePartyImmunities.Clear();
        m_ImmuneAmbush = false;
        
        // A new copy each tally, so skills granted by a removed modifier disappear. The
        // overworld's database skills are the starting point.
        m_CharacterSkills = new GridEditor.FTK_characterModifier.CharacterSkills(m_CharacterOverworld.GetDBEntry().m_CharacterSkills);

        foreach(GridEditor.FTK_characterModifier.ID item in m_CharacterMods)
        {
            GridEditor.FTK_characterModifier db =  GridEditor.FTK_characterModifierDB.GetDB().GetEntry(item);

            m_ModAttackPhysical += db.m_ModAttackPhysical;
            m_ModAttackMagic += db.m_ModAttackMagic;
            m_ModAttackAll += db.m_ModAttackAll;
            m_ModCritChance += db.m_ModCritChance;
            m_ReflectDamage += db.m_ReflectDamage;
            m_ModToughness += db.m_ModToughness;
            m_ModAwareness += db.m_ModAwareness;
            m_ModFortitude += db.m_ModFortitude;
            m_ModQuickness += db.m_ModQuickness;
            m_ModTalent += db.m_ModTalent;
            m_ModVitality += db.m_ModVitality;
            m_ModLuck += db.m_ModLuck;

			if(db.m_SupportRange)
			{
				m_SupportRange = true;
			}
			if(db.m_DefensiveTaunt)
			{
				m_Taunt = true;
			}
            m_ModFindRadius += db.m_ModFindRadius;
            m_ModShopPrice += db.m_ModShopPrice;
            m_ModExtraActions += db.m_ExtraAction;
            m_ModMaxFocus += db.m_ExtraFocus;
            m_ModMaxHealth += db.m_ExtraHealth;
            m_ModHealthRegen += db.m_HealthRegen;
            m_ModXp += db.m_ModXP;
            m_ModGold += db.m_ModGold;
            // Example: modifiers with max health 30, 0 and 20 give an override of 20. The zero
            // entry is ignored, and the first nonzero value is taken when nothing is set yet.
            if((db.m_MaxHealth != 0 && m_MaxHealthOverride == 0) || (db.m_MaxHealth != 0 && db.m_MaxHealth < m_MaxHealthOverride))
            {
                m_MaxHealthOverride = db.m_MaxHealth;
            }
            if((db.m_MaxActions != 0 && m_MaxActionsOverride == 0) || (db.m_MaxActions != 0 && db.m_MaxActions < m_MaxActionsOverride))
            {
                m_MaxActionsOverride = db.m_MaxActions;
            }
            if(db.m_EnemyTarget)
            {
                m_EnemyTargetOverride = true;
            }
			
			if(db.m_ImmunePoison)
			{
				SetNewImmunity(ProficiencyBase.Category.Poison);
			}
			if(db.m_ImmuneCurse)
			{
				SetNewImmunity(ProficiencyBase.Category.Curse);
			}
			// One stun immunity covers both Stunned and Dazed. The steal flags below likewise
			// cover both gold and item theft.
			if(db.m_ImmuneStun)
			{
				SetNewImmunity(ProficiencyBase.Category.Stunned);
				SetNewImmunity(ProficiencyBase.Category.Dazed);
			}
			if(db.m_ImmuneFire)
			{
				SetNewImmunity(ProficiencyBase.Category.Fire);
			}
			if(db.m_ImmuneLightning)
			{
				SetNewImmunity(ProficiencyBase.Category.Lightning);
			}
			if(db.m_ImmuneIce)
			{
				SetNewImmunity(ProficiencyBase.Category.Ice);
			}
			if(db.m_ImmuneSteal)
			{
				SetNewImmunity(ProficiencyBase.Category.StealGold);
				SetNewImmunity(ProficiencyBase.Category.StealItem);
			}
			if(db.m_ImmuneConfuse)
			{
				SetNewImmunity(ProficiencyBase.Category.Confuse);
			}
			if(db.m_ImmuneScare)
			{
				SetNewImmunity(ProficiencyBase.Category.Scare);
			}
			if(db.m_ImmuneDeathMark)
			{
				SetNewImmunity(ProficiencyBase.Category.Death);
			}
			if(db.m_ImmuneAmbush)
			{
				m_ImmuneAmbush = true;
			}

			// Party immunities are only collected here. Other characters are protected through
			// EncounterSession.HasPartyImmunity, which HasImmunity also consults.
			if(db.m_PartyImmuneBleed)
			{
				SetNewPartyImmunity(ProficiencyBase.Category.Bleed);
			}
			if(db.m_PartyImmuneConfuse)
			{
				SetNewPartyImmunity(ProficiencyBase.Category.Confuse);
			}
			if(db.m_PartyImmuneFire)
			{
				SetNewPartyImmunity(ProficiencyBase.Category.Fire);
			}
			if(db.m_PartyImmuneIce)
			{
				SetNewPartyImmunity(ProficiencyBase.Category.Ice);
			}
			if(db.m_PartyImmuneLightning)
			{
				SetNewPartyImmunity(ProficiencyBase.Category.Lightning);
			}
			if(db.m_PartyImmuneScare)
			{
				SetNewPartyImmunity(ProficiencyBase.Category.Scare);
			}
			if(db.m_PartyImmuneSteal)
			{
				SetNewPartyImmunity(ProficiencyBase.Category.StealGold);
				SetNewPartyImmunity(ProficiencyBase.Category.StealItem);
			}
			if(db.m_PartyImmuneStun)
			{
				SetNewPartyImmunity(ProficiencyBase.Category.Stunned);
				SetNewPartyImmunity(ProficiencyBase.Category.Dazed);
			}
			
			
			// Skills can only be switched on, so any modifier granting a skill enables it whatever
			// the other modifiers say.
			if(db.m_CharacterSkills.m_Ambush)
			{
				m_CharacterSkills.m_Ambush = true;
			}
			
			if(db.m_CharacterSkills.m_CalledShot)
			{
				m_CharacterSkills.m_CalledShot = true;
			}
			
			if(db.m_CharacterSkills.m_CounterAttack)
			{
				m_CharacterSkills.m_CounterAttack = true;
			}
			
			if(db.m_CharacterSkills.m_Distract)
			{
				m_CharacterSkills.m_Distract = true;
			}
			
			if(db.m_CharacterSkills.m_DoorBash)
			{
				m_CharacterSkills.m_DoorBash = true;
			}
			
			if(db.m_CharacterSkills.m_Encourage)
			{
				m_CharacterSkills.m_Encourage = true;
			}
			
			if(db.m_CharacterSkills.m_EnergyBoost)
			{
				m_CharacterSkills.m_EnergyBoost = true;
			}
			
			if(db.m_CharacterSkills.m_Entertain)
			{
				m_CharacterSkills.m_Entertain = true;
			}
			
			if(db.m_CharacterSkills.m_FindHerb)
			{
				m_CharacterSkills.m_FindHerb = true;
			}
			
			if(db.m_CharacterSkills.m_Flee)
			{
				m_CharacterSkills.m_Flee = true;
			}
			
			if(db.m_CharacterSkills.m_Inspire)
			{
				m_CharacterSkills.m_Inspire = true;
			}
			
			if(db.m_CharacterSkills.m_Justice)
			{
				m_CharacterSkills.m_Justice = true;
			}
			
			if(db.m_CharacterSkills.m_PartyHeal)
			{
				m_CharacterSkills.m_PartyHeal = true;
			}
			
			if(db.m_CharacterSkills.m_Refocus)
			{
				m_CharacterSkills.m_Refocus = true;
			}
			
			if(db.m_CharacterSkills.m_Sneak)
			{
				m_CharacterSkills.m_Sneak = true;
			}
			
			if(db.m_CharacterSkills.m_SteadFast)
			{
				m_CharacterSkills.m_SteadFast = true;
			}
			
			if(db.m_CharacterSkills.m_TrapDisarm)
			{
				m_CharacterSkills.m_TrapDisarm = true;
			}
			
			if(db.m_CharacterSkills.m_TrapProceed)
			{
				m_CharacterSkills.m_TrapProceed = true;
			}
			
			if(db.m_CharacterSkills.m_Discipline)
			{
				m_CharacterSkills.m_Discipline = true;
			}
		}
    }
	
    /// <summary>
    /// Adds a permanent attribute gain, syncs that one field by name, shows a popup and recomputes.
    /// The popup shows the value times 100, so 0.05 appears as 5.
    /// </summary>
    public void AugmentCharacterStat(GridEditor.FTK_weaponStats2.SkillType _stat, float _value)
    {
        string display = string.Empty;
        string augVariable = string.Empty;
        switch(_stat)
        {
            case GridEditor.FTK_weaponStats2.SkillType.awareness:
            {
                display = "STR_HudPlusAwareness";

                m_AugmentedAwareness += _value;
                augVariable = "m_AugmentedAwareness";
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.fortitude:
            {
                display = "STR_HudPlusIntelligence";

                m_AugmentedFortitude += _value;
                augVariable = "m_AugmentedFortitude";
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.quickness:
            {
                display = "STR_HudPlusSpeed";

                m_AugmentedQuickness += _value;
                augVariable = "m_AugmentedQuickness";
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.talent:
            {
                display = "STR_HudPlusTalent";

                m_AugmentedTalent += _value;
                augVariable = "m_AugmentedTalent";
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.toughness:
            {
                display = "STR_HudPlusStrength";

                m_AugmentedToughness += _value;
                augVariable = "m_AugmentedToughness";
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.vitality:
            {
                display = "STR_HudPlusVitality";

                m_AugmentedVitality += _value;
                augVariable = "m_AugmentedVitality";
                break;
            }
        }
		
		// The string must match the field name exactly for the sync to find it.
		SyncMember(augVariable);

        string text = FTKHub.Localized<TextMisc>(display);
        text = string.Format(text, FTKUtil.RoundToInt(_value * 100).ToString());
		
		
        // A combat dummy with the overlay camera active gets the combat-commentary popup;
        // otherwise the popup appears on the overworld avatar.
        if(m_CharacterOverworld.m_CurrentDummy && OverlayCamera.Instance.gameObject.activeSelf)
        {
            m_CharacterOverworld.m_CurrentDummy.SpawnHudText(text, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
        }
        else
        {
            m_CharacterOverworld.SpawnHudText(text, string.Empty, false);
        }
		UpdateAllCharacterStats(false);
    }
    /// <summary>
    /// Adds a permanent trainer gain to max focus, max health, armor, resistance, evade or damage,
    /// syncs that field and recomputes. Integer targets take the value cast to int, while evade
    /// stays fractional and is shown as a percentage.
    /// </summary>
    public void AugmentCharacterOther(GridEditor.FTK_miniEncounter.TrainerType _train, float _value)
    {
        string display = string.Empty;
        string displayValue = string.Empty;
    	string augmentedName = string.Empty; 
		
        switch(_train)
        {
            case GridEditor.FTK_miniEncounter.TrainerType.MaxFocus:
            {
                display = "STR_HudPlusMaxFocus";
                displayValue = FTKUtil.RoundToInt(_value).ToString();

                m_AugmentedMaxFocus += (int)_value;
                augmentedName = "m_AugmentedMaxFocus";
                break;
            }
            case GridEditor.FTK_miniEncounter.TrainerType.MaxHP:
            {
                display = "STR_HudPlusMaxHealth";
                displayValue = FTKUtil.RoundToInt(_value).ToString();

                m_AugmentedMaxHealth += (int)_value;
                augmentedName = "m_AugmentedMaxHealth";
                break;
            }
            case GridEditor.FTK_miniEncounter.TrainerType.PhysDef:
            {
                display = "STR_HudPlusArmor";
                displayValue = FTKUtil.RoundToInt(_value).ToString();

                m_AugmentedDefensePhysical += (int)_value;
                augmentedName = "m_AugmentedDefensePhysical";
                break;
            }
            case GridEditor.FTK_miniEncounter.TrainerType.MagDef:
            {
                display = "STR_HudPlusResistance";
                displayValue = FTKUtil.RoundToInt(_value).ToString();

                m_AugmentedDefenseMagic += (int)_value;
                augmentedName = "m_AugmentedDefenseMagic";
                break;
            }
            case GridEditor.FTK_miniEncounter.TrainerType.Evade:
            {
                display = "STR_HudPlusEvasion";
                displayValue = (FTKUtil.RoundToInt(_value * 100)).ToString();

                m_AugmentedEvadeRating += _value;
                augmentedName = "m_AugmentedEvadeRating";
                break;
            }
            case GridEditor.FTK_miniEncounter.TrainerType.MagDmg:
            {
                display = "STR_HudPlusMagicDmg";
                displayValue = FTKUtil.RoundToInt(_value).ToString();

                m_AugmentedDamageMagic += (int)_value;
                augmentedName = "m_AugmentedDamageMagic";
                break;
            }
            case GridEditor.FTK_miniEncounter.TrainerType.PhysDmg:
			{
                display = "STR_HudPlusPhysDmg";
                displayValue = FTKUtil.RoundToInt(_value).ToString();

                m_AugmentedDamagePhysical += (int)_value;
                augmentedName = "m_AugmentedDamagePhysical";
                break;
            }
        }
		
		SyncMember(augmentedName);

        string text = FTKHub.Localized<TextMisc>(display);
        text = string.Format(text, displayValue);

        // The localized templates carry a plus sign, which is removed for a negative value so a
        // loss shows as, for example, -2 rather than +-2.
        if(_value < 0)
        {
            text = text.Replace("+" , string.Empty);
        }

        if(m_CharacterOverworld.m_CurrentDummy && OverlayCamera.Instance.gameObject.activeSelf)
        {
            m_CharacterOverworld.m_CurrentDummy.SpawnHudText(text, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
        }
        else
        {
            m_CharacterOverworld.SpawnHudText(text, string.Empty, false);
        }
		
        UpdateAllCharacterStats(false);
    }

    /// <summary>
    /// Weapon damage grows linearly with level, then the matching damage-type bonuses and the
    /// all-damage bonus are added, and race bonuses and the combat modifier scale the result before
    /// rounding.
    /// </summary>
    public int GetWeaponMaxDamage(GridEditor.FTK_enemyCombat.EnemyRace[] _againstRaces = null)
    {
        GridEditor.FTK_weaponStats2 weaponDB = GridEditor.FTK_weaponStats2DB.GetDB().GetEntry(m_CharacterOverworld.m_WeaponID);

        // Example: gain 2 per level at level 3 on a max of 10 gives 16. A physical weapon with +2
        // from modifiers and augments and +1 all-damage reaches 19 before the multipliers.
        float damage = weaponDB._dmggain * m_PlayerLevel + weaponDB._maxdmg;

		if(weaponDB._dmgtype == GridEditor.FTK_weaponStats2.DamageType.magic)
		{
			damage += m_ModAttackMagic + m_AugmentedDamageMagic;
		}
		else if(weaponDB._dmgtype == GridEditor.FTK_weaponStats2.DamageType.physical)
		{
			damage += m_ModAttackPhysical + m_AugmentedDamagePhysical;
		}
		
		damage += m_ModAttackAll;
       

        float bonus = 0.0f;
        List<GridEditor.FTK_enemyCombat.EnemyRace> races = new List<GridEditor.FTK_enemyCombat.EnemyRace>();
        // A null race array leaves the list empty, so no race bonus can match.
        if(_againstRaces != null)
        {
            races = FTKUtil.ArrayToList(_againstRaces);
        }

        // Race bonuses from all modifiers are added together before multiplying. Two modifiers
        // giving 0.25 and 0.15 against the same race scale damage by 1.4, not by 1.25 × 1.15.
        foreach(GridEditor.FTK_characterModifier.ID item in m_CharacterMods)
        {
            GridEditor.FTK_characterModifier db =  GridEditor.FTK_characterModifierDB.GetDB().GetEntry(item);

            if(races.Contains(db.m_BonusAgainstRace1))
            {
                bonus += db.m_BonusAgainstRace1Value;
            }

            if(races.Contains(db.m_BonusAgainstRace2))
            {
                bonus += db.m_BonusAgainstRace2Value;
            }
        }
        damage *= (1 + bonus);
		
		// The dummy's attack modifier applies only in combat, so WeaponMaxDamage read on the
		// overworld omits it.
		if(m_IsInCombat)
		{
			damage *= (1+m_CharacterOverworld.m_CurrentDummy.AttackDmgMod);
		}
        return FTKUtil.RoundToInt(damage);
    }
    #endregion

    #region Stats

    /// <summary>
    /// Text and tint for one attribute on the character sheet, built by GetSkillDisplay.
    /// </summary>
    public struct SkillDisplay
    {
        public string m_Value;
        public Color m_Color;
    }
    
    #endregion

    #region Augments
    /// <summary>
    /// Only refills health, sending the value to the other clients.
    /// </summary>
    public void PlayerFullHeal1()
    {
        SetSpecificHealth(MaxHealth, true);
    }
    
    //This method will set HP to full and heal all poison
    public void PlayerFullHeal2()
    {
        // Poison drops by three levels, floored at zero, before health is set, so the full heal is
        // not cut short by poison later in the same recompute.
        SetPoison(-3, true);
        SetSpecificHealth(MaxHealth, true);
    }
    
    //This method will set HP to full, heal all poison, and refocus
    public void PlayerFullHeal3()
    {
        // Adding 1000 and then clamping to MaxFocus fills focus for any maximum up to 1000.
        UpdateFocusPoints(1000, true, true);
        SetPoison(-3, true);
        SetSpecificHealth(MaxHealth, true);
    }

    //This method will set HP to full, heal all poison, refocus and heal curses.
    public void PlayerFullHeal4()
    {
        UpdateFocusPoints(1000, true, true);
        RemoveAllActiveCurses(true);
        SetPoison(-3, true);
        SetSpecificHealth(MaxHealth, true);
    }

    #endregion

    #region Health

    /// <summary>
    /// Applies the value locally first, then sends the same value to every other client when asked,
    /// so all copies run the same clamp.
    /// </summary>
    public void SetSpecificHealth(int _newHp, bool _broadcast)
    {
        SetSpecificHealthRPC(_newHp);

        if(_broadcast)
        {
            RPCAllButSelf("SetSpecificHealthRPC", new object[]{_newHp});
        }
    }

    /// <summary>
    /// In god mode, health cannot fall below the cheat's minimum. With a minimum of 1, a request of
    /// -5 leaves 1 health.
    /// </summary>
    [PunRPC]
    public void SetSpecificHealthRPC(int _newHp)
    {
		int godHealth = 0;
		
		if(GameCheat.Instance.m_IsGodMode)
		{
			godHealth = GameCheat.Instance.m_GodModeMinHealth;
		}
		
		
        m_HealthCurrent = Mathf.Clamp(_newHp, godHealth, MaxHealth);
        m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
    }

    /// <summary>
    /// A negative gain also works, since only the sum is passed to SetSpecificHealth. The popup
    /// shows the raw gain.
    /// </summary>
    public void GainSpecificHealth(int _hpGain, bool _showHudText = true, bool _broadcast = true)
    {
        SetSpecificHealth(m_HealthCurrent + _hpGain, _broadcast);
        string text = FTKHub.Localized<TextMisc>("STR_HudHpGain");
        text = string.Format(text, _hpGain.ToString());
        

        if(_showHudText)
        {
            // The camera and dummy decide where the popup appears. _broadcast picks SpawnHudText
            // or SpawnHudTextRPC, matching whether the health change was sent to other clients.
            if(OverlayCamera.Instance.gameObject.activeSelf && m_CharacterOverworld.m_CurrentDummy)
            {
                if(_broadcast)
                {
                    m_CharacterOverworld.m_CurrentDummy.SpawnHudText(text, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
                }
                else
                {
                    m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(text, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
                }
            }
            else
            {
                if(_broadcast)
                {
                    m_CharacterOverworld.SpawnHudText(text, string.Empty, false);
                }
                else
                {
                    m_CharacterOverworld.SpawnHudTextRPC(text, string.Empty);
                }
            }
        }
		
		m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
    }

    /// <summary>
    /// Restores part of max health and some focus, clears poison and active curses, and breaks the
    /// sanctum, all without broadcasting. The caller must therefore run on every client, as the
    /// combat damage path does.
    /// </summary>
    public void DioramaSanctumRevive(CharacterEventListener.CombatAnimTrigger _anim)
    {	
        SetSpecificHealthRPC(FTKUtil.RoundToInt(MaxHealth * GameLogic.Instance.m_ReviveMaxHealthGain));
        UpdateFocusPoints(GameLogic.Instance.m_ReviveFocusGain, true, false);
        SetPoison(-3, false);
        RemoveAllActiveCurses(false);
        m_DevotedSanctum.BreakSanctum(true, false);
		
		if(_anim != CharacterEventListener.CombatAnimTrigger.None)
		{
        	m_CharacterOverworld.m_CurrentDummy.m_EventListener.CombatTrigger(_anim);
			m_CharacterOverworld.m_CurrentDummy.WaitReturnToIdle();
		}
        m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(FTKHub.Localized<TextMisc>("STR_StillAlive"), string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
    }
	
    /// <summary>
    /// Applies damage that comes from outside the attack exchange during combat, and returns true
    /// only when a sanctum revive saved the character. Death prevention goes in this order: resist
    /// death or automation, then sanctum, then death.
    /// </summary>
    public bool TakeSecondaryDamageCombat(int _dmg, GridEditor.FTK_proficiencyTable.ID _profID)
    {
		// A character already waiting to respawn takes nothing and reports no sanctum use.
		if(m_CharacterOverworld.m_WaitForRespawn)
			return false;
		bool usedSanctum = false;
		
		// Automated combat can forbid damage for this dummy; the hit still shows as -0 and runs
		// the survival branch below.
		if(CombatAutomation.Auto)
		{
			if(!CombatAutomation.Instance.GetInstructions(m_CharacterOverworld.m_CurrentDummy).m_AllowTakeDamage)
			{
				_dmg = 0;
			}
		}
		
		
        string dmg = "-" +_dmg.ToString();
		
		m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(dmg, string.Empty, HudTextManager.HudTextID.RegularDamage, _profID);
		
		
        // Reaching exactly zero counts as lethal: 5 health taking 5 damage goes down this branch.
        if(m_HealthCurrent - _dmg <= 0)
        {
            // Resist-death or automation leaves the character at 1 health. A resist-death point is
            // spent only when resist death was active, not when automation alone prevented the
            // death.
            if(IsResistDeath || (CombatAutomation.Auto && !CombatAutomation.Instance.GetInstructions(m_CharacterOverworld.m_CurrentDummy).m_AllowSecondaryDie))
            {
                SetSpecificHealthRPC(1);
                m_CharacterOverworld.m_CurrentDummy.m_EventListener.CombatTrigger(CharacterEventListener.CombatAnimTrigger.Damaged);
                m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(FTKHub.Localized<TextMisc>("STR_StillAlive"), string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);

                if(IsResistDeath)
                {
                    UpdateResistDeathPoints(-1);
                }
            }
            else if(m_DevotedSanctum)
            {
                DioramaSanctumRevive(CharacterEventListener.CombatAnimTrigger.DeathRevive);
                usedSanctum = true;
            }
            else
            {
                m_CharacterOverworld.m_CurrentDummy.m_EventListener.CombatTrigger(CharacterEventListener.CombatAnimTrigger.DeathLight);
                m_CharacterOverworld.DieRPC();
				
				// Every client plays the death locally, but only the master client reports it to
				// the encounter session, so it is recorded once.
				if(EncounterSessionMC.Instance.IsMasterClient)
				{
	                EncounterSessionMC.Instance.CombatPlayerDie(m_CharacterOverworld.m_FTKPlayerID, FTKPlayerID.Null);
				}
            }
        }
        else
        {
            m_CharacterOverworld.m_CurrentDummy.m_EventListener.CombatTrigger(CharacterEventListener.CombatAnimTrigger.Damaged);
            SetSpecificHealthRPC(m_HealthCurrent - _dmg);
        }
        
        // The log entry is written after the health update, so it shows the resulting health.
        EncounterSession.Instance.AddCombatEventToActiveLogEntry(m_CharacterOverworld.m_CurrentDummy.GameLogID + " takes secondary damage (" + _dmg + ") new health is " + m_HealthCurrent, false);

		return usedSanctum;
    }
	
	/// <summary>
	/// The flags travel with the RPC, so every client runs the same damage and popup logic.
	/// </summary>
	public void TakeSecondaryDamageNonCombat(int _dmg, SecondayDamageType _damageType, bool _showHudText = true)
	{	
		RPCAllSelf("TakeSecondaryDamageNonCombatRPC", new object[]{_dmg, _damageType, _showHudText});
	}
    
	[PunRPC]
	public void TakeSecondaryDamageNonCombatRPC(int _dmg, SecondayDamageType _damageType, bool _showHudText)
    {
		// Ignored for a character already waiting to respawn.
		if(m_CharacterOverworld.m_WaitForRespawn)
			return;
		
        if(_showHudText)
        {
            string text = FTKHub.Localized<TextMisc>("STR_HudHpLose");
            // The damage is negated for the popup, so 4 damage fills the template with -4.
            text = string.Format(text, (_dmg * -1));
            
            // The overworld camera being enabled decides whether feedback goes to the overworld
            // avatar or to the dummy, both for the popup and for the survival animation below.
            if(OverworldCamera.Instance.m_Camera.enabled)
            {
                m_CharacterOverworld.SpawnHudTextRPC(text, string.Empty);
            }
            else
            {
                m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(text, string.Empty, HudTextManager.HudTextID.RegularDamage, FTK_proficiencyTable.ID.None);
            }
        }
        
		
		
        // There is no sanctum revive on this path: lethal damage either spends a resist-death
        // point or kills. A sanctum only picks the lighter death animation in the combat view.
        if(m_HealthCurrent - _dmg <= 0)
        {
            if(IsResistDeath)
            {
                SetSpecificHealthRPC(1);
                UpdateResistDeathPoints(-1);
                if(OverworldCamera.Instance.m_Camera.enabled)
                {
                    if(_showHudText)
                    {
                        m_CharacterOverworld.SpawnHudTextRPC(FTKHub.Localized<TextMisc>("STR_StillAlive"), string.Empty);
                    }
                    m_CharacterOverworld.SetOverworldAnimRPC("takeDamage");
                }
                else
                {
                    if(_showHudText)
                    {
                        m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(FTKHub.Localized<TextMisc>("STR_StillAlive"), string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
                    }
                    CharacterEventListener.CombatAnimTrigger trigger = CharacterEventListener.CombatAnimTrigger.Damaged;
                    if(_damageType == SecondayDamageType.Trap)
                    {
                        trigger = CharacterEventListener.CombatAnimTrigger.TrapHit;
                    }
                    m_CharacterOverworld.m_CurrentDummy.PlayAnimRPC(trigger);
                }
                
            }
            else
            {
                
                // Death animations play only when the overworld camera is off. DieRPC runs in both
                // views.
                if(!OverworldCamera.Instance.m_Camera.enabled)
                {
                    if(m_DevotedSanctum)
                    {
                        m_CharacterOverworld.m_CurrentDummy.PlayAnimRPC(CharacterEventListener.CombatAnimTrigger.DeathLight);
                    }
                    else if(_damageType == SecondayDamageType.Trap)
                    {
                        m_CharacterOverworld.m_CurrentDummy.PlayAnimRPC(CharacterEventListener.CombatAnimTrigger.Death);
                    }
                    else
                    {
                        m_CharacterOverworld.m_CurrentDummy.PlayAnimRPC(CharacterEventListener.CombatAnimTrigger.DeathLight);
                    }
                }
                
                
                m_CharacterOverworld.DieRPC();
            }
        }
        else
        {
            // Non-lethal damage always plays the overworld hit animation, and plays the dummy hit
            // or trap animation as well when the overworld camera is off.
            SetSpecificHealthRPC(m_HealthCurrent - _dmg);
            CharacterEventListener.CombatAnimTrigger trigger = CharacterEventListener.CombatAnimTrigger.Damaged;
            if(_damageType == SecondayDamageType.Trap)
            {
                trigger = CharacterEventListener.CombatAnimTrigger.TrapHit;
            }
			
            if(!OverworldCamera.Instance.m_Camera.enabled)
            {
                m_CharacterOverworld.m_CurrentDummy.PlayAnimRPC(trigger);
            }
            m_CharacterOverworld.SetOverworldAnimRPC("takeDamage");
        }
		
    }

    #endregion

    #region Dice
    /// <summary>
    /// Clears spent focus, optionally returning it to the pool first. Under Illuminated or Darkness
    /// it returns at once, so the stored spent focus survives those effects.
    /// </summary>
    public void ResetSpentFocus(bool _refund = false)
    {
		if(m_CharacterOverworld.GetCombatDummy())
		{
			CharacterDummy dummy = m_CharacterOverworld.GetCombatDummy();
			
			if(dummy.Illuminated || dummy.Darkness)
			{
				return;
			}
		}
		
        if(_refund)
        {
            // SpentFocus is read after the early return, so it equals the stored count here and
            // the whole spend is refunded.
            UpdateFocusPoints(SpentFocus, true, true);
        }
        SpentFocus = 0;
    }

    /// <summary>
    /// Adds, or subtracts when _add is false, then clamps. With 3 of 5 focus, adding 4 gives 5.
    /// </summary>
    public void UpdateFocusPoints(int _focus, bool _add = true, bool _broadcast = true)
    {
        if(!_add)
        {
            _focus *= -1;
        }
        
        m_FocusPoints += _focus;
        m_FocusPoints = Mathf.Clamp(m_FocusPoints, 0, MaxFocus);
		
		StatsAchievements.FTKStatsAndAchievements.TryStatisticSetValue(FTK_statistic.ID.STAT_ATTR_FOCUS, m_FocusPoints, true);
		
        m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
		
		//focus syncs need to be updated after assigning
		if(_broadcast)
		{	
			SyncMembers(new string[] {"m_FocusPoints", "m_BaseMaxFocus"});
		}
    }
    #endregion

    /// <summary>
    /// Never below 1, so formulas that divide by or clamp to MaxFocus always see a usable maximum.
    /// </summary>
    public int MaxFocus
    {
        get{ return Mathf.Clamp(m_BaseMaxFocus + m_ModMaxFocus + m_AugmentedMaxFocus + GameFlow.Instance.GetGameDifficulty().m_ExtraFocus, 1, int.MaxValue); }
    }

    /// <summary>
    /// A nonzero override replaces the whole sum, including difficulty and augments. Otherwise the
    /// sum is floored at 1.
    /// </summary>
    public int MaxHealth
    {
        get
        {
            if(m_MaxHealthOverride != 0)
            {
                return m_MaxHealthOverride;
            }
            else
            {
                return Mathf.Clamp(GameFlow.Instance.GetGameDifficulty().m_MaxHealthMod + m_BaseMaxHealth + m_ModMaxHealth + m_AugmentedMaxHealth, 1, int.MaxValue);
            }
        }
    }

    /// <summary>
    /// Each CurseHelper attribute links a public attribute to the curse that weakens it, and
    /// GetWorstCurse reads those links through reflection.
    /// </summary>
    [CurseHelper(CurseType.Feeble)]
    public float Toughness
    {
        get{ return FormatSkillValue(GridEditor.FTK_weaponStats2.SkillType.toughness, RawToughness); }
    }
    [CurseHelper(CurseType.Foolish)]
    public float Fortitude
    {
        get{ return FormatSkillValue(GridEditor.FTK_weaponStats2.SkillType.fortitude, RawFortitude); }
    }
    [CurseHelper(CurseType.Blind)]
    public float Awareness
    {
        get{ return FormatSkillValue(GridEditor.FTK_weaponStats2.SkillType.awareness, RawAwareness); }
    }
    [CurseHelper(CurseType.Clumsy)]
    public float Talent
    {
        get{ return FormatSkillValue(GridEditor.FTK_weaponStats2.SkillType.talent, RawTalent); }
    }
    [TendencyHelper(EnemyTendency.AttackFastest, true)]
    [TendencyHelper(EnemyTendency.AttackSlowest, false)]
    [CurseHelper(CurseType.Lethargic)]
    public float Quickness
    {
        get{ return FormatSkillValue(GridEditor.FTK_weaponStats2.SkillType.quickness, RawQuickness); }
    }
    [CurseHelper(CurseType.Unwell)]
    public float Vitality
    {
        get{ return FormatSkillValue(GridEditor.FTK_weaponStats2.SkillType.vitality, RawVitality); }
    }
    [CurseHelper(CurseType.Unlucky)]
    public float Luck
    {
        get{ return FormatSkillValue(GridEditor.FTK_weaponStats2.SkillType.luck, RawLuck); }
    }

    /// <summary>
    /// The raw values are sums of base, modifier, augment and difficulty bonus, before poison,
    /// curse and the min/max clamp in FormatSkillValue.
    /// </summary>
    float RawToughness
    {
        get
        {
           return m_BaseToughness + m_ModToughness + m_AugmentedToughness + GameFlow.Instance.GetGameDifficulty().m_StatBonus;
        }
    }
    float RawFortitude
    {
        get
        {
            return m_BaseFortitude + m_ModFortitude + m_AugmentedFortitude+ GameFlow.Instance.GetGameDifficulty().m_StatBonus;
        }
    }
    float RawAwareness
    {
        get
        {
            return m_BaseAwareness + m_ModAwareness + m_AugmentedAwareness + GameFlow.Instance.GetGameDifficulty().m_StatBonus;
        }
    }
    float RawTalent
    {
        get
        {
            return m_BaseTalent + m_ModTalent + m_AugmentedTalent + GameFlow.Instance.GetGameDifficulty().m_StatBonus;
        }
    }
    float RawVitality
    {
        get
        {
            return m_BaseVitality + m_ModVitality + m_AugmentedVitality + GameFlow.Instance.GetGameDifficulty().m_StatBonus;
        }
    }
    public float RawQuickness
    {
        get
        {
            return m_BaseQuickness + m_ModQuickness + m_AugmentedQuickness + GameFlow.Instance.GetGameDifficulty().m_StatBonus;
        }
    }
    /// <summary>
    /// Luck has no class base: it starts from the global luck value, then adds modifier luck, buff
    /// luck and the difficulty bonus.
    /// </summary>
    float RawLuck
    {
        get
        {
            return GameFlow.Instance.m_LuckPercentValue + m_ModLuck + m_BuffLuck + GameFlow.Instance.GetGameDifficulty().m_StatBonus;
        }
    }

    /// <summary>
    /// Applies the poison penalty to every attribute except luck, then the curse multiplier, then
    /// clamps. With a penalty of 0.1 per level and 2 poison levels, a raw 0.6 becomes 0.48 before
    /// any curse.
    /// </summary>
    float FormatSkillValue(GridEditor.FTK_weaponStats2.SkillType _s, float _raw)
    {
        // Poison and luck.
		if(_s != GridEditor.FTK_weaponStats2.SkillType.luck)
        {
            _raw *= (1 - (GameLogic.Instance.m_PoisonStatPenalty * m_PoisonLvl));
        }
        
        // The skill-to-curse map on FTKUI must contain every SkillType passed here, or the lookup
        // fails.
        if(HasCurse(FTKUI.Instance.m_SkillCurseAssociation[_s]))
        {
            _raw *= GameLogic.Instance.m_CurseStatMultiplier;
        }
        
        
        return Mathf.Clamp(_raw, GameFlow.Instance.m_MinCharacterStat, GameFlow.Instance.m_MaxCharacterStat);
    }

    public bool IsPoisoned
    {
        get{ return m_PoisonLvl > 0; }
    }
    
    /// <summary>
    /// True for either an active or a permanent curse; this drives the curse FX in SetCursedStatus.
    /// </summary>
    public bool IsCursed
    {
        get{ return m_ActiveCurses.Count > 0 || m_PermaCurses.Count > 0; }
    }
    
    /// <summary>
    /// Adds the party armor total and, in combat, the dummy's armor modifier, then floors at zero
    /// so debuffs cannot drive armor negative.
    /// </summary>
    [TendencyHelper(EnemyTendency.AttackMostArmor, true)]
    [TendencyHelper(EnemyTendency.AttackLeastArmor, false)]
    public int DefensePhysical
    {
        get
		{
            int result = m_BaseDefensePhysical + m_ModDefensePhysical + m_AugmentedDefensePhysical + EncounterSession.Instance.m_TotalPartyArmor;
			
			if(m_IsInCombat)
			{
				result += m_CharacterOverworld.m_CurrentDummy.ArmorMod;
			}
			
			result = Mathf.Max(result, 0);
			
			return result;
		}
    }

    [TendencyHelper(EnemyTendency.AttackMostResist, true)]
    [TendencyHelper(EnemyTendency.AttackLeastResist, false)]
    public int DefenseMagic
    {
        get
		{
			int result = m_BaseDefenseMagic + m_ModDefenseMagic + m_AugmentedDefenseMagic + EncounterSession.Instance.m_TotalPartyResist;
			
			if(m_IsInCombat)
			{
				result += m_CharacterOverworld.m_CurrentDummy.ResistMod;
			}
			
			result = Mathf.Max(result, 0);
			return result;
		}
    }

    /// <summary>
    /// Same shape as the defenses; the zero floor also covers the negative base evade produced by
    /// low Quickness.
    /// </summary>
    [TendencyHelper(EnemyTendency.AttackMostEvade, true)]
    [TendencyHelper(EnemyTendency.AttackLeastEvade, false)]
    public float EvadeRating
    {
        get
		{
			float result = m_BaseEvadeRating + m_ModEvadeRating + m_AugmentedEvadeRating + EncounterSession.Instance.m_TotalPartyEvade;
			if(m_IsInCombat)
			{
				result += m_CharacterOverworld.m_CurrentDummy.EvadeMod;
			}
			
			return Mathf.Max(result, 0);
		}
    }
    
    [TendencyHelper(EnemyTendency.AttackMostDamage, true)]
    [TendencyHelper(EnemyTendency.AttackLeastDamage, false)]
	public int WeaponMaxDamage
	{
		// Computed without target races, so enemy targeting compares damage with no race bonus.
		get{ return GetWeaponMaxDamage(null);}
	}

    public bool IsGhost
    {
        get{ return m_GhostPoints > 0; }
    }
    public bool IsResistDeath
    {
        get{ return m_ResistDeathPoints > 0; }
    }

	public bool SupportRange
	{
		get{ return m_SupportRange; }
	}
	
    public int FindRadius
    {
        get
        {
            return FindRadiusInRealm(m_CharacterOverworld.m_HexLand.m_HexInfo.m_Realm);
        }
    }
    /// <summary>
    /// The realm's base radius plus the modifier sum, plus one while flying in the airship, floored
    /// at 1. For example, a radius of 2 with a modifier of -3 still gives 1.
    /// </summary>
    public int FindRadiusInRealm(FTK_realm.ID _realm)
    {
        int result = GridEditor.FTK_realmDB.GetDB().GetEntry(_realm).m_FindRadius + m_ModFindRadius;
        if(m_CharacterOverworld.IsInAirShip() && m_CharacterOverworld.IsInAir())
        {
            result +=1;
        }
        return Mathf.Max(1, result);
    }

    /// <summary>
    /// Focus cannot be spent in combat under Darkness or Illuminated, since SpentFocus ignores the
    /// stored value then.
    /// </summary>
    public bool CanFocus()
    {
		if(m_IsInCombat)
		{
			if(m_CharacterOverworld.m_CurrentDummy.Darkness ||
			m_CharacterOverworld.m_CurrentDummy.Illuminated)
			{
				return false;
			}
		}
        return m_FocusPoints > 0;
    }

    /// <summary>
    /// Scales the global maximum view radius by the adjusted Awareness, so poison and the Blind
    /// curse shrink it.
    /// </summary>
    public float ViewRadius
    {
        get{ return GameFlow.Instance.m_MaxCharacterViewRadius * Awareness; }
    }

    /// <summary>
    /// Every write during combat flags the dummy's speed as changed, so turn order can be
    /// recomputed.
    /// </summary>
    protected float m_ModQuickness
    {
        get
        {
            return _ModQuickness;
        }
        set
        {
            _ModQuickness = value;
            if(m_IsInCombat && m_CharacterOverworld.m_CurrentDummy)
            {
                m_CharacterOverworld.m_CurrentDummy.m_JustChangedSpeed = true;
            }
        }
    }

    public int ExtraActions
    {
        get{return m_ModExtraActions; }
    }

    public float ChanceToCrit
    {
        get
        {
            return GameLogic.Instance.m_WeaponBaseCritChance + m_ModCritChance;
        }
    }

    /// <summary>
    /// The floor at -0.5 caps discounts at half, however many price modifiers stack.
    /// </summary>
    public float ShopPriceModifier
    {
        get
        {
            return Mathf.Clamp(m_ModShopPrice, -0.5f, float.PositiveInfinity);
        }
    }

    /// <summary>
    /// Additive: modifiers of 0.1 and 0.15 give 1.25.
    /// </summary>
    public float GoldModifier
    {
        get
        {
            return 1 + m_ModGold;
        }
    }

    public float XpModifier
    {
        get
        {
            return 1 + m_ModXp;
        }
    }

    //Getters & Setters
    //--------------------------------------------------------------------------------------

    #region  Stat getters

    public float GetRawSkillValue(GridEditor.FTK_weaponStats2.SkillType _skill)
    {
        // Returns unadjusted sums. A SkillType outside these seven cases returns 0.
        switch(_skill)
        {
            case GridEditor.FTK_weaponStats2.SkillType.awareness:
            {
                return RawAwareness;
            }
            case GridEditor.FTK_weaponStats2.SkillType.quickness:
            {
                return RawQuickness;
            }
            case GridEditor.FTK_weaponStats2.SkillType.talent:
            {
                return RawTalent;
            }
            case GridEditor.FTK_weaponStats2.SkillType.fortitude:
            {
                return RawFortitude;
            }
            case GridEditor.FTK_weaponStats2.SkillType.toughness:
            {
                return RawToughness;
            }
            case GridEditor.FTK_weaponStats2.SkillType.vitality:
            {
                return RawVitality;
            }
            case GridEditor.FTK_weaponStats2.SkillType.luck:
            {
                return RawLuck;
            }
        }
        
        return 0;
    }
    
    /// <summary>
    /// Compares the raw sum, before poison or curses, with the global maximum, so a maxed attribute
    /// still counts as maxed while poisoned.
    /// </summary>
    public bool IsRawSkillMaxed(GridEditor.FTK_weaponStats2.SkillType _skill)
    {
        float updateStat = GetRawSkillValue(_skill);
        return updateStat >= GameFlow.Instance.m_MaxCharacterStat;
    }

    /// <summary>
    /// Each spent focus adds half as much as the previous one: 0.1, then 0.05, then 0.025. With
    /// Awareness 0.7 and two focus spent, the result is 0.7 + 0.15 = 0.85. The optional extra is
    /// added before clamping to 1 and rounding to two decimals.
    /// </summary>
    public float GetSkillValue(GridEditor.FTK_weaponStats2.SkillType _skill, bool _focusMod, float _modified = 0.0f)
    {
        float result = 0;
        
        if(_focusMod)
        {
            for(int i = 0; i < SpentFocus; ++i)
            {
                float add = Mathf.Pow(0.5f, i);
                float value =  0.1f;
                
                if(add > 0f)
                {
                    value *= add;
                }
				
                result +=  value;
            }
        }
		result += _modified;
		
		float objectiveResult = 0f;

        switch(_skill)
        {
            case GridEditor.FTK_weaponStats2.SkillType.awareness:
            {
                objectiveResult = Awareness;
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.quickness:
            {
                objectiveResult = Quickness;
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.talent:
            {
                objectiveResult = Talent;
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.fortitude:
            {
                objectiveResult = Fortitude;
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.toughness:
            {
                objectiveResult = Toughness;
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.vitality:
            {
                objectiveResult = Vitality;
                break;
            }
            case GridEditor.FTK_weaponStats2.SkillType.luck:
            {
                objectiveResult = Luck;
                break;
            }
        }
		
		// The upper bound here is 1 rather than the global maximum, because the result is used as
		// a probability.
		double unrounded = Mathf.Clamp(objectiveResult + result, GameFlow.Instance.m_MinCharacterStat, 1f);
		double rounded = System.Math.Round(unrounded, 2);
		return (float)rounded;
    }

    /// <summary>
    /// Shows the adjusted value times 100 and tints it. It is bad when modifiers and augments total
    /// below zero, the matching curse is present or the character is poisoned, good when they total
    /// above zero, and gold when good and the raw value is maxed.
    /// </summary>
    public SkillDisplay GetSkillDisplay(GridEditor.FTK_weaponStats2.SkillType _skill)
    {
        SkillDisplay result;
        result = new SkillDisplay();

        float t = GetSkillValue(_skill, false, 0f) * 100;
        result.m_Value = t.ToString();
        result.m_Color = Color.white;
        result.m_Color.a = 255f;

        
        
        int changed = 0;
        switch(_skill)
        {
            case GridEditor.FTK_weaponStats2.SkillType.awareness:
                if(m_ModAwareness + m_AugmentedAwareness < 0 || HasCurse(CharacterStats.CurseType.Blind) || m_PoisonLvl > 0)
                {
                    changed = -1;
                }
                else if(m_ModAwareness + m_AugmentedAwareness > 0)
                {
                    changed = 1;
                }
                break;
            case GridEditor.FTK_weaponStats2.SkillType.quickness:
                if(m_ModQuickness + m_AugmentedQuickness < 0 || HasCurse(CharacterStats.CurseType.Lethargic) || m_PoisonLvl > 0)
                {
                    changed = -1;
                }
                else if(m_ModQuickness + m_AugmentedQuickness > 0)
                {
                    changed = 1;
                }
                break;
            case GridEditor.FTK_weaponStats2.SkillType.talent:
                if(m_ModTalent + m_AugmentedTalent < 0 || HasCurse(CharacterStats.CurseType.Clumsy) || m_PoisonLvl > 0)
                {
                    changed = -1;
                }
                else if(m_ModTalent + m_AugmentedTalent > 0)
                {
                    changed = 1;
                }
                break;
            case GridEditor.FTK_weaponStats2.SkillType.fortitude:
                if(m_ModFortitude + m_AugmentedFortitude < 0 || HasCurse(CharacterStats.CurseType.Foolish) || m_PoisonLvl > 0)
                {
                    changed = -1;
                }
                else if(m_ModFortitude + m_AugmentedFortitude > 0)
                {
                    changed = 1;
                }
                break;
            case GridEditor.FTK_weaponStats2.SkillType.toughness:
                if(m_ModToughness + m_AugmentedToughness < 0 || HasCurse(CharacterStats.CurseType.Feeble) || m_PoisonLvl > 0)
                {
                    changed = -1;
                }
                else if(m_ModToughness + m_AugmentedToughness > 0)
                {
                    changed = 1;
                }
                break;
            case GridEditor.FTK_weaponStats2.SkillType.vitality:
                if(m_ModVitality + m_AugmentedVitality < 0 || HasCurse(CharacterStats.CurseType.Unwell) || m_PoisonLvl > 0)
                {
                    changed = -1;
                }
                else if(m_ModVitality + m_AugmentedVitality > 0)
                {
                    changed = 1;
                }
                break;
            case GridEditor.FTK_weaponStats2.SkillType.luck:
                // Luck ignores poison, matching FormatSkillValue, and compares modifier luck plus
                // buff luck instead of augments.
                if(m_ModLuck + m_BuffLuck < 0 || HasCurse(CharacterStats.CurseType.Unlucky))
                {
                    changed = -1;
                }
                else if(m_ModLuck + m_BuffLuck > 0)
                {
                    changed = 1;
                }
                break;
        }
        
        if(changed > 0 && IsRawSkillMaxed(_skill))
        {
            changed = 2;
        }
        
        if(changed == -1)
        {
            result.m_Color = VisualParams.Instance.m_ColorTints.m_BadStatColor;
        }
        else if(changed == 1)
        {
            result.m_Color = VisualParams.Instance.m_ColorTints.m_GoodStatColor;
        }
        else if(changed == 2)
        {
            result.m_Color = VisualParams.Instance.m_ColorTints.m_Gold;
        }
        return result;
    }
	
    /// <summary>
    /// Chance that all remaining slots succeed: the per-slot chance raised to the slots left after
    /// spent focus. A per-slot 0.7 over 3 slots with none spent gives 0.343, rounded to 0.34. When
    /// spent focus reaches the slot count, the power is 1 or more, and the clamp holds it at 1.
    /// </summary>
    public float CalculateFullSkillChance(GridEditor.FTK_weaponStats2.SkillType _skill, int _slots, float _slotModify)
    {
        float value = Mathf.Pow(GetSkillValue(_skill, true, _slotModify), _slots - SpentFocus);
        value = (float)Mathf.Round(value * 100) / 100;
        value = Mathf.Clamp(value, 0, 1);
        
        return value;
    }
    /// <summary>
    /// Random.value covers 0 to 1 inclusive, so a skill of 1 always passes and a skill of 0 passes
    /// only on an exact 0 draw.
    /// </summary>
    public bool TestSkillValue(float _skill)
    {
        if(UnityEngine.Random.value > _skill)
        {
			return false;
		}
		else
		{
			return true;
		}
    }

    #endregion

    #region Curses

    public bool HasCurse(CurseType _type)
    {
        return m_ActiveCurses.Contains(_type) || m_PermaCurses.Contains(_type);
    }
    
    /// <summary>
    /// Runs on every client. An immune character gets only the immune popup. A repeated curse is
    /// not added twice but still shows its popup and rebuilds stats.
    /// </summary>
    [PunRPC]
    public void SetNewCurseRPC(CurseType _type, bool _dummyHud)
    {
        if(!HasImmunity(ProficiencyBase.Category.Curse))
        {
            if(!m_ActiveCurses.Contains(_type))
            {
                m_ActiveCurses.Add(_type);
				
				// Lethargic lowers Quickness, so the combat dummy is flagged to recompute speed as
				// soon as the curse lands.
				if(_type == CurseType.Lethargic)
				{
		            if(m_IsInCombat && m_CharacterOverworld.m_CurrentDummy)
		            {
		                m_CharacterOverworld.m_CurrentDummy.m_JustChangedSpeed = true;
		            }
				}
            }
            
            // The localization key is built from the lowercased enum name, for example STR_feeble,
            // so renaming a curse needs a matching text entry.
            string display = FTKHub.Localized<TextMisc>("STR_" + _type.ToString().ToLower());
            if(_dummyHud)
            {
                m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(display, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
            }
            else
            {
                m_CharacterOverworld.SpawnHudTextRPC(display, string.Empty);
            }
            SetCursedStatus();
        }
        else
        {
            if(_dummyHud)
            {
                m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(FTKHub.Localized<TextMisc>("STR_ImmuneHud"), string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
            }
            else
            {
                m_CharacterOverworld.SpawnHudTextRPC(FTKHub.Localized<TextMisc>("STR_ImmuneHud"), string.Empty);
            }
        }
    }

    /// <summary>
    /// Sends SetNewCurseRPC through RPCAllSelf with only the curse type and the HUD flag.
    /// </summary>
    public void SetNewCurse(CurseType _type, bool _dummyHud = false, bool _broadcast = true)
    {
        RPCAllSelf("SetNewCurseRPC", new object[]{_type, _dummyHud});
    }
    
    /// <summary>
    /// Adds the permanent curse locally with a "#Forever#" popup, then sends both full curse lists,
    /// because this path has no per-curse RPC.
    /// </summary>
    public void SetNewPermaCurse(CurseType _type, bool _dummyHud = false)
    {
        if(!m_PermaCurses.Contains(_type))
        {
            m_PermaCurses.Add(_type);
        }
        
        string display = FTKHub.Localized<TextMisc>("STR_" + _type.ToString().ToLower());
        if(_dummyHud)
        {
            m_CharacterOverworld.m_CurrentDummy.SpawnHudText("#Forever# " + display, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
        }
        else
        {
            m_CharacterOverworld.SpawnHudText("#Forever# " + display, string.Empty, false);
        }
        SetCursedStatus();
        BroadcastAllCurses();
    }

    /// <summary>
    /// Recomputes stats and toggles the curse FX on both the overworld avatar and any current dummy
    /// to match IsCursed.
    /// </summary>
    void SetCursedStatus()
    {
        UpdateAllCharacterStats(true);
        m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
        m_CharacterOverworld.m_OverworldDummyFX.SetFollowFx(ProficiencyBase.Category.Curse, ProficiencyBase.SubCategory.None, IsCursed);
        if(m_CharacterOverworld.m_CurrentDummy)
        {
            m_CharacterOverworld.m_CurrentDummy.m_DummyFX.SetFollowFx(ProficiencyBase.Category.Curse, ProficiencyBase.SubCategory.None, IsCursed);
        }
    }

    public void BroadcastAllCurses()
    {
        RPCAllButSelf("BroadcastAllCursesRPC", new object[]{FTKUtil.ListToArray(m_ActiveCurses), FTKUtil.ListToArray(m_PermaCurses)});
    }

    /// <summary>
    /// Replaces both lists with the sender's. It first checks whether Lethargic is being gained or
    /// lost, because losing it through a list swap would otherwise leave the dummy's speed stale.
    /// </summary>
    [PunRPC]
    public void BroadcastAllCursesRPC(CurseType[] _activecurses, CurseType[] _permacurse)
    {
        bool changedSpeed = false;
        
        if(m_ActiveCurses.Contains(CurseType.Lethargic))
        {
            bool found = false;
            foreach(CurseType c in _activecurses)
            {
                if(c == CurseType.Lethargic)
                {
                    found = true;
                    break;
                }
            }
            
            if(!found)
            {
                changedSpeed = true;
            }
        }
        else
        {
            bool found = false;
            foreach(CurseType c in _activecurses)
            {
                if(c == CurseType.Lethargic)
                {
                    found = true;
                    break;
                }
            }
            
            if(found)
            {
                changedSpeed = true;
            }
        }
        
        if(changedSpeed && m_IsInCombat && m_CharacterOverworld.m_CurrentDummy)
        {
            m_CharacterOverworld.m_CurrentDummy.m_JustChangedSpeed = true;
        }
        
        m_ActiveCurses = FTKUtil.ArrayToList(_activecurses);
        m_PermaCurses = FTKUtil.ArrayToList(_permacurse);
        
        SetCursedStatus();
        
        m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
    }
    
    /// <summary>
    /// Only active curses are cleared. Permanent ones stay and keep IsCursed true.
    /// </summary>
    public void RemoveAllActiveCurses(bool _broadcast)
    {
        m_ActiveCurses.Clear();
        SetCursedStatus();
        if(_broadcast)
        {
            BroadcastAllCurses();
        }
    }

    /// <summary>
    /// The curse values 1 through 7 are the real curses. None and COUNT bound the range the random
    /// pickers draw from.
    /// </summary>
    public enum CurseType
    {
        None,
        Feeble,
        Clumsy,
        Unwell,
        Lethargic,
        Blind,
        Foolish,
        Unlucky,
        
        COUNT
    }

    #endregion

    #region Auras

    public enum AuraType
    {
        InfiniteFocus
    }

    /// <summary>
    /// Sets or overwrites the remaining rounds, so reapplying an aura resets its timer rather than
    /// stacking.
    /// </summary>
    public void SetNewAura(AuraType _type, int _rounds)
    {
        m_ActiveAuras[_type] = _rounds;
    }

    public void RemoveAura(AuraType _type)
    {
        if(m_ActiveAuras.ContainsKey(_type))
        {
            m_ActiveAuras.Remove(_type);
        }
        else
        {
            Debug.Log("Aura not on " + m_CharacterName);
        }
    }

    /// <summary>
    /// An aura set with 2 rounds is removed on the second decrement. A missing aura is ignored
    /// here.
    /// </summary>
    private void DecrementAuraTime(AuraType _type)
    {
        if(m_ActiveAuras.ContainsKey(_type))
        {
            m_ActiveAuras[_type] = m_ActiveAuras[_type] - 1;
            if(m_ActiveAuras[_type] <= 0)
            {
                RemoveAura(_type);
            }
        }
    }

    public void DecrementAllAuras()
    {
        // The keys are copied first because DecrementAuraTime may remove entries, which is not
        // allowed while enumerating the dictionary itself.
        foreach(AuraType key in new List<AuraType>(m_ActiveAuras.Keys))
        {
            DecrementAuraTime(key);
        }
    }

    #endregion

    #region Misc

    /// <summary>
    /// Immunity blocks only added poison; cures always go through. A blocked attempt shows its
    /// popup locally and sends nothing.
    /// </summary>
    public void SetPoison(int _lvl, bool _broadcast = true)
    {
        if(_lvl > 0 && HasImmunity(ProficiencyBase.Category.Poison))
        {
            m_CharacterOverworld.SpawnHudText( FTKHub.Localized<TextMisc>("STR_ImmuneHud"), string.Empty, false);
            return;
        }

        UpdatePoison(_lvl);
        if(_broadcast)
        {
            RPCAllButSelf("UpdatePoison", new object[]{_lvl});
        }
    }

    /// <summary>
    /// Positive amounts stack up to the progression tier's cap and show the poison popup. Zero or
    /// negative amounts reduce the level, floored at zero. Either way stats are recomputed and the
    /// poison FX updated.
    /// </summary>
    [PunRPC]
    public void UpdatePoison(int _poison)
    {
        if(_poison > 0)
        {
            m_PoisonLvl += _poison;
            m_PoisonLvl = Mathf.Clamp(m_PoisonLvl, 0, GameDefinition.Instance.GetGameStage().GetProgressionTierDB().m_PoisonLevelCap);

            m_CharacterOverworld.SpawnHudTextRPC(FTKHub.Localized<TextMisc>("STR_poison"), string.Empty);
        }
        else
        {
            m_PoisonLvl = Mathf.Max(0, m_PoisonLvl + _poison);
        }
        
        UpdateAllCharacterStats(true);
        if(!m_CharacterOverworld.ShouldShrinkPlayer())
        {
            m_CharacterOverworld.m_OverworldDummyFX.SetFollowFx(ProficiencyBase.Category.Poison, ProficiencyBase.SubCategory.None, IsPoisoned);
        }
        if(m_CharacterOverworld.m_CurrentDummy)
        {
            m_CharacterOverworld.m_CurrentDummy.m_DummyFX.SetFollowFx(ProficiencyBase.Category.Poison, ProficiencyBase.SubCategory.None, IsPoisoned);
            // Poison scales Quickness, so the dummy is flagged to recompute speed on any poison
            // change.
            m_CharacterOverworld.m_CurrentDummy.m_JustChangedSpeed = true;
        }
    }
    
    /// <summary>
    /// True if this character's own modifiers or any party-wide immunity on the encounter session
    /// cover the category.
    /// </summary>
    public bool HasImmunity(ProficiencyBase.Category _type)
    {
        if(m_ActiveImmunities.Contains(_type) ||
           EncounterSession.Instance.HasPartyImmunity(_type))
        {
            return true;
        }
        return false;
    }
    
    public void SetNewImmunity(ProficiencyBase.Category _type)
    {
        m_ActiveImmunities.Add(_type);
    }
    
    public HashSet<ProficiencyBase.Category> GetAllPartyImmunities()
    {
        return m_ActivePartyImmunities;
    }
    public bool HasPartyImmunity(ProficiencyBase.Category _type)
    {
        return m_ActivePartyImmunities.Contains(_type);
    }
    
    public void SetNewPartyImmunity(ProficiencyBase.Category _type)
    {
        // The Contains check adds nothing for a HashSet, which ignores duplicates anyway.
        if(!m_ActivePartyImmunities.Contains(_type))
        {
            m_ActivePartyImmunities.Add(_type);
        }
    }

    /// <summary>
    /// Zero returns before anything changes. Otherwise the signed amount is applied, clamped,
    /// flagged for Update and synced with the change flag, so every client recomputes the level.
    /// </summary>
    public void UpdateXP(int _xp, bool _add, bool _broadcastSpawnText = true)
    {
        if(_xp == 0)
        {
            return;
        }

        if(!_add)
        {
            _xp *= -1;
        }
        m_PlayerXP += _xp;
        // The cap is one below the XP threshold stored at the max-level index, which keeps the
        // level scan in Update from going past the highest level.
        m_PlayerXP = Mathf.Clamp(m_PlayerXP, 0, GameFlow.Instance.m_LevelXpValues[GameFlow.Instance.m_MaxCharacterLevels] - 1);
        m_XPChanged = true;
        
        string s = string.Empty;
        
        if(_xp > 0)
        {
           s = string.Format(FTKHub.Localized<TextMisc>("STR_HudXpGain"), _xp);
        }
        else if(_xp < 0)
        {
           s = string.Format(FTKHub.Localized<TextMisc>("STR_HudXpLose"), _xp);
        }
           
        if(OverworldCamera.Instance.m_Camera.enabled)
        {
            if(_broadcastSpawnText)
            {
                m_CharacterOverworld.SpawnHudText(s, string.Empty, false);
            }
            else
            {
                m_CharacterOverworld.SpawnHudTextRPC(s, string.Empty);
            }
        }
        else if(OverlayCamera.Instance.m_Camera.enabled && m_CharacterOverworld.m_CurrentDummy)
        {
            if(_broadcastSpawnText)
            {
                m_CharacterOverworld.m_CurrentDummy.SpawnHudText(s, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
            }
            else
            {
                m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(s, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
            }
        }

        SyncMembers(new string[] {"m_PlayerXP", "m_XPChanged"});
    }

    /// <summary>
    /// Update only raises the level, so resetting XP to zero leaves m_PlayerLevel unchanged.
    /// </summary>
    public void ResetXP()
    {
        m_PlayerXP = 0;
        m_XPChanged = true;
        SyncMembers(new string[] {"m_PlayerXP", "m_XPChanged"});
    }
    
    /// <summary>
    /// The threshold at index m_PlayerLevel is the XP needed to leave that level. With thresholds
    /// 100 and 250, level 1 at 180 XP has 70 to go. At max level it returns 0.
    /// </summary>
    public int GetXpTillNextPlayerLevel()
    {
        if(m_PlayerLevel < GameFlow.Instance.m_MaxCharacterLevels)
        {
            int remainingXpToNextLevel = GameFlow.Instance.m_LevelXpValues[m_PlayerLevel] - m_PlayerXP;
            return remainingXpToNextLevel;
        }
        return 0;
    }

    /// <summary>
    /// Runs each frame on every client and processes the change flags set by ChangeGoldRPC,
    /// UpdateXP and ResetXP.
    /// </summary>
    void Update()
    {
		if(m_GoldChanged)
		{
			m_GoldChanged = false;
			FTKHub.Instance.TallyPartyGoldStatistic();
		}
		
        if(m_XPChanged)
        {
            m_XPChanged = false;
            int newLevel = 0;
            // The new level is the first index whose threshold exceeds current XP. With thresholds
            // 100, 250 and 450, 180 XP gives level 1.
            for(int i = 0; i<GameFlow.Instance.m_LevelXpValues.Length; ++i)
            {
                if(m_PlayerXP < GameFlow.Instance.m_LevelXpValues[i])
                {
                    newLevel = i;
                    break;
                }
            }

            if(m_PlayerLevel < newLevel)
            {
                // Keeps part of the missing health across a level-up. If 5 of 20 was missing and
                // the difficulty factor is 0.4, the new maximum 26 leaves 24 current health.
                int hpMemory = MaxHealth - m_HealthCurrent;
                m_PlayerLevel = newLevel;
				StatsAchievements.FTKStatsAndAchievements.TryStatisticSetValue(FTK_statistic.ID.STAT_CHARACTER_LEVEL, m_PlayerLevel, true);
                TallyCharacterDefense();
                m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
				// The first tally only computes the new maximum, without HUD. Health is then set
				// from it, and the second tally clamps it and updates the display.
				TallyCharacterHealth(m_PlayerLevel, false, false);
                m_HealthCurrent = MaxHealth - FTKUtil.RoundToInt(hpMemory * GameFlow.Instance.GetGameDifficulty().m_LevelUpHealthDifference);//make sure to add difference even at maxHP
                TallyCharacterHealth(m_PlayerLevel, true, false);

                AudioManager.Instance.AudioEvent("Play_gui_stinger_level_up", null);
                m_CharacterOverworld.m_OverworldDummyFX.LevelUpFxOn();
                string display = FTKHub.Localized<TextMisc>("STR_HudLevelUp");
                if(m_IsInCombat)
                {
                    m_CharacterOverworld.m_CurrentDummy.m_DummyFX.LevelUpFxOn();
                    m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(display, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
                }
                else
                {
                    m_CharacterOverworld.SpawnHudTextRPC(display, string.Empty);
                }
                
                // Focus gain is applied only by the owner and then broadcast, so other clients do
                // not add it a second time.
                if(m_PhotonView.isMine)
                {
                    UpdateFocusPoints(GameLogic.Instance.m_LevelUpFocusGain, true, true);
                }
            }
            // Only the owner re-syncs XP after processing, so the owner's value wins.
            if(m_CharacterOverworld.m_PhotonView.isMine)
            {
                SyncMember("m_PlayerXP");
            }
            m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
        }
    }

    /// <summary>
    /// Fraction of the way through the current level. With thresholds 100 and 250, level 1 at 180
    /// XP gives 80 / 150, about 0.53. At level 0 the fraction runs from 0 to the first threshold.
    /// </summary>
    public float GetXpPercent()
    {
        int minVal = 0;
        int maxVal = 0;
        int xpCursor = 0;

        if(m_PlayerLevel > 0)
        {
            minVal = GameFlow.Instance.m_LevelXpValues[m_PlayerLevel - 1];
            maxVal = GameFlow.Instance.m_LevelXpValues[m_PlayerLevel] - GameFlow.Instance.m_LevelXpValues[m_PlayerLevel - 1];
        }
        else
        {
            maxVal = GameFlow.Instance.m_LevelXpValues[m_PlayerLevel];
        }
        xpCursor = m_PlayerXP - minVal;

        return xpCursor / (float)maxVal;
    }

    #endregion

    #region Inventory Methods

    #region Belt

    /// <summary>
    /// Lists each usable belt-slot item type in the backpack once, however many copies are held.
    /// </summary>
    public System.Collections.Generic.List<GridEditor.FTK_itembase.ID> GetBeltItems()
    {
        System.Collections.Generic.List<GridEditor.FTK_itembase.ID> results = new System.Collections.Generic.List<GridEditor.FTK_itembase.ID>();
        GridEditor.FTK_itemsDB items = GridEditor.TableManager.Instance.Get<GridEditor.FTK_itemsDB>();

        foreach(GridEditor.FTK_itembase.ID item in m_CharacterOverworld.m_PlayerInventory.m_ContainerBackpack.m_CountDictionary.Keys)
        {
            if( items.IsContain(item) && 
                items.GetEntry(item)._useable == true &&
                items.GetEntry(item).m_ObjectSlot == GridEditor.FTK_itembase.ObjectSlot.belt)
            {
                results.Add(item);
            }
        }

        return results;
    }

    #endregion

    #region Weapon
    
    /// <summary>
    /// Picks from GetPackItems, which repeats an item per copy, so weapons held in several copies
    /// are more likely. It returns None when no weapon qualifies.
    /// </summary>
    public GridEditor.FTK_itembase.ID GetRandomPackWeapon(bool _mustBeOneHanded = false)
    {
        List<GridEditor.FTK_itembase.ID> list = new List<GridEditor.FTK_itembase.ID>();
        
        foreach(GridEditor.FTK_itembase.ID item in GetPackItems(true))
        {
            if(FTK_weaponStats2DB.GetDB().IsContain(item))
            {
                if(_mustBeOneHanded)
                {
                    if(FTK_weaponStats2DB.GetDB().GetEntry(item).m_ObjectSlot == FTK_itembase.ObjectSlot.oneHand)
                    {
                        list.Add(item);
                    }
                }
                else
                {
                    list.Add(item);
                }
            }
        }
        
        if(list.Count == 0)
        {
            return FTK_itembase.ID.None;
        }
        
		return list[UnityEngine.Random.Range(0, list.Count)];
    }
    
    #endregion
    
    #region Pack

    /// <summary>
    /// One list entry per copy. With _noQuestItem set, story items are excluded, and so is anything
    /// found in neither the items table nor the weapon table.
    /// </summary>
    public System.Collections.Generic.List<GridEditor.FTK_itembase.ID> GetPackItems(bool _noQuestItem = true)
    {
        System.Collections.Generic.List<GridEditor.FTK_itembase.ID> results = new System.Collections.Generic.List<GridEditor.FTK_itembase.ID>();

        Dictionary<FTK_itembase.ID, int> backpackItems = m_CharacterOverworld.m_PlayerInventory.Get(PlayerInventory.ContainerID.Backpack).m_CountDictionary;

        foreach(GridEditor.FTK_itembase.ID item in backpackItems.Keys)
        {
            int itemCount =  backpackItems[item];
            
            for(int i = 0; i < itemCount; ++i)
            {
                if(_noQuestItem)
                {
                    if(FTK_itemsDB.GetDB().IsContain(item))
                    {
                        if(FTK_itemsDB.Get(item).m_ObjectType != FTK_itembase.ObjectType.story)
                        {
                            results.Add(item);
                        }
                    }
                    else if(FTK_weaponStats2DB.GetDB().IsContain(item))
                    {
                        if(FTK_weaponStats2DB.Get(item).m_ObjectType != FTK_itembase.ObjectType.story)
                        {
                            results.Add(item);
                        }
                    }
                }
                else
                {
                    results.Add(item);
                }
            }
        }
        return results;
    }

    /// <summary>
    /// Each belt item type is equally likely, since GetBeltItems lists types rather than copies. A
    /// new FTKRandom is made when none is supplied.
    /// </summary>
    public GridEditor.FTK_itembase.ID GetRandomBeltItem(FTKRandom _random = null)
    {
        if(_random == null)
        {
            _random = new FTKRandom();
        }
        
        List<GridEditor.FTK_itembase.ID> result = GetBeltItems();
        
        if(result.Count > 0)
        {
            return result[_random.Next(0, result.Count)];
        }
        return GridEditor.FTK_itembase.ID.None;
    }
    
    /// <summary>
    /// None does nothing. The flag picks the broadcasting RemoveItem or the local RemoveItemRPC.
    /// </summary>
    public void StealBeltItem(GridEditor.FTK_itembase.ID _beltItem, bool _broadcast = true)
    {
        if(_beltItem == FTK_itembase.ID.None)
        {
            return;
        }
        if(_broadcast)
        {
            m_CharacterOverworld.RemoveItem(PlayerInventory.ContainerID.Backpack, _beltItem, false);
        }
        else
        {
            m_CharacterOverworld.RemoveItemRPC(PlayerInventory.ContainerID.Backpack, _beltItem, false);
        }
    }

    #endregion
	
	#region Equipped Items
	

    /// <summary>
    /// First picks a non-empty slot at random, then takes that slot's item, so each filled slot is
    /// equally likely whatever it holds.
    /// </summary>
    public GridEditor.FTK_itembase.ID GetRandomEquippedItem(FTKRandom _random = null)
    {
		if(_random == null)
        {
            _random = new FTKRandom();
        }
    	PlayerInventory.ContainerID[] containers = new PlayerInventory.ContainerID[]
        {
            PlayerInventory.ContainerID.LeftHand,
			PlayerInventory.ContainerID.RightHand,
			PlayerInventory.ContainerID.Head,
			PlayerInventory.ContainerID.Body,
			PlayerInventory.ContainerID.Foot,
			PlayerInventory.ContainerID.Trinket,
			PlayerInventory.ContainerID.Neck
        };

        List<PlayerInventory.ContainerID> hasItem = new List<PlayerInventory.ContainerID>();
		foreach(PlayerInventory.ContainerID container in containers)
		{
			if(!m_CharacterOverworld.m_PlayerInventory.Get(container).IsEmpty())
			{
				hasItem.Add(container);
			}
		}
		
		if(hasItem.Count == 0)
		{
			return GridEditor.FTK_itembase.ID.None;
		}
		else
		{
			int r = _random.Next(0, hasItem.Count);
			PlayerInventory.ContainerID pickContainer = hasItem[r];
			
            ItemContainer result = m_CharacterOverworld.m_PlayerInventory.Get(pickContainer); 
			GridEditor.FTK_itembase.ID stealItem = result.GetOne();
			if(stealItem == GridEditor.FTK_itembase.ID.None)
			{
				Debug.LogError("StealRandomEquippedItem");
			}
			return stealItem;
		}
    }
	
    /// <summary>
    /// Scans the same slot order and removes the item only from the first slot holding it, then
    /// stops.
    /// </summary>
    public void StealEquippedItem(GridEditor.FTK_itembase.ID _equippedItem, bool _broadcast = true)
    {
    	PlayerInventory.ContainerID[] containers = new PlayerInventory.ContainerID[]
        {
            PlayerInventory.ContainerID.LeftHand,
			PlayerInventory.ContainerID.RightHand,
			PlayerInventory.ContainerID.Head,
			PlayerInventory.ContainerID.Body,
			PlayerInventory.ContainerID.Foot,
			PlayerInventory.ContainerID.Trinket,
			PlayerInventory.ContainerID.Neck
        };
	
		foreach(PlayerInventory.ContainerID container in containers)
		{
			if(!m_CharacterOverworld.m_PlayerInventory.Get(container).IsEmpty())
			{
                ItemContainer result = m_CharacterOverworld.m_PlayerInventory.Get(container);
				if(result.GetOne() == _equippedItem)
				{
					if(_broadcast)
			        {
			            m_CharacterOverworld.RemoveItem(container, _equippedItem, false);
			        }
			        else
			        {
			            m_CharacterOverworld.RemoveItemRPC(container, _equippedItem, false);
			        }
					break;
				}
			}
		}

    }
	
	#endregion

    public GridEditor.FTK_itembase.ID GetRandomPackItem(FTKRandom _random = null, bool _noQuestItem = true)
    {
        if(_random == null)
        {
            _random = new FTKRandom();
        }

        List<GridEditor.FTK_itembase.ID> result = GetPackItems(_noQuestItem);
        if(result.Count > 0)
        {
            return result[_random.Next(0, result.Count)];
        }
        return GridEditor.FTK_itembase.ID.None;
    }

    public void StealPackItem(GridEditor.FTK_itembase.ID _packItem, bool _broadcast = true)
    {
        if(_packItem == FTK_itembase.ID.None)
        {
            return;
        }

        if(_broadcast)
        {
            m_CharacterOverworld.RemoveItem(PlayerInventory.ContainerID.Backpack, _packItem, false);
        }
        else
        {
            m_CharacterOverworld.RemoveItemRPC(PlayerInventory.ContainerID.Backpack, _packItem, false);
        }
    }
    #endregion

    #region Currency methods
    public bool CanAfford(int _gold)
    {
        if(_gold <= m_Gold)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Lowers _cap in place to the gold on hand, so a theft never takes more than the character
    /// has.
    /// </summary>
    public void CapMaxGold(ref int _cap)
    {
        _cap = Mathf.Min(_cap, m_Gold);
    }

    /// <summary>
    /// Sends ChangeGoldRPC to every client, including this one.
    /// </summary>
    public void ChangeGold(int _amount, bool _refreshMenus = false, bool _hud = true)
    {
        RPCAllSelf("ChangeGoldRPC", new object[]{_amount, _refreshMenus, _hud});
    }
	
    /// <summary>
    /// Gold is floored at zero, but the popup shows the requested amount: 30 gold losing 50 ends at
    /// 0 while showing -50.
    /// </summary>
    [PunRPC]
    public void ChangeGoldRPC(int _amount, bool _refreshMenus = false, bool _hud = true)
    {
        m_Gold = Mathf.Max(0, m_Gold + _amount);
		FTKGameStats.Inst.UpdateGold();
		
        m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
        if(_refreshMenus)
        {
            if(uiLocationMenuDisplay.Instance.IsShowing())
            {
                uiLocationMenuDisplay.Instance.Refresh();
            }
            if(FTKUI.Instance.m_EncounterMenu.m_MenuOn)
            {
                // The revival menu is refreshed through MenuRefresh(true); any other active
                // encounter panel gets MenuRefresh(false).
                if(FTKUI.Instance.m_EncounterMenu.m_ActiveSubPanel is uiRevivalMenu)
                {
                    FTKUI.Instance.m_EncounterMenu.MenuRefresh(true);
                }
                else
                {
                    FTKUI.Instance.m_EncounterMenu.MenuRefresh(false);
                }
            }
        }
        if(_hud && _amount != 0)
        {
            string display;
            if(_amount > 0)
            {
                display = FTKHub.Localized<TextMisc>("STR_HudGoldGain");
            }
            else
            {
                display = FTKHub.Localized<TextMisc>("STR_HudGoldSteal");
            }
            display = string.Format(display, _amount.ToString());
            string sfx = "Play_gui_ex_coin_pickup";
            if(m_IsInCombat)
            {
                m_CharacterOverworld.m_CurrentDummy.SpawnHudTextRPC(display, sfx, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
            }
            else
            {
                m_CharacterOverworld.SpawnHudTextRPC(display, sfx);
            }
        }

        m_GoldChanged = true;
    }
    #endregion

    #region Pipe Logic

    /// <summary>
    /// An RPC so clients can set the pipe directly. The achievement fires once the pipe table
    /// reports no pipe after this one.
    /// </summary>
    [PunRPC]
    public void SetNewPipe(GridEditor.FTK_pipe.ID _id)
    {
        m_Pipe = _id;
        if(GridEditor.FTK_pipeDB.GetDB().GetNextPipe(m_CharacterOverworld) == GridEditor.FTK_pipe.ID.None)
        {
            StatsAchievements.FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_FULL_PIPE, true, true);
        }
    }
    #endregion

    #region Player Action and Focus methods
    //Action
    public int ComparePlayerActionWith(int _pts)
    {
        // Returns 1, 0 or -1 for more, equal or fewer action points than _pts.
        if(m_ActionPoints == _pts)
        {
            return 0;
        }
        else if(m_ActionPoints > _pts)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }

    public void ClampPlayerAction()
    {
        m_ActionPoints = Mathf.Clamp(m_ActionPoints, 0, 100);
    }
	
	/// <summary>
	/// Continues the current sub-FSM with respawnYes once the player confirms the town respawn in
	/// the reward menu.
	/// </summary>
	void RespawnTownOption()
	{
		Fsm fsm = FTKUtil.GetCurrentSubFSM(m_CharacterOverworld.m_TurnEngage);
		FTKUI.Instance.m_ChooseRewardMenu.InitializeTownRespawn(m_CharacterOverworld, new ContinueFSM(fsm, "respawnYes", ContinueFSM.WaitClients.Self));
	}
    /// <summary>
    /// Start-of-turn processing. It ends the turn when the whole party is dead. Otherwise it
    /// refunds focus, ticks auras, ghost, resist-death and poison, handles a character waiting to
    /// respawn, and picks the FSM event: endTurn when the turn is used up, Continue when it is not.
    /// </summary>
    public void CheckStartTurnAction(ContinueFSM _cfsm)
    {
        
        if(FTKHub.Instance.IsPartyDead())
        {
            _cfsm.Continue("endTurnNoDisplay");
        }
        else
        {
            FTKUI.Instance.EnableEndTurnButton(false, m_CharacterOverworld);

            bool usedArea = false;
            
           // Spent focus from the previous turn is refunded, not lost.
           ResetSpentFocus(true);
            DecrementAllAuras();

            if(IsGhost)
            {
                UpdateGhostPoints(-1);
            }

            if(IsResistDeath)
            {
                UpdateResistDeathPoints(-1);
            }

            // Poison decays by one level only after PoisonTimeRounds end-of-turn ticks, and the
            // decay is sent to every client.
            if(m_PoisonLvl > 0 && m_PoisonTimeCounter >= PoisonTimeRounds)
            {
                RPCAllSelf("UpdatePoison", new object[]{-1});
                m_PoisonTimeCounter = 0;
            }


            if(HauntManager.IsDiscipleActive(false))
            {
                GameLogic.Instance.RevealHexLand(m_CharacterOverworld.m_HexLand, 0);
            }
            

            // A character waiting to respawn returns early below, so its turn is taken up with
            // scavenging and the respawn choice.
            if(m_CharacterOverworld.m_WaitForRespawn)
            {
                usedArea = true;
                m_RoundsAbandoned++;
                
                //Scavenge
                bool scavanged = false;
                // The chance grows linearly: a base chance of 0.1 with 3 rounds abandoned gives
                // 0.3.
                float scavengeChance = GameLogic.Instance.m_BaseScavengeChance * m_RoundsAbandoned;
                if(UnityEngine.Random.value < scavengeChance)
                {
                    string scavengName = string.Empty;
                    
                    // Scavengers take gold first, then a belt item, then a pack item, and at most
                    // one of these per turn.
                    if(m_Gold > 0)
                    {
                        scavanged = true;
                        // A mid-tier gold reward, capped to the gold on hand and negated into a
                        // loss.
                        int gold = GameDefinition.Instance.GetGameStage().GetGoldReward(GameStage.GenericRewardTier.Mid);
                         //lose less gold
                        CapMaxGold(ref gold);
                        gold *= -1;
                        scavengName = string.Format(FTKHub.Localized<TextMisc>("STR_HudGoldSteal"), gold);
                        ChangeGold(gold, false, false);
                    }
                    else if(GetBeltItems().Count > 0)
                    {
                        scavanged = true;
                        GridEditor.FTK_itembase.ID stealItem = GetRandomBeltItem();
                        if(stealItem != GridEditor.FTK_itembase.ID.None)
                        {
                            scavengName = "-" + FTKHub.Instance.GetItemDisplayName(stealItem);
                            StealBeltItem(stealItem, true);
                        }
                    }
                    else if(GetPackItems(true).Count > 0)
                    {
                        scavanged = true;
                        GridEditor.FTK_itembase.ID stealItem = GetRandomPackItem();
                        if(stealItem != GridEditor.FTK_itembase.ID.None)
                        {
                            scavengName = "-" + FTKHub.Instance.GetItemDisplayName(stealItem);
                            StealPackItem(stealItem, true);
                        }
                    }
                    if(scavanged)
                    {
                        m_CharacterOverworld.SpawnHudText(FTKHub.Localized<TextMisc>("STR_HudScavenged") + "\n" + scavengName, string.Empty, false);
                    }
                }
                
                
                // Permadeath and dungeons offer no town respawn. Elsewhere the FSM moves to
                // respawnOption, and a yes/no prompt shows the XP penalty.
                if(GameFlow.Instance.IsPermaDeath)
                {
                     _cfsm.Continue("endTurnNoDisplay");
                 }
                 else if(m_CharacterOverworld.IsInDungeon())
                 {
                     _cfsm.Continue("endTurnNoDisplay");
                 }
                 else
                 {
                     m_CharacterOverworld.SetCameraTarget(true);
                     _cfsm.Continue("respawnOption");
                     ContinueFSM goyesCFSM = new ContinueFSM(RespawnTownOption, ContinueFSM.WaitClients.Self);
                     ContinueFSM gonoCFSM = new ContinueFSM(_cfsm, "respawnNo", ContinueFSM.WaitClients.Self);
                     string display = FTKHub.Localized<TextMisc>("STR_RespawnInTown");
                     string characterName = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, m_CharacterName);
                     string xpLossAmt = m_CharacterOverworld.GetTownRespawnXpPenalty().ToString();
                     display = string.Format(display, characterName, xpLossAmt);
                     FTKUI.Instance.m_GlobalMessage.InitializeChoiceMessage(display, goyesCFSM, gonoCFSM, 0.5f);
                 }
                return;
            }

            if(m_InnQue > 0)
            {
                usedArea = true;
            }

            // Outside dungeons, an active Old One adds a scourge skip-turn when the character is
            // otherwise free this turn.
            if(!m_CharacterOverworld.IsInDungeon() && !usedArea && HauntManager.IsOldOneActive(true))
            {
                m_CharacterOverworld.AddSkipTurnsSync(GridEditor.FTK_enemyCombatDB.GetDB().GetEntry(GridEditor.FTK_enemyCombat.ID.scourgeE).GetEnemyDisplay());
            }
            if(!m_CharacterOverworld.IsInDungeon() && m_CharacterOverworld.m_SkipTurnHistory.Count > 0)
            {
                usedArea = true;
            }


            if(usedArea)
            {
                _cfsm.Continue("endTurn");
            }
            else
            {
                _cfsm.Continue("Continue");
            }
        }
    }

    public void DisablePlayerUiElements()
    {
        RPCAllSelf("DisablePlayerUiElementsRPC", null);
    }

    [PunRPC]
    public void DisablePlayerUiElementsRPC()
    {
        uiActionPointLabel.Instance.Hide();
        if(m_CharacterOverworld.m_HexLand.m_POI && m_CharacterOverworld.m_HexLand.m_PortraitHolder)
        {
            if(m_CharacterOverworld.m_HexLand.m_PortraitHolder)
            {
                m_CharacterOverworld.m_HexLand.m_PortraitHolder.UpdateDisplay();
            }
        }
        m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
        FTKUI.Instance.EnableEndTurnButton(false, m_CharacterOverworld);
    }

    public void SetIsMyTurn(bool _value)
    {
        m_IsMyTurn = _value;
    }

    public void CheckEndTurnAbilities()
    {
        StartCoroutine(EndTurnAbilitiesSequence());
    }

    /// <summary>
    /// Every learned ability among the four is attempted, not just the first that succeeds. A short
    /// pause follows when any succeeded, then abilityComplete is sent.
    /// </summary>
    IEnumerator EndTurnAbilitiesSequence()
    {
        bool success = false;
        
        if(!m_CharacterOverworld.m_WaitForRespawn)
        {
            if(m_CharacterSkills.m_FindHerb)
            {
                if(CharacterAbility.FindHerb(m_CharacterOverworld))
                {
                    success = true;
                }
            }

            if(m_CharacterSkills.m_Entertain)
            {
                if(CharacterAbility.Entertain(m_CharacterOverworld))
                {
                    success = true;
                }
            }

            if(m_CharacterSkills.m_Refocus)
            {
                if(CharacterAbility.Refocus(m_CharacterOverworld))
                {
                    success = true;
                }
            }
            
            if(m_CharacterSkills.m_Inspire)
            {
                if(CharacterAbility.Inspire(m_CharacterOverworld))
                {
                    success = true;
                }
            }
        }
        
        float wait = 0f;
        
        if(success)
        {
        	wait = 0.75f;
        }
        
        yield return new WaitForSeconds(wait);
        m_CharacterOverworld.m_TurnEngage.SendEvent("abilityComplete");
    }
    
    //This could be isolated to Local/MC at some point but since it involves the Object Index of the POI
    //It is still needs to stay in FTKNetworkNonMC.
    public void CheckEndTurnAction()
    {

        // Collects this turn's health changes keyed by their display text, then hands them to
        // EndTurnActionComplete. Dead characters skip the collection but still start the
        // coroutine.
        Dictionary<string, int> healthChange = new Dictionary<string, int>();

        if(m_HealthCurrent > 0)
        {
            ResetSpentFocus(true);
            
            if(!m_CharacterOverworld.m_WaitForRespawn)
            {
                int tMod = 0;
                tMod += m_ModHealthRegen;
                // End-of-turn regeneration is the modifier regen, plus unspent action points when
                // the difficulty enables it. The entry is added even when zero and filtered out
                // later.
                if(GameFlow.Instance.GetGameDifficulty().m_EndTurnHealthGain)
                {
                    tMod += m_ActionPoints;
                }
                
                if(m_InnQue > 0)
                {
                    tMod += m_CharacterOverworld.GetInnHealAmount();
                    int fMod = GameLogic.Instance.m_InnFocusGain;
                    UpdateFocusPoints(fMod, true, true);
                }

                string regenDisplay = FTKUI.GetCharacterEndTurnHealthModDisplay(string.Empty, tMod, Color.white);
                healthChange.Add(regenDisplay, tMod);

                // The poison tick counter advances even at an inn, but the damage applies only
                // outside one. It scales by level: 3 per level at level 2 is -6.
                if(m_PoisonLvl > 0)
                {
                    m_PoisonTimeCounter++;
                    if(m_InnQue == 0)
                    {
                        int poisonMod = -(GameLogic.Instance.m_PoisonDmgPerLvl * m_PoisonLvl);
                        string poisonDisplay = FTKUI.GetCharacterEndTurnHealthModDisplay(FTKHub.Localized<TextMisc>("STR_poison"), poisonMod, VisualParams.Instance.m_ColorTints.m_PoisonColor);
                        healthChange.Add(poisonDisplay, poisonMod);
                    }
                }
                else
                {
                    m_PoisonTimeCounter = 0;
                }
                if(GameFlow.Instance.FullChaos && !m_CharacterOverworld.IsInDungeon() && m_InnQue == 0)
                {
                    int chaosHealthMod = -GameDefinition.Instance.GetGameStage().GetHealthAmount(GameStage.GenericRewardTier.VeryLow);
                    string chaosDisplay = FTKUI.GetCharacterEndTurnHealthModDisplay(FTKHub.Localized<TextMisc>("STR_chaos"), chaosHealthMod, VisualParams.Instance.m_ColorTints.m_ChaosColor);
                    healthChange.Add(chaosDisplay, chaosHealthMod);
                }

                // Environmental damage for the realm is skipped at an inn, in dungeons, safe camps
                // and towns.
                GameDefinition.EnviroHealthProperties env = GameDefinition.Instance.GetEnviroHealth(m_CharacterOverworld.m_HexLand.GetRealm());
                if(m_InnQue == 0 && !m_CharacterOverworld.IsInDungeon() && env != null)
                {
                    HexLand hl = m_CharacterOverworld.m_HexLand;
                    bool useProtection = false;
                    if(m_CharacterOverworld.IsInSafeCamp() || m_CharacterOverworld.IsInTown() || m_CharacterOverworld.IsInDungeon())
                    {
                        useProtection = true;
                    }
                    if(!useProtection)
                    {
                        string envDisplay = FTKUI.GetCharacterEndTurnHealthModDisplay(env.GetDisplay(), env.m_Health, env.GetDisplayColor());
                        healthChange.Add(envDisplay, env.m_Health);
                        FTKHelp.FTKTutorial.Instance.ShowTutorial(FTKHelp.FTKTutorial.Type.FrostMechanic);
                    }
                }

            }
            m_CharacterOverworld.ResetPlayerAction();
        }

        StartCoroutine(EndTurnActionComplete(healthChange));
    }

    /// <summary>
    /// Shows each nonzero entry, then applies their sum as one heal or one damage. Regen +2 with
    /// poison -3 nets -1, so TakeSecondaryDamageNonCombat(1) runs.
    /// </summary>
    IEnumerator EndTurnActionComplete(Dictionary<string, int> _healthChange)
    {
        int healthChangeSum = 0;
        foreach(KeyValuePair<string, int> kv in _healthChange)
        {
            if(kv.Value == 0)
            {
                continue;
            }

            healthChangeSum += kv.Value;

            if(m_CharacterOverworld.IsInDungeon())
            {
                m_CharacterOverworld.m_CurrentDummy.SpawnHudText(kv.Key, string.Empty, HudTextManager.HudTextID.CombatCommentary, GridEditor.FTK_proficiencyTable.ID.None);
            }
            else
            {
                m_CharacterOverworld.SpawnHudText(kv.Key, string.Empty, false);
            }
        }

        if(healthChangeSum != 0)
        {
            yield return new WaitForSeconds(0.5f);
            if(healthChangeSum > 0)
            {
                //gain health
                GainSpecificHealth(healthChangeSum, false);
            }
            else
            {
                //take damage
                TakeSecondaryDamageNonCombat(-(healthChangeSum), SecondayDamageType.Default, false);
            }

            yield return new WaitForSeconds(0.25f);
        }


        // If the character died this turn, the coroutine waits until the death animation is 80%
        // through before finishing. In the overworld it may then show the death tutorial.
        if(m_CharacterOverworld.m_WaitForRespawn)
        {
            bool inOverworld = OverworldCamera.Instance.m_Camera.enabled;
            Animator anim = null;
            string deathState = null;
            if(inOverworld)
            {
                anim = m_CharacterOverworld.m_Avatar.m_Animator;
                deathState = "Death";
            }
            else
            {
                anim = m_CharacterOverworld.m_CurrentDummy.m_EventListener.m_Animator; 
                if(m_DevotedSanctum)
                {
                    deathState = "DEATHLIGHT";
                }
                else
                {
                    deathState = "DEATH"; 
                }
            }
			
			if(anim.isActiveAndEnabled)
			{
				// No waiting happens for the heavy DEATH state in the combat view.
				if(!(!inOverworld && deathState == "DEATH"))
				{
		            AnimatorStateInfo stateInfo = anim.GetCurrentAnimatorStateInfo(0);
		            while(!stateInfo.IsName(deathState))
		            {
		                yield return null;
		                stateInfo = anim.GetCurrentAnimatorStateInfo(0);
		            }
			        bool waited = false;
		            while(stateInfo.normalizedTime < 0.80f)
		            {
			            waited = true;
		                yield return null;
		                stateInfo = anim.GetCurrentAnimatorStateInfo(0);
		            }
		            if(inOverworld)
		            {
		                if(waited)
		                {
		                    if(FTKHub.Instance.IsPartyDead())
		                    {
		                        FTKHelp.FTKTutorial.Instance.ShowTutorial(FTKHelp.FTKTutorial.Type.PartyDeath);
		                    }
		                    else
		                    {
		                        FTKHelp.FTKTutorial.Instance.ShowTutorial(FTKHelp.FTKTutorial.Type.Death);
		                    }
		                }
		            }
		        }
			}

        }

        // The inn stay shrinks only after this turn's inn heal has been applied.
        if(m_InnQue > 0)
        {
            m_InnQue--;
        }

        m_CharacterOverworld.m_TurnEngage.SendEvent("actionComplete");
    }

    /// <summary>
    /// A dead character without a sanctum just finishes. One with a sanctum respawns, on its
    /// current hex unless an enemy occupies it, then on its last hex, then on the first hex within
    /// range 5 with no POI or a non-enemy POI.
    /// </summary>
    public void CheckEndTurnResurrection()
    {
        if(m_CharacterOverworld.m_WaitForRespawn)
        {
            if(!m_DevotedSanctum)
            {
                m_CharacterOverworld.m_TurnEngage.SendEvent("resurrectionComplete");
            }
            else
            {
                HexLand currentHexLand = m_CharacterOverworld.m_HexLand; 
                if(currentHexLand.GetPOI() && currentHexLand.GetPOI() is MiniHexEnemy)
                {
                    currentHexLand = m_CharacterOverworld.m_LastHexLand;
                    if(currentHexLand.GetPOI() && currentHexLand.GetPOI() is MiniHexEnemy)
                    {
                        List<HexLand> nearby = new List<HexLand>();
                        currentHexLand.GetRange(5, HexLand.SelectType.Land, nearby);

                        foreach(HexLand hl in nearby)
                        {
                            if(hl.GetPOI())
                            {
                                if(!(hl.GetPOI() is MiniHexEnemy))
                                {
                                    currentHexLand = hl;
                                    break;
                                }
                            }
                            else
                            {
                                currentHexLand = hl;
                                break;
                            }
                        }
                    }
                }

                // The respawn goes to every client and completes only when all of them confirm,
                // then CheckEndTurnResurrectionComplete sends the FSM event.
                m_CharacterOverworld.RPCAllSelf("RespawnRPC", new object[]{currentHexLand.GetHexLandID(), CharacterOverworld.ResurrectionType.Sanctum, new ContinueFSM(CheckEndTurnResurrectionComplete, ContinueFSM.WaitClients.All)});
                
            }
        } 
        else
        {
            CheckEndTurnResurrectionComplete();
        }
    }

    void CheckEndTurnResurrectionComplete()
    {
        m_CharacterOverworld.m_TurnEngage.SendEvent("resurrectionComplete");
    }

    /// <summary>
    /// Only the owner changes the count, floors it at zero and syncs it, so other clients learn of
    /// it through the sync.
    /// </summary>
    public void UpdateGhostPoints(int _points)
    {
        if(m_CharacterOverworld.m_PhotonView.isMine)
        {
            m_GhostPoints += _points;
            m_GhostPoints = Mathf.Max(0, m_GhostPoints);
            SyncMember("m_GhostPoints");

            m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
        }
    }
    
    public void UpdateResistDeathPoints(int _points)
    {
        if(m_CharacterOverworld.m_PhotonView.isMine)
        {
            m_ResistDeathPoints += _points;
            m_ResistDeathPoints = Mathf.Max(0, m_ResistDeathPoints);
            SyncMember("m_ResistDeathPoints");

            m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
        }
    }
    #endregion

    #region Encounters
	/// <summary>
	/// Chaos mode and the kraken head never grant initiative. Otherwise the chance is Awareness
	/// minus the enemy's awareness modifier: 0.7 − 0.2 gives 50%. Ghosts and ambush-immune
	/// characters always get initiative.
	/// </summary>
	public bool HaveEncounterInitiative(string _enemyType)
	{
		if(GameFlow.Instance.FullChaos)
		{
			return false;
		}
		
		if(_enemyType == GridEditor.FTK_enemyCombat.ID.krakenHead.ToString())
		{
			return false;
		}
		
		float abmush = Mathf.Clamp01(Awareness - GridEditor.FTK_enemyCombatDB.GetDB().GetEntryByStringID(_enemyType).m_AwarenessMod);
        if(UnityEngine.Random.value < abmush || IsGhost || m_ImmuneAmbush)
        {
            return true;
        }
        
        
        // Counter Attack gives a second roll at full Awareness when the first one fails.
        if(m_CharacterSkills.m_CounterAttack && UnityEngine.Random.value < Awareness)
        {
            m_CharacterOverworld.PlayCharacterAbilityEvent(FTKHub.Localized<TextMisc>("STR_HudCounterAttack"), "Play_exp_abi_counter_attack");
            return true;
        }
		return false;
	}
    #endregion
	
	#region Stats Get Set Methods

	/// <summary>
	/// Any synced field arriving redraws the HUD.
	/// </summary>
	public override void OnSyncMember()
	{
        m_CharacterOverworld.m_UIPlayMainHud.UpdateHud();
	}
	
	/// <summary>
	/// Same bounds as GetRandomCurse, but drawn from the encounter session's shared random source.
	/// </summary>
	public static CurseType GetRandomCurseEncounterSession()
	{
		return (CurseType)EncounterSession.Instance.m_Random.Next(1, 8);
	}
	
	public static CurseType GetRandomCurse()
	{
		// Unity's integer Random.Range excludes its upper bound, so this returns Feeble through
		// Unlucky and never None or COUNT.
		return (CurseType)UnityEngine.Random.Range(1, 8);
	}

	/// <summary>
	/// Finds the attribute with the highest adjusted value and returns the curse linked to it. Ties
	/// keep the first found, and if no value is above zero the result is None.
	/// </summary>
	public CurseType GetWorstCurse()
	{
		float highestValue = 0f;
		CurseType worstCurse = CurseType.None;
		foreach(System.Reflection.MemberInfo member in GetType().GetMembers())
		{
			CurseHelper helper = (CurseHelper)System.Attribute.GetCustomAttribute(member, typeof(CurseHelper));
			if(helper != null)
			{
				System.Reflection.PropertyInfo property = (System.Reflection.PropertyInfo)member;
				float value = (float)property.GetValue(this, null);
				if(value > highestValue)
				{
					highestValue = value;
					worstCurse = helper.m_Curse;
				}
			}
		}
		return worstCurse;
	}

	#region Enemy Target Tendency
    public enum SecondayDamageType
    {
        Default,
        Trap
    }
	
	/// <summary>
	/// Each value is bound by TendencyHelper attributes to a field or property, with a flag saying
	/// whether the highest or the lowest value is preferred.
	/// </summary>
	public enum EnemyTendency
	{
		None = -1,
		
		AttackLeastHealth,
		AttackMostHealth,
		
		AttackLeastResist,
		AttackMostResist,
		
		AttackLeastArmor,
		AttackMostArmor,
		
		AttackLeastEvade,
		AttackMostEvade,
		
		AttackSlowest,
		AttackFastest,
		
		AttackMostFocus,
		
		AttackMostGold,
		
		AttackHasSanctum,
		AttackHasNoSanctum,
		
		AttackMostDamage,
		AttackLeastDamage,
		
	}
	
	/// <summary>
	/// Returns the first member tagged with the tendency, paired with its highest flag, or null
	/// when no member carries it.
	/// </summary>
	public object[] GetMemberTendency(EnemyTendency _tendency)
	{
		foreach(System.Reflection.MemberInfo member in GetType().GetMembers())
		{
			TendencyHelper[] helper = (TendencyHelper[])System.Attribute.GetCustomAttributes(member, typeof(TendencyHelper));
			foreach(TendencyHelper tendency in helper)
			{
				if(tendency.m_Tendency == _tendency)
				{
					return new object[]{member, tendency.m_Highest};
				}
			}
		}
		return null;
	}
	
	//Conga behind to make sure rolling attk does not start with random character.
	public void CompareMemberValue(EnemyTendency _tendency, List<CharacterOverworld> _possibleTargets, ref float _lastValue)
	{
		// Called once per character with a shared list and running value. Ties join the list,
		// while a better value replaces it: for least health over 10, 6, 6, the list ends holding
		// the two characters with 6.
		object[] returnObj = GetMemberTendency(_tendency);
		if(returnObj != null)
		{
			System.Reflection.MemberInfo member = (System.Reflection.MemberInfo)returnObj[0];
			bool highest = (bool)returnObj[1];
			object returnVal = null;
			if(member.MemberType == System.Reflection.MemberTypes.Field)
			{
				System.Reflection.FieldInfo fi = ((System.Reflection.FieldInfo)member);
				returnVal = fi.GetValue(this);
			}
			else if(member.MemberType == System.Reflection.MemberTypes.Property)
			{
				System.Reflection.PropertyInfo fi = ((System.Reflection.PropertyInfo)member);
				returnVal = fi.GetValue(this, null);
			}
			if(returnVal != null)
			{
				float value = 0;
				// Only float and int members can be compared; any other type is logged and
				// compared as 0.
				if(returnVal.GetType() == typeof(float))
				{
					value = (float)returnVal;
				}
				else if(returnVal.GetType() == typeof(int))
				{
					value = (int)returnVal;
				}
				else
				{
					Debug.Log("Bad Request");
				}
				
				if(_possibleTargets.Count == 0 || value == _lastValue)
				{
					_possibleTargets.Add(m_CharacterOverworld);
					_lastValue = value;
				}
				else if((highest && value > _lastValue) || (!highest && value < _lastValue))
				{
					_lastValue = value;
					_possibleTargets.Clear();
					_possibleTargets.Add(m_CharacterOverworld);
				}
			}
			else
			{
				Debug.Log("Could not get value");
			}
		}
	}
	#endregion
	
	#endregion
}
