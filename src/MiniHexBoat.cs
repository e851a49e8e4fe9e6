/*
 * Runs a networked boat point of interest that carries a party, with health, a kraken immunity
 * timer and a break sequence. Awake reads the boat type and sail colour from the Photon
 * instantiation data, sets health from GameLogic and parents the model. Kraken immunity is set on
 * all clients by RPC, counted down in each UpdateTurn call and synced. Every frame the ink
 * particles follow the immunity. BreakShip swaps in the broken prefab and sets m_Sunk once
 * m_DestroyTime has passed.
 */
using System.Collections;
using System.Collections.Generic;
using StatsAchievements;
using UnityEngine;
using GridEditor;

//***************************************************************************
// MiniHexBoat
//***************************************************************************

public class MiniHexBoat : MiniHexInfo 
{
	#region Members
	public uiBoatHealthOW m_BoathHealthBar;
	public FTK_itembase.ID m_BoatType;
	public Renderer m_Sail;
	public float m_DestroyTime = 3.0f;
	[FTKSerialize] public float m_FullHealth;
	/// <summary>
	/// The two ExplicitSync fields are sent to other clients by SyncMember, which triggers
	/// OnSyncMember there.
	/// </summary>
	[FTKSerialize, ExplicitSync] public float m_Health;
	[FTKSerialize, ExplicitSync] public int m_KrakenImmunity;
	public bool m_Sunk;
	public ParticleSystem m_CausticInkFX;
	[System.NonSerialized] public bool m_DisableBoardingSound;
	#endregion
	#region Properties

	/// <summary>
	/// True while any turns of immunity remain.
	/// </summary>
	public bool KrakenImmune { get { return m_KrakenImmunity > 0; }
	}

	#endregion
	#region Methods
	/// <summary>
	/// Boat slots follow the base instantiation data slots; COUNT is the total length.
	/// </summary>
	public enum InstantiationDataBoat
	{
		BoatType = InstantiationData.Count,
		BoatColor,

		COUNT
	}

	protected override void Awake() 
	{
		base.Awake();
        m_BoatType = (FTK_itembase.ID)m_PhotonView.instantiationData[(int)InstantiationDataBoat.BoatType];
		FTK_itembase m_it = FTK_itembase.GetItemBase(m_BoatType);
        
		m_FullHealth = GameLogic.Instance.m_BoatHealth;
		m_Health = m_FullHealth;
		// Only the sail's second material takes the player colour.
		m_Sail.materials[1].color = (Color)m_PhotonView.instantiationData[(int)InstantiationDataBoat.BoatColor];

		m_AttachedObject.transform.parent = transform;
		m_AttachedObject.transform.localPosition = Vector3.zero;
		FTKHub.SetOverworlLayer(m_AttachedObject);

		m_Sunk = false;
		uiQuestMarkerManager.Instance.AttachBoatHealth(m_BoathHealthBar);
	}

	public override void Initialize()
	{
		base.Initialize();

        if (uiStartGame.Instance.m_GameStarted)
            AudioManager.Instance.AudioEvent("Play_sfx_ship_appear", null);
		// When immunity is already set, for example after loading, the RPC method is called
		// locally so the timer and HUD are rebuilt.
		if (m_KrakenImmunity > 0)
		{
			SetKrakenImmunityRPC(m_KrakenImmunity);
            if (uiStartGame.Instance.m_GameStarted)
				uiGameTrackerHUD.Instance.SetCurrentPlayerLocationDisplay(GameLogic.Instance.GetCurrentCOW());
		}
	}

	public override bool ShowLocationMenu() 
	{
		// The menu shows only when at least one active player is on land within
		// m_PartyEnterRadius.
		if (GameLogic.Instance.GetActivePlayersInAreaOnLand(m_HexLand, GameFlow.Instance.m_PartyEnterRadius).Count > 0)
			return true;
        return false;
    }

	public void SetKrakenImmunity(int _immune) {
		RPCAllSelf("SetKrakenImmunityRPC", _immune);
	}
	
	[PunRPC]
	public void SetKrakenImmunityRPC(int _immune)
	{
		m_KrakenImmunity = _immune;
		m_TurnCount = 0; //Only needed if it's Kraken evading
		// Starts a timer with the number of immunity turns.
		CreateTimer(_immune);
        
        if(uiStartGame.Instance.m_GameStarted)
            uiGameTrackerHUD.Instance.SetCurrentPlayerLocationDisplay(GameLogic.Instance.GetCurrentCOW());
    }

