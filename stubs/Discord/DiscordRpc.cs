// Stand-in for the discord-rpc C# wrapper (class DiscordRpc). No network: Initialize "connects" locally,
// UpdatePresence records the presence in DiscordRpc.CurrentPresence, RunCallbacks delivers the ready callback.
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
		public string discriminator;
		public string avatar;
	}

	[Serializable]
	public class RichPresence
	{
		public string state;
		public string details;
		public long startTimestamp;
		public long endTimestamp;
		public string largeImageKey;
		public string largeImageText;
		public string smallImageKey;
		public string smallImageText;
		public string partyId;
		public int partySize;
		public int partyMax;
		public string joinSecret;
		public string spectateSecret;

		internal RichPresence Copy()
		{
			return (RichPresence)MemberwiseClone();
		}
	}

	public static bool Initialized { get; private set; }
	public static string ApplicationId { get; private set; }
	/// <summary>A copy of the presence last sent (null before any).</summary>
	public static RichPresence CurrentPresence { get; private set; }

	private static EventHandlers s_Handlers;
	private static readonly Queue<Action> s_Pending = new Queue<Action>();

	public static void Initialize(string applicationId, ref EventHandlers handlers, bool autoRegister, string optionalSteamId)
	{
		Initialized = true;
		ApplicationId = applicationId;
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
		s_Handlers = new EventHandlers();
		s_Pending.Clear();
	}

	/// <summary>Back to not initialised, no presence, nothing queued.</summary>
	public static void Reset()
	{
		Initialized = false;
		ApplicationId = null;
		CurrentPresence = null;
		s_Handlers = new EventHandlers();
		s_Pending.Clear();
	}
}
