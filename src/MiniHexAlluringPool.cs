/*
 * Runs an alluring pool point of interest that switches between active and inactive and lets a
 * character travel to another pool. Initialize applies the visuals that match m_Deactivated and,
 * in a new game, hides the pool if the game definition says so. The menu shows only when this pool
 * is active and at least one other visible pool exists; otherwise PreShowLocationMenu posts a
 * message. GoToThisPool is run on the destination: it deactivates that pool on all clients, then
 * moves the character there. UpdateTurn reactivates a pool once its round count reaches the
 * cooldown.
 */
using GridEditor;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//***************************************************************************
// MiniHexAlluringPool
//***************************************************************************

public class MiniHexAlluringPool : MiniHexInfo
{
	#region Members
	public GameObject m_FX;
	public GameObject m_Light;
	public MeshRenderer m_Water;
	public Material m_PoolOn;
	public Material m_PoolOff;
	#endregion
	#region Properties
	#endregion
	#region Methods

	public override void Initialize()
    {
        base.Initialize();
		if (m_Deactivated)
			DeactivateHex();
		else
			ActivateHex();

		// The game definition sets the hidden flag only when not deserializing, so a loaded game
		// keeps its saved flag.
		if (!m_IsDeserializing)
		{
			m_Hidden = GameDefinition.Instance.m_HideAlluringPools;
		}

		if (m_Hidden)
			HidePoi();
	}

	//RPC
	[PunRPC]
	public override void DeactivateHex()
	{
		m_Deactivated = true;
		// Resets the round counter that UpdateTurn compares against the cooldown.
		m_RoundCount = 0;
		m_FX.SetActive(false);
		m_Water.material = m_PoolOff;
		m_Light.SetActive(false);
		// Effects, water material, light and FX toggle are set together so all visuals match the
		// flag.
		ActiveFxToggle(false, playSound: false);
	}

	//RPC
	[PunRPC]
	public override void ActivateHex()
	{
		m_Deactivated = false;
		m_RoundCount = 0;
		m_FX.SetActive(true);
		m_Water.material = m_PoolOn;
		m_Light.SetActive(true);
		ActiveFxToggle(true, playSound: false);
	}

	public override bool ShowLocationMenu()
	{
		if (m_Deactivated)
			return false;

		if (FoundEnoughPools() == false)
			return false;

		//Is active?
		return true;
	}

    public override void PreShowLocationMenu(CharacterOverworld _cow, bool _isStartTurn, ContinueFSM _cfsm)
    {
		if (FoundEnoughPools() == false)
		{
			string _tmpStr = FTKHub.Localized<Google2u.TextMisc>("STR_MoreAlluringPools");
			// The message names this pool in the story quest colour, inserted into the localized
			// text with string.Format.
			string _finalResult = FTKUI.GetKeyInfoRichText(VisualParams.Instance.m_ColorTints.m_StoryQuestColor, true, GetPOIDisplayValue());
			_tmpStr = string.Format(_tmpStr, _finalResult);

			MessageCoordinator.Instance.CoordinateMsg(_cfsm, MessageCoordinator.MessageType.GlobalMessageCOW, new object[] { _tmpStr, 0f });
		}
		else 
		{
			base.PreShowLocationMenu(_cow, _isStartTurn, _cfsm);
		}
	}

	/// <summary>
	/// True when at least one other pool is not hidden; other pools that are deactivated still
	/// count.
	/// </summary>
	bool FoundEnoughPools()
	{
		if (GetAlluringPoolOptions().Count <= 0)
			return false;
		
		return true;
	}

    public override string GetFoundInfoString()
    {
        return FTKHub.Localized<Google2u.TextInfo>("STR_AlluringPoolFoundInfo1");
    }
    public override PoiProfile GetPOIProfile()
	{
		PoiProfile profile = new PoiProfile();
		profile.m_Title = GetPOIDisplayValue();
		profile.m_Effect = FTKHub.Localized<Google2u.TextInfo>("STR_" + GetIDString() + "Effect");
		profile.m_EffectColor = VisualParams.Instance.m_ColorTints.m_CharacterModTypeColor[FTK_characterModifier.ModType.StatMod];
		profile.m_StateLocked = m_Deactivated;

		return profile;
	}

	public override void UpdateTurn(bool _isNewRound)
	{
		base.UpdateTurn(_isNewRound);
		if (_isNewRound)
		{
			// Checks only at the start of a new round and uses an exact match, so reactivation
			// happens when m_RoundCount equals m_AlluringPoolCoolDownAmount.
			if (m_Deactivated && m_RoundCount == GameFlow.Instance.m_AlluringPoolCoolDownAmount)
				RPCAllSelf("ActivateHex");
		}
	}

	public void OnEnterPool(CharacterOverworld _cow)
	{
		uiLocationMenuDisplay.Instance.HideTemporarily();
		// The EnterPortal event is sent to the menu's state machine before the reward menu opens
		// to choose a destination.
		uiLocationMenuDisplay.Instance.m_ContinueFSM.SetEvent("EnterPortal");
		FTKUI.Instance.m_ChooseRewardMenu.InitializeAlluringPool(_cow);
	}

	public void GoToThisPool(CharacterOverworld _cow)
	{
		StartCoroutine(GoToThisPoolSequence(_cow));
	}

	IEnumerator GoToThisPoolSequence(CharacterOverworld _cow)
	{
		RPCAllSelf("DeactivateHex");
		// Waits 0.75 seconds after deactivating before the move starts.
		yield return new WaitForSeconds(0.75f);
		
		//if the origin pool is not our pool, targeting a different pool as the destinations
		if (m_HexLand != _cow.m_HexLand)
			GameFlow.Instance.RPCAllSelf("TryAndSetAchievementAllClients", FTK_achievement.ID.ACH_USE_ALLURING_POOL);

		// transition to the new 
		m_BlockLocationMenu = true;
		// The flag set just above stays on during the move, so this pool does not open its menu
		// when the character lands here.
		_cow.PortalMoveTo(m_HexLand);
		m_BlockLocationMenu = false;

		//stop traveling down the line if you are at the new pool
		if (m_HexLand == _cow.m_HexLand)
		{
			Movement.Instance.StopTracking();
		}
    }

    public override void SetMenuEntryAppearance(CharacterOverworld _cow, bool _isStartOfTurn, uiLocationMenuEntry _entry, bool _isPeep)
	{
		base.SetMenuEntryAppearance(_cow, _isStartOfTurn, _entry, _isPeep);
		switch (_entry.m_MethodInfo.Name)
		{
			case "OnEnterPool":
				if (_isPeep)
					_entry.DisableButton();
				break;
		}
	}

	/// <summary>
	/// Lists every alluring pool except this one, leaving out hidden pools.
	/// </summary>
	public List<MiniHexAlluringPool> GetAlluringPoolOptions()
	{
		List<MiniHexAlluringPool> outList = new List<MiniHexAlluringPool>();
        foreach (var hex in GameLogic.Instance.GetPOIList(MiniHexInfo.MiniHexType.AlluringPool))
        {
			if (hex == this)
				continue;

			if (!hex.m_Hidden)
				outList.Add((MiniHexAlluringPool)hex);
        }

		return outList;
	}
	#endregion
}
