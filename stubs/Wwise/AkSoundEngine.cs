// Stand-in for the Audiokinetic Wwise Unity integration: AkSoundEngine, AkBankManager, AKRESULT and AkGameObj.
// Plays nothing; it records what the game posts (events with their target, states, switches, RTPC values,
// loaded banks) in public static lists so the host and tests can read a job's sound result.
using System.Collections.Generic;
using UnityEngine;

public enum AKRESULT
{
	AK_NotImplemented = 0,
	AK_Success = 1,
	AK_Fail = 2,
	AK_InvalidParameter = 31,
}

public static class AkSoundEngine
{
	public class PostedEvent
	{
		public string Name;          // null when the event was posted by id
		public uint EventId;
		public GameObject Target;
		public uint PlayingId;
	}

	public class SwitchCall
	{
		public string GroupName;     // null when set by id
		public string SwitchName;
		public uint GroupId;
		public uint SwitchId;
		public GameObject Target;
	}

	public static readonly List<PostedEvent> PostedEvents = new List<PostedEvent>();
	/// <summary>Every SetState call in order: (state group, state).</summary>
	public static readonly List<KeyValuePair<string, string>> StateCalls = new List<KeyValuePair<string, string>>();
	/// <summary>Current state of each state group.</summary>
	public static readonly Dictionary<string, string> States = new Dictionary<string, string>();
	public static readonly List<SwitchCall> SwitchCalls = new List<SwitchCall>();
	/// <summary>Every SetRTPCValue call in order: (RTPC name, value).</summary>
	public static readonly List<KeyValuePair<string, float>> RTPCCalls = new List<KeyValuePair<string, float>>();
	/// <summary>Current global value of each RTPC.</summary>
	public static readonly Dictionary<string, float> RTPCValues = new Dictionary<string, float>();

	private static readonly Dictionary<GameObject, Dictionary<uint, uint>> s_Switches = new Dictionary<GameObject, Dictionary<uint, uint>>();
	private static uint s_LastPlayingId;

	/// <summary>Wwise's id for a name: 32-bit FNV-1 hash of the lower-case name (as in the generated AK ids).</summary>
	public static uint GetIDFromString(string in_pszString)
	{
		uint hash = 2166136261u;
		foreach (byte b in System.Text.Encoding.UTF8.GetBytes(in_pszString.ToLowerInvariant()))
		{
			hash = unchecked(hash * 16777619u);
			hash ^= b;
		}
		return hash;
	}

	public static uint PostEvent(string in_pszEventName, GameObject in_gameObjectID)
	{
		return Post(in_pszEventName, GetIDFromString(in_pszEventName), in_gameObjectID);
	}

	public static uint PostEvent(uint in_eventID, GameObject in_gameObjectID)
	{
		return Post(null, in_eventID, in_gameObjectID);
	}

	private static uint Post(string name, uint id, GameObject target)
	{
		PostedEvent e = new PostedEvent();
		e.Name = name;
		e.EventId = id;
		e.Target = target;
		e.PlayingId = ++s_LastPlayingId;
		PostedEvents.Add(e);
		return e.PlayingId;
	}

	public static AKRESULT SetState(string in_pszStateGroup, string in_pszState)
	{
		StateCalls.Add(new KeyValuePair<string, string>(in_pszStateGroup, in_pszState));
		States[in_pszStateGroup] = in_pszState;
		return AKRESULT.AK_Success;
	}

	public static AKRESULT SetSwitch(string in_pszSwitchGroup, string in_pszSwitchState, GameObject in_gameObjectID)
	{
		return Switch(in_pszSwitchGroup, in_pszSwitchState, GetIDFromString(in_pszSwitchGroup), GetIDFromString(in_pszSwitchState), in_gameObjectID);
	}

	public static AKRESULT SetSwitch(uint in_switchGroup, uint in_switchState, GameObject in_gameObjectID)
	{
		return Switch(null, null, in_switchGroup, in_switchState, in_gameObjectID);
	}

	private static AKRESULT Switch(string groupName, string switchName, uint group, uint state, GameObject target)
	{
		SwitchCall c = new SwitchCall();
		c.GroupName = groupName;
		c.SwitchName = switchName;
		c.GroupId = group;
		c.SwitchId = state;
		c.Target = target;
		SwitchCalls.Add(c);
		if (target == null)
		{
			return AKRESULT.AK_InvalidParameter;
		}
		Dictionary<uint, uint> groups;
		if (!s_Switches.TryGetValue(target, out groups))
		{
			groups = new Dictionary<uint, uint>();
			s_Switches[target] = groups;
		}
		groups[group] = state;
		return AKRESULT.AK_Success;
	}

	/// <summary>The switch last set on the object for the group; AK_Fail (and 0) when none was set.</summary>
	public static AKRESULT GetSwitch(uint in_switchGroup, GameObject in_gameObjectID, out uint out_rSwitchState)
	{
		out_rSwitchState = 0;
		Dictionary<uint, uint> groups;
		if (in_gameObjectID == null || !s_Switches.TryGetValue(in_gameObjectID, out groups) || !groups.TryGetValue(in_switchGroup, out out_rSwitchState))
		{
			return AKRESULT.AK_Fail;
		}
		return AKRESULT.AK_Success;
	}

	public static AKRESULT SetRTPCValue(string in_pszRtpcName, float in_value)
	{
		RTPCCalls.Add(new KeyValuePair<string, float>(in_pszRtpcName, in_value));
		RTPCValues[in_pszRtpcName] = in_value;
		return AKRESULT.AK_Success;
	}

	/// <summary>Forgets everything recorded (also the banks loaded through AkBankManager).</summary>
	public static void Reset()
	{
		PostedEvents.Clear();
		StateCalls.Clear();
		States.Clear();
		SwitchCalls.Clear();
		RTPCCalls.Clear();
		RTPCValues.Clear();
		s_Switches.Clear();
		s_LastPlayingId = 0;
		AkBankManager.LoadCalls.Clear();
		AkBankManager.LoadedBanks.Clear();
	}
}

public static class AkBankManager
{
	/// <summary>Every LoadBank call in order (bank names).</summary>
	public static readonly List<string> LoadCalls = new List<string>();
	/// <summary>Loaded banks with their reference count.</summary>
	public static readonly Dictionary<string, int> LoadedBanks = new Dictionary<string, int>();

	public static void LoadBank(string name, bool decodeBank, bool saveDecodedBank)
	{
		LoadCalls.Add(name);
		int count;
		LoadedBanks.TryGetValue(name, out count);
		LoadedBanks[name] = count + 1;
	}
}

/// <summary>The Wwise emitter component a GameObject carries to post sounds from; holds no state of its own here.</summary>
public class AkGameObj : MonoBehaviour
{
}
