// Stand-in for the discord-rpc C# wrapper (class DiscordRpc) and, in DiscordStandIn, the Discord client on the other
// end. No network: Initialize "connects" locally, UpdatePresence records the presence in DiscordRpc.CurrentPresence,
// RunCallbacks delivers what is queued (ready after Initialize; a join, spectate or join request the client sent).
using System;
using System.Collections.Generic;

public class DiscordRpc
{
	public delegate void ReadyCallback();
	public delegate void DisconnectedCallback(int errorCode, string message);
	public delegate void JoinCallback(string secret);
	public delegate void SpectateCallback(string secret);
	public delegate void RequestCallback(ref JoinRequest request);

	public struct EventHandlers
	{
		public ReadyCallback readyCallback;
		public DisconnectedCallback disconnectedCallback;
		public JoinCallback joinCallback;
		public SpectateCallback spectateCallback;
		public RequestCallback requestCallback;
	}

	[Serializable]
	public struct JoinRequest
	{
		public string userId;
		public string username;
	}

	[Serializable]
	public class RichPresence
	{
		public string state;
		public string partyId;
		public int partySize;
		public int partyMax;
		public string joinSecret;

		internal RichPresence Copy()
		{
			return (RichPresence)MemberwiseClone();
		}
	}

	public static bool Initialized { get; private set; }
	/// <summary>A copy of the presence last sent (null before any).</summary>
	public static RichPresence CurrentPresence { get; private set; }

	internal static EventHandlers s_Handlers;
	internal static readonly Queue<Action> s_Pending = new Queue<Action>();

	public static void Initialize(string applicationId, ref EventHandlers handlers, bool autoRegister, string optionalSteamId)
	{
		Initialized = true;
		s_Handlers = handlers;
		s_Pending.Enqueue(() => { if (s_Handlers.readyCallback != null) s_Handlers.readyCallback(); });
	}

	public static void UpdatePresence(RichPresence presence)
	{
		if (Initialized)
		{
			CurrentPresence = presence.Copy();
		}
	}

	public static void RunCallbacks()
	{
		while (Initialized && s_Pending.Count > 0)
		{
			s_Pending.Dequeue()();
		}
	}

	public static void Shutdown()
	{
		if (Initialized && s_Handlers.disconnectedCallback != null)
		{
			s_Handlers.disconnectedCallback(0, "shutdown");
		}
		Initialized = false;
		CurrentPresence = null;
		s_Handlers = new EventHandlers();
		s_Pending.Clear();
	}
}

/// <summary>The Discord client: what a friend does there (join, spectate, ask to join) reaches the game at the next
/// DiscordRpc.RunCallbacks, through the handlers given to Initialize.</summary>
public static class DiscordStandIn
{
	public static void Join(string secret)
	{
		DiscordRpc.s_Pending.Enqueue(() => { if (DiscordRpc.s_Handlers.joinCallback != null) DiscordRpc.s_Handlers.joinCallback(secret); });
	}

	public static void Spectate(string secret)
	{
		DiscordRpc.s_Pending.Enqueue(() => { if (DiscordRpc.s_Handlers.spectateCallback != null) DiscordRpc.s_Handlers.spectateCallback(secret); });
	}

	public static void AskToJoin(DiscordRpc.JoinRequest request)
	{
		DiscordRpc.s_Pending.Enqueue(() => { if (DiscordRpc.s_Handlers.requestCallback != null) DiscordRpc.s_Handlers.requestCallback(ref request); });
	}
}