    [PunRPC]
    public void BreakShip()
    {
		AudioManager.Instance.AudioEvent("Play_sfx_ship_destroy", null);
		FTK_itembase m_it = FTK_itembase.GetItemBase(m_BoatType);

		GameObject m_ShipPiece = GameObject.Instantiate(m_it.m_BrokenPrefab);

		Quaternion rot = m_AttachedObject.transform.localRotation;

		m_ShipPiece.transform.parent = transform;
		m_ShipPiece.transform.localPosition = Vector3.zero;
		m_ShipPiece.transform.rotation = rot;

		// m_Sunk stays false while the wreck is shown; WaitForDestroy sets it true after
		// m_DestroyTime, 3 seconds by default.
		m_Sunk = false;
        //Destroy the little health bar
        if (m_BoathHealthBar)
            GameObject.Destroy(m_BoathHealthBar.gameObject);

		AttachGameObject(m_ShipPiece);

		StartCoroutine(WaitForDestroy(m_DestroyTime));
		FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_SHIPWRECK, canOverwrite: true, thisClientOnly: true);
	}

	private IEnumerator WaitForDestroy(float waitTime)
	{
        yield return new WaitForSeconds(waitTime);
		m_Sunk = true;
	}

	public void OnLoadParty(CharacterOverworld _cow)
	{
		uiLocationMenuDisplay.Instance.StartShutdown(null);

		FTKPlayerID[] m_fids = FTKUtil.ListToArray(GetLoadPartyPlayers(_cow));
		RPCAllSelf("PartyEnterHex", new object[] { m_fids });
	}

	/// <summary>
	/// Unlike the airship, the source is listed first and then all active players on land within
	/// m_PartyEnterRadius are added.
	/// </summary>
	public override List<FTKPlayerID> GetLoadPartyPlayers(CharacterOverworld _source)
	{
		List<FTKPlayerID> m_activePlayers = new List<FTKPlayerID>();
		m_activePlayers.Add(_source.m_FTKPlayerID);

		m_activePlayers.AddRange(GameLogic.Instance.GetActivePlayersInAreaOnLand(m_HexLand, GameFlow.Instance.m_PartyEnterRadius));
		return m_activePlayers;
	}

    public override PoiProfile GetPOIProfile()
    {
		PoiProfile profile = new PoiProfile();
		profile.m_Title = GetPOIDisplayValue();
        profile.m_Effect = FTKHub.Localized<Google2u.TextInfo>("STR_boatEffect");
        profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];

        return profile;
    }

    public override void OnPlayerEnter(CharacterOverworld _cow)
	{
		base.OnPlayerEnter(_cow);
        // The boarding sound plays only on a first boarding, after the game has started, and when
        // it is not turned off by m_DisableBoardingSound.
        if (!m_CarryingPlayers.Contains(_cow))
        {
			m_CarryingPlayers.Add(_cow);
            if (uiStartGame.Instance.m_GameStarted && !m_DisableBoardingSound)
                AudioManager.Instance.AudioEvent("Play_sfx_ship_board", null);
        }
	}

	public override void OnPlayerExit(CharacterOverworld _cow)
	{
		base.OnPlayerExit(_cow);
		m_CarryingPlayers.Remove(_cow);
	}

	[PunRPC]
	public void RepairBoat()
	{
		// Restores health to the value set in Awake and flashes the POI effect.
		m_Health = m_FullHealth;
		FlashPoiFx();
	}

	public override void StateDataSerializePrepare()
	{
		base.StateDataSerializePrepare();
        m_PhotonView.instantiationData[(int)InstantiationData.ParentIndex] = m_HexLand.m_ParentIndex;
        m_PhotonView.instantiationData[(int)InstantiationData.Index] = m_HexLand.m_Index;
    }

    public override void OnSyncMember()
    {
        base.OnSyncMember();
		uiGameTrackerHUD.Instance.SetCurrentPlayerLocationDisplay(GameLogic.Instance.GetCurrentCOW());
    }
	public override void OnShowLocationMenu(CharacterOverworld _cow)
	{
		DrawInRange(true, false);
	}

	public override void OnHideLocationMenu()
	{
		DrawInRange(false, false);
	}

	public override void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
	{
		base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);
		switch (_entry.m_MethodInfo.Name)
		{
			case "OnLoadParty":
				if (_isPeep)
					_entry.DisableButton();
				break;
		}
	}

	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
		// Lowers immunity by one on each call and syncs it. For example, 2 becomes 0 after two
		// calls, and KrakenImmune then turns false.
		if (m_KrakenImmunity > 0)
		{
			m_KrakenImmunity--;
			SyncMember("m_KrakenImmunity");
        }
	}

	void Update()
	{
		// The emission module is a struct view of the particle system in Unity, so setting enabled
		// on the copy still switches the ink effect.
		var _tmp = m_CausticInkFX.emission;
		_tmp.enabled = KrakenImmune;
	}

	public override bool ShowInRange()
	{
		return true;
	}

	public override void GetPickupRange(List<HexLand> _list)
	{
		m_HexLand.GetRange(GameFlow.Instance.m_PartyEnterRadius, HexLand.SelectType.All, _list);
	}
	#endregion
}
