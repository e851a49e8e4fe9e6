/*
 * Walks the host from the title screen through single-player setup, the waiting room, character
 * selection and a new game, to the end of the first turn. After each Host call it prints what the
 * singletons touched by that call now hold. The order is required: each block reads objects that
 * the Host call before it has just set up, such as the game configuration after SinglePlayer and
 * the room after StartOfflineGame.
 */
using System;
using System.Collections.Generic;
using GridEditor;
using StartGameFE;
using UnityEngine;

/// <summary>
/// The program's start: the host builds the scene and the player goes from the title screen to the
/// first turn of a new single-player game; each screen's texts are printed, then the map, the hero,
/// the round and the turn.
/// </summary>
public static class Program
{
	/// <summary>
	/// _args is never read; the run is the same every time apart from whatever Host.Seed holds.
	/// </summary>
	public static void Main(string[] _args)
	{
		Host host = Host.Start();
		Console.WriteLine("== Title screen: " + host.m_TitleScreen.m_SoloText.text);
		host.SinglePlayer();
		// The title text is read again after SinglePlayer so it can be compared with the first
		// print.
		Console.WriteLine("Single Player -> " + host.m_TitleScreen.m_SoloText.text + " (restart: title gone, configuration open)");

		// Read from the start-game singleton only after SinglePlayer; the dropdowns printed below
		// belong to this object.
		GameConfig config = uiStartGame.Instance.m_GameConfig;
		Console.WriteLine("== Game configuration");
		Console.WriteLine("  adventure:  " + config.m_GameDefTitleText.text + " - " + config.m_GameDefInfo1Text.text);
		Console.WriteLine("  game type:  " + Options(config.m_GameType));
		Console.WriteLine("  difficulty: " + Options(config.m_Difficulty) + " - " + config.m_GameDiffDescriptionText.text);
		Console.WriteLine("  button:     " + config.m_CreateGameText.text);
		host.StartOfflineGame();
		Console.WriteLine("  room:       " + PhotonNetwork.room.Name + " (offline " + PhotonNetwork.offlineMode + ")");

		WaitingRoom room = uiStartGame.Instance.m_WaitingRoom;
		Console.WriteLine("== Waiting room: " + room.m_GameRoomName.text);
		Console.WriteLine("  " + room.m_GameDefTitleText.text + ", " + room.m_GameDiffTitleText.text);
		// Every uiPotentialPlayer under the list root is printed, with [x] when its toggle is on
		// and [ ] when it is off.
		foreach (uiPotentialPlayer p in room.m_ListRoot.GetComponentsInChildren<uiPotentialPlayer>())
		{
			Console.WriteLine("  player: " + p.m_PlayerName.text + (p.m_Toggle.isOn ? " [x]" : " [ ]"));
		}
		host.SelectCharacter();
		GameDefinition def = GameDefinition.Instance;
		Console.WriteLine("== Character select: " + def.name);
		foreach (GameStage stage in def.m_StagesArray)
		{
			Console.WriteLine("  stage " + stage.m_StageIndex + " " + stage.name + ": realms " + string.Join(", ", stage.m_Realms) + ", start realm " + stage.m_PreferredStartRealm);
		}

		host.NewGame("Hero");
		// The seed is printed after NewGame, the call that builds the map counted below.
		Console.WriteLine("== New game (seed " + Host.Seed + ")");
		GameFlowMC mc = GameFlowMC.Instance;
		Console.WriteLine("  map: " + mc.m_HexInfos.Count + " big hexes (" + mc.m_HexInfoLand.Count + " land, " + mc.m_HexInfoWater.Count + " water), "
			+ mc.m_BorderHexInfos.Count + " border, ready " + mc.m_IsMapReady);
		// The big-hex count comes from m_BigHexInRealm, and the tile count from m_HexInRealm under
		// the same key; a realm missing from the second dictionary would throw
		// KeyNotFoundException.
		foreach (KeyValuePair<FTK_realm.ID, List<HexInfo>> realm in GameLogic.Instance.m_BigHexInRealm)
		{
			Console.WriteLine("  realm " + realm.Key + ": " + realm.Value.Count + " big hexes, " + GameLogic.Instance.m_HexInRealm[realm.Key].Count + " tiles");
		}
		// Points of interest are grouped by mini-hex type, each shown as name@realm of the land
		// hex it stands on.
		foreach (KeyValuePair<MiniHexInfo.MiniHexType, List<MiniHexInfo>> pois in GameLogic.Instance.m_MiniHexList)
		{
			List<string> names = new List<string>();
			foreach (MiniHexInfo poi in pois.Value)
			{
				names.Add(poi.name + "@" + poi.m_HexLand.m_HexInfo.m_Realm);
			}
			Console.WriteLine("  " + pois.Key + ": " + string.Join(", ", names));
		}
		foreach (string page in host.m_StoryPages)
		{
			Console.WriteLine("  story: " + page);
		}
		CharacterOverworld hero = host.m_Hero;
		CharacterStats stats = hero.m_CharacterStats;
		Console.WriteLine("== Hero " + hero.m_PlayerName + " (" + stats.m_CharacterClass + "), level " + stats.m_PlayerLevel + ", health " + stats.m_HealthCurrent + "/" + stats.MaxHealth
			+ ", gold " + stats.m_Gold + ", at " + hero.m_HexLand.m_HexInfo.m_Realm + " " + hero.GetPOI());
		// Round, current character and turn count are printed before and after EndTurn so the
		// effect of one end of turn shows.
		Console.WriteLine("== Round " + GameFlow.Instance.m_RoundCount + ", turn of " + GameLogic.Instance.GetCurrentCOW().m_PlayerName + ", turns played " + mc.m_TurnCount);
		host.EndTurn();
		Console.WriteLine("End turn -> round " + GameFlow.Instance.m_RoundCount + ", turn of " + GameLogic.Instance.GetCurrentCOW().m_PlayerName + ", turns played " + mc.m_TurnCount);
	}

	/// <summary>
	/// Joins every option text with spaces and brackets the selected one; for example options Easy,
	/// Normal, Hard with value 1 give "Easy [Normal] Hard", and a dropdown with no options gives an
	/// empty string.
	/// </summary>
	static string Options(UnityEngine.UI.Dropdown _dropdown)
	{
		List<string> list = new List<string>();
		for (int i = 0; i < _dropdown.options.Count; i++)
		{
			list.Add(i == _dropdown.value ? "[" + _dropdown.options[i].text + "]" : _dropdown.options[i].text);
		}
		return string.Join(" ", list);
	}
}
