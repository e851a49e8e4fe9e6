/*
 * Runs a networked airship point of interest that carries a party between a landed state and an
 * airborne state. Awake restores the state from the Photon instantiation data and parents the ship
 * model under this object, and Initialize then puts it on the ground or at flight height. The
 * launch, land and load-and-launch menu actions set m_LandAck to the number of unique clients and
 * broadcast AirShipLaunchRPC, which starts a takeoff, landing or pickup coroutine on every client.
 * Each coroutine ends by acknowledging to the initiating client, whose coroutine waits until
 * m_LandAck reaches zero. StateDataSerializePrepare writes the state and current hex indices back
 * into the instantiation data.
 */
using System.Collections;
using System.Collections.Generic;
using StatsAchievements;
using UnityEngine;
using GridEditor;

//***************************************************************************
// MiniHexAirShip
//***************************************************************************

public class MiniHexAirShip : MiniHexInfo 
{
    #region Members
    /// <summary>
    /// Extra instantiation data slots that start at InstantiationData.Count, so they follow the
    /// base slots; COUNT gives the total array length the airship needs.
    /// </summary>
    public enum InstantiationDataAirShip
    {
        Color = InstantiationData.Count,
        State,

        COUNT
    }
    /// <summary>
    /// Between is never assigned in this class; Initialize turns a restored Between into InAir.
    /// </summary>
    public enum State
    {
        Landed,
        Between,
        InAir,

    }
    [FTKSerialize] public State m_State;
    public AirShip m_AirShip;
    [System.NonSerialized]
    public Animator m_Animator;
    /// <summary>
    /// Count of outstanding acknowledgements for the current launch, land or pickup. It is set to
    /// the unique client count before the broadcast, Acknowledge lowers it by one, and the
    /// initiator's coroutine yields while it is above zero.
    /// </summary>
    int m_LandAck;
    #endregion
    #region Properties
    /// <summary>
    /// Extra info is offered only while the ship sits on the ground.
    /// </summary>
    public override bool HasMoreInfo { get { return m_State == State.Landed; } 
    }
    #endregion
	#region Methods

    protected override void Awake() 
    {
        // Takes the state from the instantiation data slot reserved by
        // InstantiationDataAirShip.State, which StateDataSerializePrepare fills when saving.
        m_State = (State)m_PhotonView.instantiationData[(int)InstantiationDataAirShip.State];

        base.Awake();
        m_AirShip = m_AttachedObject.GetComponent<AirShip>();

        m_Animator = GetComponentInChildren<Animator>();
        if (m_Animator == null)
            Debug.LogError("Airship animator doesn't exist");
        
        // The model is reparented and its local transform reset, so the coroutines can raise and
        // lower it by changing only its local Y relative to this object.
        m_AttachedObject.transform.parent = transform;
        m_AttachedObject.transform.localPosition = Vector3.zero;
        m_AttachedObject.transform.localRotation = Quaternion.identity;
        m_AttachedObject.transform.localScale = Vector3.one;
    }

	public override void Initialize()
	{
        base.Initialize();

        // A landed ship just plays its ground idle. Any other state is treated as airborne: it is
        // raised straight to m_AirShipHeight and Launch is called without the takeoff animation.
        if (IsOnLand())
        {
            m_Animator.SetTrigger("groundIdle");
        }
        else
        {
            if (m_State == State.Between)
                m_State = State.InAir;

            Vector3 pos = m_AttachedObject.transform.localPosition;
            m_AttachedObject.transform.localPosition = new Vector3(pos.x, VisualParams.Instance.m_AirShipHeight, pos.z);

            m_Animator.SetTrigger("idle");

            Launch();
        }

	}    
    public override void StateDataSerializePrepare()
    {
		base.StateDataSerializePrepare ();
        // Stores the current hex indices along with the state, so a reload places the ship where
        // it is now and not where it first spawned.
        m_PhotonView.instantiationData[(int)InstantiationDataAirShip.State] = m_State;
        m_PhotonView.instantiationData[(int)InstantiationData.ParentIndex] = m_HexLand.m_ParentIndex;
        m_PhotonView.instantiationData[(int)InstantiationData.Index] = m_HexLand.m_Index;
    }
	/// <summary>
	/// The menu shows when the ship is landed, or when it is airborne with at least one passenger
	/// and a hex assigned.
	/// </summary>
	public override bool ShowLocationMenu() 
    {
        if (m_State == State.Landed)
            return true;

        if (m_CarryingPlayers.Count > 0 && m_HexLand)
            return true;             

        return false;
    }
    public override PoiProfile GetPOIProfile()
    {
        PoiProfile profile = new PoiProfile();
        profile.m_Title = GetPOIDisplayValue();
        profile.m_Effect = FTKHub.Localized<Google2u.TextInfo>("STR_airshipEffect");
        profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];

