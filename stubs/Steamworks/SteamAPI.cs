// Stand-in for Steamworks.NET (namespace Steamworks): SteamAPI, Callback<T> and the static interfaces the game calls
// (SteamUser, SteamUserStats, SteamApps, SteamFriends, SteamUtils, SteamMatchmaking), backed by the in-memory client in SteamStandIn.
// Callbacks are queued and handed to the registered Callback<T> handlers by SteamAPI.RunCallbacks(), as with Steam;
// SteamManager's Update calls it every frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace Steamworks
{
	public static class SteamAPI
	{
		internal static readonly Queue<Action> s_Pending = new Queue<Action>();
		internal static readonly List<object> s_Registered = new List<object>();

		public static bool Init()
		{
			return SteamStandIn.Running;
		}

		public static bool IsSteamRunning()
		{
			return SteamStandIn.Running;
		}

		/// <summary>Delivers every queued callback (also ones queued by a handler while this runs).</summary>
		public static void RunCallbacks()
		{
			while (s_Pending.Count > 0)
			{
				s_Pending.Dequeue()();
			}
		}

		internal static void Post<T>(T data) where T : struct
		{
			s_Pending.Enqueue(() => Callback<T>.Dispatch(data));
		}
	}

	public sealed class Callback<T> : IDisposable where T : struct
	{
		public delegate void DispatchDelegate(T param);

		private DispatchDelegate m_Func;

		public static Callback<T> Create(DispatchDelegate func)
		{
			return new Callback<T>(func);
		}

		public Callback(DispatchDelegate func)
		{
			Register(func);
		}

		public void Register(DispatchDelegate func)
		{
			m_Func = func;
			if (!SteamAPI.s_Registered.Contains(this))
			{
				SteamAPI.s_Registered.Add(this);
			}
		}

		public void Unregister()
		{
			SteamAPI.s_Registered.Remove(this);
		}

		public void Dispose()
		{
			Unregister();
		}

		internal static void Dispatch(T data)
		{
			foreach (object o in SteamAPI.s_Registered.ToArray())
			{
				Callback<T> cb = o as Callback<T>;
				if (cb != null && cb.m_Func != null && SteamAPI.s_Registered.Contains(cb))
				{
					cb.m_Func(data);
				}
			}
		}
	}

	public static class SteamUser
	{
		/// <summary>Fills the buffer with a fresh random ticket and queues GetAuthSessionTicketResponse_t.</summary>
		public static HAuthTicket GetAuthSessionTicket(byte[] pTicket, int cbMaxTicket, out uint pcbTicket)
		{
			pcbTicket = 0;
			if (!SteamStandIn.Running)
			{
				return HAuthTicket.Invalid;
			}
			int size = Math.Min(SteamStandIn.TicketSize, Math.Min(cbMaxTicket, pTicket.Length));
			byte[] ticket = new byte[size];
			RandomNumberGenerator.Fill(ticket);
			Array.Copy(ticket, pTicket, size);
			pcbTicket = (uint)size;

			HAuthTicket handle = new HAuthTicket(++SteamStandIn.s_LastTicket);
			SteamStandIn.IssuedTickets[handle.m_HAuthTicket] = ticket;
			GetAuthSessionTicketResponse_t response = new GetAuthSessionTicketResponse_t();
			response.m_hAuthTicket = handle;
			response.m_eResult = EResult.k_EResultOK;
			SteamAPI.Post(response);
			return handle;
		}

		public static CSteamID GetSteamID()
		{
			return new CSteamID(SteamStandIn.Running ? SteamStandIn.UserSteamId : 0UL);
		}
	}

	public static class SteamUserStats
	{
		// Stats and achievements can be read and written once RequestCurrentStats has been called while Steam runs.
		private static bool Ready
		{
			get { return SteamStandIn.Running && SteamStandIn.s_StatsRequested; }
		}

		private static ulong GameId
		{
			get { return (ulong)new CGameID(SteamUtils.GetAppID()); }
		}

		public static bool RequestCurrentStats()
		{
			if (!SteamStandIn.Running)
			{
				return false;
			}
			SteamStandIn.s_StatsRequested = true;
			UserStatsReceived_t received = new UserStatsReceived_t();
			received.m_nGameID = GameId;
			received.m_eResult = EResult.k_EResultOK;
			received.m_steamIDUser = SteamUser.GetSteamID();
			SteamAPI.Post(received);
			return true;
		}

		public static bool GetStat(string pchName, out int pData)
		{
			pData = 0;
			if (!Ready || pchName == null)
			{
				return false;
			}
			// An unknown name reads as 0 and still returns true here, whereas Steam returns false
			// for a stat that is not defined for the app.
			SteamStandIn.Stats.TryGetValue(pchName, out pData);
			return true;
		}

		public static bool SetStat(string pchName, int nData)
		{
			if (!Ready || pchName == null)
			{
				return false;
			}
			// Any name is stored, so an unknown stat is simply created here; Steam returns false
			// for a stat that is not defined for the app.
			SteamStandIn.Stats[pchName] = nData;
			return true;
		}

		public static bool GetAchievement(string pchName, out bool pbAchieved)
		{
			pbAchieved = false;
			if (!Ready || pchName == null)
			{
				return false;
			}
			SteamStandIn.Achievements.TryGetValue(pchName, out pbAchieved);
			return true;
		}

		public static bool SetAchievement(string pchName)
		{
			if (!Ready || pchName == null)
			{
				return false;
			}
			bool achieved;
			// Any name is accepted and added to Achievements here, unlike Steam, which returns
			// false for an achievement that is not defined for the app.
			SteamStandIn.Achievements.TryGetValue(pchName, out achieved);
			if (!achieved && !SteamStandIn.s_UnstoredUnlocks.Contains(pchName))
			{
				SteamStandIn.s_UnstoredUnlocks.Add(pchName);
			}
			SteamStandIn.Achievements[pchName] = true;
			return true;
		}

		public static bool ClearAchievement(string pchName)
		{
			if (!Ready || pchName == null)
			{
				return false;
			}
			SteamStandIn.Achievements[pchName] = false;
			SteamStandIn.s_UnstoredUnlocks.Remove(pchName);
			return true;
		}

		public static uint GetNumAchievements()
		{
			return Ready ? (uint)SteamStandIn.Achievements.Count : 0u;
		}

		public static string GetAchievementName(uint iAchievement)
		{
			if (!Ready || iAchievement >= SteamStandIn.Achievements.Count)
			{
				return string.Empty;
			}
			return SteamStandIn.Achievements.Keys.ElementAt((int)iAchievement);
		}

		/// <summary>"name" gives the set display name (default: the API name), "desc" the set description (default: empty).</summary>
		public static string GetAchievementDisplayAttribute(string pchName, string pchKey)
		{
			if (!Ready || pchName == null)
			{
				return string.Empty;
			}
			string[] display;
			SteamStandIn.AchievementDisplay.TryGetValue(pchName, out display);
			if (pchKey == "name")
			{
				return display != null ? display[0] : pchName;
			}
			if (pchKey == "desc")
			{
				return display != null ? display[1] : string.Empty;
			}
			// The "hidden" key, which Steam answers with "0" or "1", falls through to an empty
			// string here.
			return string.Empty;
		}

		/// <summary>Queues UserStatsStored_t, then UserAchievementStored_t for each achievement unlocked since the last store.</summary>
		public static bool StoreStats()
		{
			if (!Ready)
			{
				return false;
			}
			SteamStandIn.StoreCount++;
			UserStatsStored_t stored = new UserStatsStored_t();
			stored.m_nGameID = GameId;
			stored.m_eResult = EResult.k_EResultOK;
			SteamAPI.Post(stored);
			foreach (string name in SteamStandIn.s_UnstoredUnlocks)
			{
				UserAchievementStored_t ach = new UserAchievementStored_t();
				ach.m_nGameID = GameId;
				ach.m_rgchAchievementName = name;
				ach.m_nCurProgress = 0;
				ach.m_nMaxProgress = 0;
				SteamAPI.Post(ach);
			}
			SteamStandIn.s_UnstoredUnlocks.Clear();
			return true;
		}
	}

	public static class SteamApps
	{
		/// <summary>False (not owned) unless a test called SteamStandIn.SetOwned.</summary>
		public static bool BIsDlcInstalled(AppId_t appID)
		{
			return SteamStandIn.Running && SteamStandIn.s_Owned.Contains(appID.m_AppId);
		}
	}

	public static class SteamFriends
	{
		/// <summary>The signed-in user's display name (SteamStandIn.PersonaName).</summary>
		public static string GetPersonaName()
		{
			return SteamStandIn.PersonaName;
		}
	}

	public static class SteamUtils
	{
		public static AppId_t GetAppID()
		{
			return new AppId_t(SteamStandIn.AppId);
		}
	}

	public static class SteamMatchmaking
	{
		/// <summary>Creates a lobby in SteamStandIn.Lobbies and queues LobbyCreated_t with its id.</summary>
		public static SteamAPICall_t CreateLobby(ELobbyType eLobbyType, int cMaxMembers)
		{
			if (!SteamStandIn.Running)
			{
				return SteamAPICall_t.Invalid;
			}
			ulong lobbyId = SteamStandIn.LobbyIdBase + (ulong)(SteamStandIn.Lobbies.Count + 1);
			SteamLobby lobby = new SteamLobby();
			lobby.Type = eLobbyType;
			lobby.MaxMembers = cMaxMembers;
			lobby.Owner = SteamUser.GetSteamID();
			lobby.Members.Add(lobby.Owner);
			SteamStandIn.Lobbies[lobbyId] = lobby;

			LobbyCreated_t created = new LobbyCreated_t();
			created.m_eResult = EResult.k_EResultOK;
			created.m_ulSteamIDLobby = lobbyId;
			SteamAPI.Post(created);
			return new SteamAPICall_t(++SteamStandIn.s_LastApiCall);
		}

		public static bool SetLobbyData(CSteamID steamIDLobby, string pchKey, string pchValue)
		{
			SteamLobby lobby;
			if (!SteamStandIn.Running || pchKey == null || !SteamStandIn.Lobbies.TryGetValue(steamIDLobby.m_SteamID, out lobby))
			{
				return false;
			}
			// Lobby ownership is not checked and no LobbyDataUpdate_t is queued here, unlike
			// Steam, where only the lobby owner may set lobby data and members receive that
			// callback.
			lobby.Data[pchKey] = pchValue ?? string.Empty;
			return true;
		}
	}
}
