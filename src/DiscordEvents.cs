/*
 * Concrete serializable UnityEvent types, so Discord join, spectate and join-request handlers can
 * be set in the inspector.
 */
using System;
using UnityEngine.Events;

[Serializable]
public class DiscordJoinEvent : UnityEvent<string> { }

[Serializable]
public class DiscordSpectateEvent : UnityEvent<string> { }

[Serializable]
public class DiscordJoinRequestEvent : UnityEvent<DiscordRpc.JoinRequest> { }