        return profile;
    }

    public void OnLoadParty(CharacterOverworld _cow)
    {
        uiLocationMenuDisplay.Instance.StartShutdown(null);

        // The list comes from GetLoadPartyPlayers, so it leaves out the character who chose the
        // action; PartyEnterHex is then run on every client.
        FTKPlayerID[] m_fids = FTKUtil.ListToArray(GetLoadPartyPlayers(_cow));
        RPCAllSelf("PartyEnterHex", new object[] { m_fids });
    }
    public void OnLoadPartyAndLaunch(CharacterOverworld _cow)
    {
        // require the number of unique clients instead of num players because
        // there might be client(s) who does not have characters in the game
        m_LandAck = uiStartGame.Instance.m_UniqueClients.Count;
        // Arguments are launch, initiator and pickup; pickup true makes every client load the
        // nearby party before the takeoff or air pickup starts.
        RPCAllSelf("AirShipLaunchRPC", true, _cow.m_FTKPlayerID, true);
    }
	/// <summary>
	/// When airborne, gathers active airborne players within 1 hex; otherwise gathers active
	/// players on land within m_PartyEnterRadius. In both cases the source character is removed,
	/// and if the source is not in the list nothing is removed.
	/// </summary>
	public override List<FTKPlayerID> GetLoadPartyPlayers(CharacterOverworld _source)
	{
		List<FTKPlayerID> m_activePlayers = new List<FTKPlayerID>();

        if (m_State == State.InAir)
        {
            m_activePlayers.AddRange(GameLogic.Instance.GetActivePlayersInAreaInAir(m_HexLand, 1));
            m_activePlayers.Remove(_source.m_FTKPlayerID);
        }

        else
        {
            m_activePlayers.AddRange(GameLogic.Instance.GetActivePlayersInAreaOnLand(m_HexLand, GameFlow.Instance.m_PartyEnterRadius));
            m_activePlayers.Remove(_source.m_FTKPlayerID);
        }
		return m_activePlayers;
	}

	public override void OnPlayerEnter(CharacterOverworld _cow)
	{
		base.OnPlayerEnter(_cow);
        if (!m_CarryingPlayers.Contains(_cow))
			m_CarryingPlayers.Add(_cow);
	}

	public override void OnPlayerExit(CharacterOverworld _cow)
	{
		base.OnPlayerExit(_cow);
		m_CarryingPlayers.Remove(_cow);
	}

    public void OnLaunch(CharacterOverworld _cow)
    {
        // require the number of unique clients instead of num players because
        // there might be client(s) who does not have characters in the game
        m_LandAck = uiStartGame.Instance.m_UniqueClients.Count;
        RPCAllSelf("AirShipLaunchRPC", true, _cow.m_FTKPlayerID, false);
    }

    /// <summary>
    /// Runs on every client. A launch from Landed sets InAir and starts LaunchCR; a launch while
    /// already airborne only picks up and starts AirPickupCR; a land sets Landed and starts LandCR.
    /// The state changes at once, so menu checks see the new state before the animation ends. The
    /// achievement attempt runs for each of the three cases.
    /// </summary>
    [PunRPC]
    public void AirShipLaunchRPC(bool _isLaunch, FTKPlayerID _fid, bool _pickupOthers)
    {
        if (_pickupOthers)
        {
            // Each client looks up the initiator's character and builds the party list from its
            // own view of the map.
            CharacterOverworld cow = FTKHub.Instance.GetCharacterOverworldByFID(_fid);
            FTKPlayerID[] m_fids = FTKUtil.ListToArray(GetLoadPartyPlayers(cow));
            PartyEnterHex(m_fids);
        }

		if (_isLaunch)
		{
            if (m_State == State.Landed)
            {
				if (_fid.IsLocal())
					uiLocationMenuDisplay.Instance.StartShutdown("Launched");
                m_State = State.InAir;
                StartCoroutine(LaunchCR(_fid));
            }
            else
            {
				if (_fid.IsLocal())
					uiLocationMenuDisplay.Instance.StartShutdown("Launched");

                // just pickup the other players in the hex
                StartCoroutine(AirPickupCR(_fid));
            }
        }
        else
        {
			if (_fid.IsLocal())
				uiLocationMenuDisplay.Instance.StartShutdown("Landed");
            m_State = State.Landed;
            StartCoroutine(LandCR(_fid));
        }

        FTKStatsAndAchievements.TryAchievementSetAchieved(FTK_achievement.ID.ACH_FLY_BALLOON, canOverwrite: true, thisClientOnly: true);
    }

    [PunRPC]
    public void Acknowledge()
    {
        // Lowers the outstanding count by one; there is no lower bound, so extra calls take it
        // below zero.
        m_LandAck--;
    }

    public void OnLand(CharacterOverworld _cow)
    {
        // require the number of unique clients instead of num players because
        // there might be client(s) who does not have characters in the game
        m_LandAck = uiStartGame.Instance.m_UniqueClients.Count;
        RPCAllSelf("AirShipLaunchRPC", false, _cow.m_FTKPlayerID, false);
    }

    /// <summary>
    /// Load Party needs the ship on the ground and at least one other player in range.
    /// </summary>
    public bool CheckLoadPartyButton(CharacterOverworld _cow, bool _isStartOfTurn)
    {
        if (m_State != State.Landed)
            return false;

        if (GetLoadPartyPlayers(_cow).Count == 0)
            return false;

        return true;
    }
    /// <summary>
    /// Load and Launch needs someone to load, and either a landed ship with no air POI on the hex
    /// or a ship already in the air, where it acts as a pickup.
    /// </summary>
    public bool CheckLoadAndLaunchButton(CharacterOverworld _cow, bool _isStartOfTurn)
    {
        if (GetLoadPartyPlayers(_cow).Count == 0)
            return false;

        if ((m_State == State.Landed && m_HexLand.m_AirPOI == null)
            || m_State == State.InAir)
        return true;
        return false;
    }
    public bool CheckLaunchButton(CharacterOverworld _cow, bool _isStartOfTurn)
    {
        // Launch is blocked while the hex already holds an air POI.
        return m_State == State.Landed && m_HexLand.m_AirPOI == null;
    }
    public bool CheckLandButton(CharacterOverworld _cow, bool _isStartOfTurn)
    {
        // Landing needs the ship airborne over a hex of type Land that has no ground POI.
        if (m_State == State.InAir && m_HexLand.m_POI == null && m_HexLand.m_Type == HexLand.Type.Land)
            return true;

        return false;
    }

    /// <summary>
    /// Moves nothing and only takes part in the acknowledgement handshake, one frame late.
    /// </summary>
    IEnumerator AirPickupCR(FTKPlayerID _initator)
    {
        yield return new WaitForEndOfFrame();

        // The initiator counts its own acknowledgement, then waits for every other client; other
        // clients send theirs to the initiator.
        if (_initator.IsLocal())
        {
            Acknowledge();
            while (m_LandAck > 0)
                yield return null;
        }
        else
            RPC_Client("Acknowledge", _initator);
    }

    IEnumerator LaunchCR(FTKPlayerID _initator)
    {
        m_Animator.SetTrigger("takeoff");
        // alpha runs from 0 to 1 over m_AirShipLaunchTime. With a 2 second launch time and 0.5
        // seconds gone, alpha = 1 - 1.5 / 2 = 0.25, and the height is the launch curve at 0.25
        // times m_AirShipHeight.
        float stopTime = Time.time + VisualParams.Instance.m_AirShipLaunchTime;
        Vector3 pos = m_AttachedObject.transform.localPosition;

        AudioManager.Instance.AudioEvent("Play_sfx_airship_lift", null);

        // Passenger avatars are hidden during takeoff.
        foreach (var m_cow in m_CarryingPlayers)
            m_cow.m_Avatar.SetVisible(false);

        while (Time.time < stopTime)
        {
            float alpha = Mathf.Clamp01(1.0f - (stopTime - Time.time) / VisualParams.Instance.m_AirShipLaunchTime);
            float h = VisualParams.Instance.m_AirShipLaunchCurve.Evaluate(alpha) * VisualParams.Instance.m_AirShipHeight;

            pos = new Vector3(pos.x, h, pos.z);
            m_AttachedObject.transform.localPosition = pos;

            yield return null;
        }

        // Snaps to the exact flight height, because the last frame of the loop can stop short of
        // alpha 1.
        m_AttachedObject.transform.localPosition = new Vector3(pos.x, VisualParams.Instance.m_AirShipHeight, pos.z);

        m_State = State.InAir;
        Launch();

        m_Animator.SetTrigger("idle");

        if (_initator.IsLocal())
        {
            Acknowledge();
            while (m_LandAck > 0)
                yield return null;
        }
        else
            RPC_Client("Acknowledge", _initator);
    }
    /// <summary>
    /// Mirrors LaunchCR with the land curve and the same duration, ends at height 0 and calls Land.
    /// It does not change avatar visibility.
    /// </summary>
    IEnumerator LandCR(FTKPlayerID _initator)
    {
        m_Animator.SetTrigger("land");
        float stopTime = Time.time + VisualParams.Instance.m_AirShipLaunchTime;
        Vector3 pos = m_AttachedObject.transform.localPosition;

        AudioManager.Instance.AudioEvent("Play_sfx_airship_land", null);

        while (Time.time < stopTime)
        {
            float alpha = Mathf.Clamp01(1.0f - (stopTime - Time.time) / VisualParams.Instance.m_AirShipLaunchTime);
            float h = VisualParams.Instance.m_AirShipLandCurve.Evaluate(alpha) * VisualParams.Instance.m_AirShipHeight;
            pos = new Vector3(pos.x, h, pos.z);
            m_AttachedObject.transform.localPosition = pos;

            yield return null;
        }

        m_AttachedObject.transform.localPosition = new Vector3(pos.x, 0.0f, pos.z);

        m_State = State.Landed;
        Land();

        m_Animator.SetTrigger("groundIdle");

        if (_initator.IsLocal())
        {
            Acknowledge();
            while (m_LandAck > 0)
                yield return null;
        }
        else
            RPC_Client("Acknowledge", _initator);
    }
    /// <summary>
    /// Lands at once on this client only: no animation trigger, no RPC and no acknowledgement.
    /// </summary>
    public void ForceLand()
    {
        Vector3 pos = m_AttachedObject.transform.localPosition;
        m_AttachedObject.transform.localPosition = new Vector3(pos.x, 0.0f, pos.z);
        m_State = State.Landed;
        Land();
    }

    public override bool IsScaleDownPlayer()
    {
        return true;
    }

    public override bool IsOnLand()
    {
        return m_State == State.Landed;
    }

    /// <summary>
    /// During a peek the four ship actions show but are disabled.
    /// </summary>
    public override void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
    {
        base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);
        switch (_entry.m_MethodInfo.Name)
        {
            case "OnLoadParty":
            case "OnLoadPartyAndLaunch":
            case "OnLaunch":
            case "OnLand":
                if (_isPeep)
                    _entry.DisableButton();
                break;
        }
    }
    /// <summary>
    /// The pickup range is drawn only while landed, and hidden only if it is being shown.
    /// </summary>
    public override void OnShowLocationMenu(CharacterOverworld _cow)
    {
        if (m_State == State.Landed)
            DrawInRange(true, isCow: false);
    }
    public override void OnHideLocationMenu()
    {
        if (GameLogic.Instance.InRangeShowing)
            DrawInRange(false, isCow: false);
    }
    public override bool ShowInRange()
    {
        return m_State == State.Landed;
    }
	/// <summary>
	/// When airborne, adds only hexes within 1 that hold an air POI; otherwise adds every hex
	/// within m_PartyEnterRadius.
	/// </summary>
	public override void GetPickupRange(List<HexLand> _list)
	{
        if (m_State == State.InAir)
        {
			List<HexLand> m_List = new List<HexLand>();
			m_HexLand.GetRange(1, HexLand.SelectType.All, m_List);
			foreach (HexLand l in m_List)
			{
				if (l.m_AirPOI != null)
					_list.Add(l);
			}
        }
        else
            m_HexLand.GetRange(GameFlow.Instance.m_PartyEnterRadius, HexLand.SelectType.All, _list);
    }
    #endregion
}
