// Stand-in for Steamworks.NET (namespace Steamworks): the value types, enums and callback structs the game uses.
using System;

namespace Steamworks
{
	/// <summary>
	/// Only three of Steam's result codes are declared here; their numbers match Steam's.
	/// </summary>
	public enum EResult
	{
		k_EResultOK = 1,
		k_EResultFail = 2,
		k_EResultInvalidParam = 8,
	}

	/// <summary>
	/// Steam also has k_ELobbyTypePrivateUnique (4), which this stub leaves out.
	/// </summary>
	public enum ELobbyType
	{
		k_ELobbyTypePrivate = 0,
		k_ELobbyTypeFriendsOnly = 1,
		k_ELobbyTypePublic = 2,
		k_ELobbyTypeInvisible = 3,
	}

	public struct AppId_t : IEquatable<AppId_t>
	{
		public uint m_AppId;
		public AppId_t(uint value) { m_AppId = value; }
		public static explicit operator AppId_t(uint value) { return new AppId_t(value); }
		public static explicit operator uint(AppId_t that) { return that.m_AppId; }
		public static bool operator ==(AppId_t x, AppId_t y) { return x.m_AppId == y.m_AppId; }
		public static bool operator !=(AppId_t x, AppId_t y) { return x.m_AppId != y.m_AppId; }
		public bool Equals(AppId_t other) { return m_AppId == other.m_AppId; }
		public override bool Equals(object other) { return other is AppId_t && Equals((AppId_t)other); }
		public override int GetHashCode() { return m_AppId.GetHashCode(); }
		public override string ToString() { return m_AppId.ToString(); }
	}

	/// <summary>A game id built from an app id (the app id sits in the low 24 bits).</summary>
	public struct CGameID
	{
		public ulong m_GameID;
		public CGameID(ulong id) { m_GameID = id; }
		public CGameID(AppId_t appId) { m_GameID = appId.m_AppId & 0xFFFFFFUL; }
		public static explicit operator ulong(CGameID that) { return that.m_GameID; }
		public override string ToString() { return m_GameID.ToString(); }
	}

	/// <summary>
	/// Only the raw 64-bit value is kept: Steam's CSteamID accessors for account, universe and
	/// type, and its IsValid, are absent, and any value, including 0, is accepted.
	/// </summary>
	public struct CSteamID : IEquatable<CSteamID>
	{
		public ulong m_SteamID;
		public CSteamID(ulong id) { m_SteamID = id; }
		public static explicit operator ulong(CSteamID that) { return that.m_SteamID; }
		public static explicit operator CSteamID(ulong value) { return new CSteamID(value); }
		public static bool operator ==(CSteamID x, CSteamID y) { return x.m_SteamID == y.m_SteamID; }
		public static bool operator !=(CSteamID x, CSteamID y) { return x.m_SteamID != y.m_SteamID; }
		public bool Equals(CSteamID other) { return m_SteamID == other.m_SteamID; }
		public override bool Equals(object other) { return other is CSteamID && Equals((CSteamID)other); }
		public override int GetHashCode() { return m_SteamID.GetHashCode(); }
		public override string ToString() { return m_SteamID.ToString(); }
	}

	public struct HAuthTicket : IEquatable<HAuthTicket>
	{
		public static readonly HAuthTicket Invalid = new HAuthTicket(0);
		public uint m_HAuthTicket;
		public HAuthTicket(uint value) { m_HAuthTicket = value; }
		public static bool operator ==(HAuthTicket x, HAuthTicket y) { return x.m_HAuthTicket == y.m_HAuthTicket; }
		public static bool operator !=(HAuthTicket x, HAuthTicket y) { return x.m_HAuthTicket != y.m_HAuthTicket; }
		public bool Equals(HAuthTicket other) { return m_HAuthTicket == other.m_HAuthTicket; }
		public override bool Equals(object other) { return other is HAuthTicket && Equals((HAuthTicket)other); }
		public override int GetHashCode() { return m_HAuthTicket.GetHashCode(); }
		public override string ToString() { return m_HAuthTicket.ToString(); }
	}

	public struct SteamAPICall_t : IEquatable<SteamAPICall_t>
	{
		public static readonly SteamAPICall_t Invalid = new SteamAPICall_t(0);
		public ulong m_SteamAPICall;
		public SteamAPICall_t(ulong value) { m_SteamAPICall = value; }
		public static bool operator ==(SteamAPICall_t x, SteamAPICall_t y) { return x.m_SteamAPICall == y.m_SteamAPICall; }
		public static bool operator !=(SteamAPICall_t x, SteamAPICall_t y) { return x.m_SteamAPICall != y.m_SteamAPICall; }
		public bool Equals(SteamAPICall_t other) { return m_SteamAPICall == other.m_SteamAPICall; }
		public override bool Equals(object other) { return other is SteamAPICall_t && Equals((SteamAPICall_t)other); }
		public override int GetHashCode() { return m_SteamAPICall.GetHashCode(); }
		public override string ToString() { return m_SteamAPICall.ToString(); }
	}

	// Callback structs (delivered by SteamAPI.RunCallbacks to Callback<T> handlers).

	public struct GetAuthSessionTicketResponse_t
	{
		public HAuthTicket m_hAuthTicket;
		public EResult m_eResult;
	}

	public struct UserStatsReceived_t
	{
		public ulong m_nGameID;
		public EResult m_eResult;
		public CSteamID m_steamIDUser;
	}

	public struct UserStatsStored_t
	{
		public ulong m_nGameID;
		public EResult m_eResult;
	}

	public struct UserAchievementStored_t
	{
		public ulong m_nGameID;
		public bool m_bGroupAchievement;
		public string m_rgchAchievementName;
		public uint m_nCurProgress;
		public uint m_nMaxProgress;
	}

	public struct LobbyCreated_t
	{
		public EResult m_eResult;
		public ulong m_ulSteamIDLobby;
	}
}
