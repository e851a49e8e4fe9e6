// Stand-in for the running Steam client behind Steamworks.NET: the state the host and tests set and read
// (client running or not, app id, user id, persona name, stats, achievements, DLC ownership, lobbies, issued auth tickets).
using System.Collections.Generic;

namespace Steamworks
{
	public class SteamLobby
	{
		public ELobbyType Type;
		public int MaxMembers;
		public CSteamID Owner;
		public List<CSteamID> Members = new List<CSteamID>();
		public Dictionary<string, string> Data = new Dictionary<string, string>();
	}

	public static class SteamStandIn
	{
		private static bool s_Running = true;

		/// <summary>True (default): a Steam client is running and the game was started through it. False: not running,
		/// so SteamAPI.Init/IsSteamRunning and SteamManager.Initialized answer false and the API calls fail.</summary>
		public static bool Running
		{
			get { return s_Running; }
			set
			{
				s_Running = value;
				SteamManager.OnClientStateChanged(value);
			}
		}

		/// <summary>The app id SteamUtils.GetAppID answers (480 is Valve's public test app).</summary>
		public static uint AppId = 480;
		public static ulong UserSteamId = 76561198000000001UL;
		/// <summary>The user's Steam display name, which SteamFriends.GetPersonaName answers.</summary>
		public static string PersonaName = "SteamPlayer";
		public static int TicketSize = 240;
		public const ulong LobbyIdBase = 109775240000000000UL;

		/// <summary>User stats by API name.</summary>
		public static readonly Dictionary<string, int> Stats = new Dictionary<string, int>();
		/// <summary>Achievements by API name (true = unlocked), in the order Steam first saw them.</summary>
		public static readonly Dictionary<string, bool> Achievements = new Dictionary<string, bool>();
		/// <summary>Optional display attributes by API name: [0] = "name", [1] = "desc".</summary>
		public static readonly Dictionary<string, string[]> AchievementDisplay = new Dictionary<string, string[]>();
		public static readonly Dictionary<ulong, SteamLobby> Lobbies = new Dictionary<ulong, SteamLobby>();
		/// <summary>Auth ticket bytes by ticket handle.</summary>
		public static readonly Dictionary<uint, byte[]> IssuedTickets = new Dictionary<uint, byte[]>();
		/// <summary>How many times SteamUserStats.StoreStats succeeded.</summary>
		public static int StoreCount;

		internal static bool s_StatsRequested;
		internal static readonly List<string> s_UnstoredUnlocks = new List<string>();
		internal static readonly HashSet<uint> s_Owned = new HashSet<uint>();
		internal static uint s_LastTicket;
		internal static ulong s_LastApiCall;

		/// <summary>Marks a DLC / app as owned (only a test calls this; the default is not owned).</summary>
		public static void SetOwned(AppId_t appId, bool owned)
		{
			if (owned)
			{
				s_Owned.Add(appId.m_AppId);
			}
			else
			{
				s_Owned.Remove(appId.m_AppId);
			}
		}

		/// <summary>Number of callbacks waiting for SteamAPI.RunCallbacks.</summary>
		public static int PendingCallbacks
		{
			get { return SteamAPI.s_Pending.Count; }
		}

		/// <summary>Back to a fresh running client: no stats, achievements, lobbies, tickets, ownership, queued or
		/// registered callbacks.</summary>
		public static void Reset()
		{
			s_Running = true;
			AppId = 480;
			UserSteamId = 76561198000000001UL;
			PersonaName = "SteamPlayer";
			TicketSize = 240;
			Stats.Clear();
			Achievements.Clear();
			AchievementDisplay.Clear();
			Lobbies.Clear();
			IssuedTickets.Clear();
			StoreCount = 0;
			s_StatsRequested = false;
			s_UnstoredUnlocks.Clear();
			s_Owned.Clear();
			s_LastTicket = 0;
			s_LastApiCall = 0;
			SteamAPI.s_Pending.Clear();
			SteamAPI.s_Registered.Clear();
			SteamManager.OnClientStateChanged(true);
		}
	}
}
