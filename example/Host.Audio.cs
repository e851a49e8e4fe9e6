using System;
using System.Collections.Generic;
using GridEditor;
using UnityEngine;

/// <summary>
/// The sound scene: the sound manager with its inspector data (the combat music FSM, the start music, the weapon
/// impact and loot stinger tables, each event the Wwise id of a name), part of the main scene; builders for the bank
/// loader and big hexes in view.
/// </summary>
public partial class Host
{
	public AudioManager m_AudioManager;

	/// <summary>An inspector-set Wwise event: the id of the event's name.</summary>
	public static AkEventID AkEvent(string _name)
	{
		AkEventID id = new AkEventID();
		id.m_EventID = unchecked((int)AkSoundEngine.GetIDFromString(_name));
		return id;
	}

	/// <summary>The sound manager (filled before it wakes), then the volumes read from the prefs as the settings do at start.</summary>
	AudioManager BuildAudio()
	{
		GameObject go = new GameObject("AudioManager");
		go.SetActive(false);
		AudioManager audio = go.AddComponent<AudioManager>();
		audio.m_CombatFSM = go.AddComponent<PlayMakerFSM>();
		audio.m_GameStartMusic = AkEvent("Play_Music_Game_Start");
		audio.m_ArrowMiss = AkEvent("Play_sfx_arrow_miss");
		audio.m_TextChangeSound = AkEvent("Play_gui_text_change");
		audio.m_FocusSound = AkEvent("Play_gui_focus");
		foreach (Weapon.WeaponType type in Enum.GetValues(typeof(Weapon.WeaponType)))
		{
			audio.m_WeaponImpactOneHand[type] = AkEvent("Play_sfx_impact_" + type + "_1h");
			audio.m_WeaponImpactTwoHands[type] = AkEvent("Play_sfx_impact_" + type + "_2h");
		}
		foreach (AudioManager.LootLevel level in Enum.GetValues(typeof(AudioManager.LootLevel)))
		{
			audio.m_LootStingerLevels[level] = AkEvent("Play_stinger_loot_" + level);
		}
		go.SetActive(true);
		audio.LoadPreferences();
		m_AudioManager = audio;
		return audio;
	}

	/// <summary>
	/// The combat music graph after a combat turn: the update of the battle level it is in (the music steps up, or the
	/// fight's end is told: the graph's end state plays the victory's, the defeat's or the total defeat's music); once an
	/// overworld fight is over, the exploration music comes back (a dungeon's music comes back by itself).
	/// </summary>
	void UpdateCombatMusic()
	{
		AudioManager audio = AudioManager.Instance;
		List<string> sent = audio.m_CombatFSM.SentEvents;
		int count = sent.Count;
		switch (audio.m_BattleLevel)
		{
			case AudioManager.BattleLevel.Low: audio.CombatLowUpdate(); break;
			case AudioManager.BattleLevel.Mid: audio.CombatMidUpdate(); break;
			case AudioManager.BattleLevel.High: audio.CombatHiUpdate(); break;
		}
		switch (sent.Count > count ? sent[sent.Count - 1] : null)
		{
			case "PlayerVictory": audio.CombatPlayerVictory(); break;
			case "EnemyVictory": audio.CombatEnemyVictory(); break;
			case "TotalDefeat": audio.CombatTotalDefeat(); break;
		}
		if (!EncounterSessionMC.Instance.m_IsInCombat && EncounterSession.Instance.m_EncounterLocation != EncounterSessionMC.EncounterLocation.Dungeon)
		{
			audio.PlayExplorationMusic();
		}
	}

	/// <summary>The bank loader with its work units: two to load (sharing the "Common" bank) and a development one not to.</summary>
	SoundBankBatch BuildSoundBanks()
	{
		SoundBankBatch batch = new GameObject("SoundBankBatch").AddComponent<SoundBankBatch>();
		batch.m_BankWorkUnits = new List<SoundBankBatch.WorkUnit>
		{
			BankUnit("Default Work Unit", true, "Init", "Common"),
			BankUnit("Music", true, "Music", "Common"),
			BankUnit("Dev", false, "Dev_Test"),
		};
		return batch;
	}

	private static SoundBankBatch.WorkUnit BankUnit(string _path, bool _load, params string[] _banks)
	{
		SoundBankBatch.WorkUnit wu = new SoundBankBatch.WorkUnit();
		wu.m_WUPathname = _path;
		wu.m_WULoad = _load;
		wu.m_Banks = new List<string>(_banks);
		wu.m_Loads = new List<bool>();
		foreach (string bank in _banks)
		{
			wu.m_Loads.Add(_load);
		}
		return wu;
	}

	/// <summary>A big hex of the realm at the position, woken with its realm in the instantiation data as the map generator sends it, drawn by a renderer.</summary>
	public HexInfo BuildHex(FTK_realm.ID _realm, Vector3 _pos)
	{
		Ensure<FTKHex>("FTKHex");
		if (GameFlowMC.Instance == null)
		{
			GameObject flowMC = new GameObject("GameFlowMC");
			flowMC.AddComponent<PhotonView>();
			flowMC.AddComponent<PlayMakerFSM>();
			flowMC.AddComponent<GameFlowMC>();
		}
		GameObject go = new GameObject("Hex" + _realm);
		go.SetActive(false);
		go.transform.position = _pos;
		PhotonView view = go.AddComponent<PhotonView>();
		view.instantiationData = new object[(int)HexInfo.InstantiationDataHexInfo.COUNT];
		view.instantiationData[(int)HexInfo.InstantiationDataHexInfo.IsOcean] = _realm;
		go.AddComponent<MeshRenderer>();
		HexInfo hex = go.AddComponent<HexInfo>();
		go.SetActive(true);
		return hex;
	}

	/// <summary>
	/// One overworld frame's ambience pass, the part the engine's render loop plays: the realm distances cleared, the
	/// overworld camera rendered (each hex in view reports its distance in OnWillRenderObject), the mix sent.
	/// </summary>
	public void RenderOverworldSound()
	{
		AudioManager.Instance.PreUpdateOverworldSound();
		OverworldCamera.Instance.m_Camera.Render();
		AudioManager.Instance.UpdateOverworldSound();
	}
}
