// Stand-in for Photon PUN classic's PhotonNetwork, PhotonPlayer, Room, RoomOptions, TypedLobby, PhotonHandler and
// the enums around them. It is an offline, single client that is always the master: rooms are created and
// joined locally and the callbacks (OnCreatedRoom, OnJoinedRoom, OnLeftRoom, OnConnectedToMaster, ...) are
// sent to every active MonoBehaviour as PUN does; Instantiate / InstantiateSceneObject clone a prefab found
// by Resources.Load<GameObject>(name) and hand every PhotonView of the clone a fresh viewID and the
// instantiation data before its Awake.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;

public enum PhotonTargets { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

public enum PhotonLogLevel { ErrorsOnly, Informational, Full }

public enum CloudRegionCode { eu, us, asia, jp, au, usw, sa, cae, kr, @in, ru, rue, none }

public enum ClientState { Uninitialized, PeerCreated, ConnectingToMasterserver, ConnectedToMaster, Joining, Joined, Leaving, Disconnecting, Disconnected }

public enum DisconnectCause { DisconnectByServerUserLimit, ExceptionOnConnect, DisconnectByServerTimeout, DisconnectByServerLogic, Exception, InvalidAuthentication, MaxCcuReached, InvalidRegion, SecurityExceptionOnConnect, DisconnectByClientTimeout, InternalReceiveException, AuthenticationTicketExpired }

/// <summary>Marks a method that PhotonView.RPC may call.</summary>
[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
}

public class PhotonPlayer
{
	readonly int m_ID;
	readonly bool m_IsLocal;
	string m_NickName = string.Empty;

	public PhotonPlayer(bool isLocal, int actorID, string name)
	{
		m_IsLocal = isLocal;
		m_ID = actorID;
		m_NickName = name;
		CustomProperties = new ExitGames.Client.Photon.Hashtable();
	}

	public int ID { get { return m_ID; } }
	public bool IsLocal { get { return m_IsLocal; } }
	public bool isLocal { get { return m_IsLocal; } }
	public bool IsMasterClient { get { return PhotonNetwork.masterClient == this; } }
	public bool isMasterClient { get { return IsMasterClient; } }
	public string NickName { get { return m_NickName; } set { m_NickName = value; } }
	public string name { get { return m_NickName; } set { m_NickName = value; } }
	public ExitGames.Client.Photon.Hashtable CustomProperties { get; private set; }
	public ExitGames.Client.Photon.Hashtable customProperties { get { return CustomProperties; } }

	/// <summary>Merges the given properties in; a null value removes the key. Fires OnPhotonPlayerPropertiesChanged.</summary>
	public void SetCustomProperties(ExitGames.Client.Photon.Hashtable propertiesToSet, ExitGames.Client.Photon.Hashtable expectedValues = null, bool webForward = false)
	{
		// expectedValues and webForward are ignored here. In PUN, expectedValues makes the update
		// apply only if the current values still match.
		if (propertiesToSet == null)
		{
			return;
		}
		foreach (KeyValuePair<object, object> kv in propertiesToSet)
		{
			if (kv.Value == null) CustomProperties.Remove(kv.Key);
			else CustomProperties[kv.Key] = kv.Value;
		}
		PhotonNetwork.SendMonoMessage("OnPhotonPlayerPropertiesChanged", new object[] { this, propertiesToSet });
	}

	public static PhotonPlayer Find(int ID)
	{
		foreach (PhotonPlayer p in PhotonNetwork.playerList)
		{
			if (p.ID == ID) return p;
		}
		return null;
	}

	public override string ToString()
	{
		return string.Format("#{0:00} '{1}'{2}", m_ID, m_NickName, IsMasterClient ? "(master)" : string.Empty);
	}
}

public class TypedLobby
{
	public string Name = string.Empty;
	public static readonly TypedLobby Default = new TypedLobby();
}

public class RoomOptions
{
	public bool IsVisible = true;
	public bool IsOpen = true;
	public byte MaxPlayers;
	public bool CleanupCacheOnLeave = true;
	public ExitGames.Client.Photon.Hashtable CustomRoomProperties;
	public string[] CustomRoomPropertiesForLobby = new string[0];
}

public class Room
{
	public Room(string roomName, RoomOptions options)
	{
		if (options == null) options = new RoomOptions();
		Name = roomName;
		IsOpen = options.IsOpen;
		IsVisible = options.IsVisible;
		MaxPlayers = options.MaxPlayers;
		PropertiesListedInLobby = options.CustomRoomPropertiesForLobby;
		CustomProperties = new ExitGames.Client.Photon.Hashtable();
		if (options.CustomRoomProperties != null)
		{
			foreach (KeyValuePair<object, object> kv in options.CustomRoomProperties) CustomProperties[kv.Key] = kv.Value;
		}
	}

	public string Name { get; internal set; }
	public bool IsOpen { get; set; }
	public bool IsVisible { get; set; }
	public byte MaxPlayers { get; set; }
	public int PlayerCount { get { return PhotonNetwork.playerList.Length; } }
	public string[] PropertiesListedInLobby { get; private set; }
	public ExitGames.Client.Photon.Hashtable CustomProperties { get; private set; }

	/// <summary>Merges the given properties in; a null value removes the key. Fires OnPhotonCustomRoomPropertiesChanged.</summary>
	public void SetCustomProperties(ExitGames.Client.Photon.Hashtable propertiesToSet, ExitGames.Client.Photon.Hashtable expectedValues = null, bool webForward = false)
	{
		// As in the player version, expectedValues and webForward are ignored, unlike PUN's
		// conditional update.
		if (propertiesToSet == null)
		{
			return;
		}
		foreach (KeyValuePair<object, object> kv in propertiesToSet)
		{
			if (kv.Value == null) CustomProperties.Remove(kv.Key);
			else CustomProperties[kv.Key] = kv.Value;
		}
		PhotonNetwork.SendMonoMessage("OnPhotonCustomRoomPropertiesChanged", new object[] { propertiesToSet });
	}
}

/// <summary>PUN's handler object; here only the preferred region, kept in PlayerPrefs.</summary>
public class PhotonHandler : UnityEngine.MonoBehaviour
{
	const string PrefsKey = "PUNCloudBestRegion";

	public static CloudRegionCode BestRegionCodeInPreferences
	{
		get
		{
			string s = PlayerPrefs.GetString(PrefsKey, string.Empty);
			CloudRegionCode code;
			if (!string.IsNullOrEmpty(s) && Enum.TryParse(s, out code))
			{
				return code;
			}
			return CloudRegionCode.none;
		}
		set
		{
			if (value == CloudRegionCode.none) PlayerPrefs.DeleteKey(PrefsKey);
			else PlayerPrefs.SetString(PrefsKey, value.ToString());
		}
	}
}

/// <summary>PUN's lag simulation GUI; a plain Behaviour the game switches off outside development builds.</summary>
public class PhotonLagSimulationGui : UnityEngine.MonoBehaviour
{
}

public static class PhotonNetwork
{
	const int MAX_VIEW_IDS = 1000;

	static readonly PhotonPlayer s_LocalPlayer = new PhotonPlayer(true, 1, string.Empty);
	static bool s_Connected;
	static Room s_Room;
	static int s_LastViewID;

	public static bool offlineMode = true;
	public static bool automaticallySyncScene;
	public static int sendRate = 20;
	public static int sendRateOnSerialize = 10;
	public static PhotonLogLevel logLevel = PhotonLogLevel.ErrorsOnly;
	public static string gameVersion = string.Empty;

	public static bool connected { get { return offlineMode || s_Connected; } }
	public static bool connectedAndReady { get { return connected; } }
	public static bool inRoom { get { return s_Room != null; } }
	/// <summary>
	/// Always true in this stub, even when disconnected or outside a room. In PUN it is true only
	/// for the room's master client, or in offline mode.
	/// </summary>
	public static bool isMasterClient { get { return true; } }

	public static ClientState connectionStateDetailed
	{
		get
		{
			if (inRoom) return ClientState.Joined;
			return connected ? ClientState.ConnectedToMaster : ClientState.Disconnected;
		}
	}

	public static PhotonPlayer player { get { return s_LocalPlayer; } }
	public static PhotonPlayer masterClient { get { return s_LocalPlayer; } }
	/// <summary>
	/// Always the local player alone, so PlayerCount is 1, whereas PUN lists every player in the
	/// room.
	/// </summary>
	public static PhotonPlayer[] playerList { get { return new PhotonPlayer[] { s_LocalPlayer }; } }
	public static PhotonPlayer[] otherPlayers { get { return new PhotonPlayer[0]; } }

	public static string playerName
	{
		get { return s_LocalPlayer.NickName; }
		set { s_LocalPlayer.NickName = value; }
	}

	public static Room room { get { return s_Room; } }

	/// <summary>Network time in seconds; follows the engine's game time.</summary>
	public static double time { get { return Time.time; } }

	/// <summary>Server time in milliseconds; follows the engine's game time.</summary>
	public static int ServerTimestamp { get { return (int)(Time.time * 1000.0); } }

	public static void SetPlayerCustomProperties(ExitGames.Client.Photon.Hashtable customProperties)
	{
		s_LocalPlayer.SetCustomProperties(customProperties);
	}

	// ---- connection ----
	public static bool ConnectUsingSettings(string gameVersion)
	{
		PhotonNetwork.gameVersion = gameVersion;
		// The connection succeeds at once, and both callbacks run inside this call. PUN connects
		// asynchronously and sends them later.
		s_Connected = true;
		SendMonoMessage("OnConnectedToPhoton");
		SendMonoMessage("OnConnectedToMaster");
		return true;
	}

	public static void Disconnect()
	{
		if (s_Room != null)
		{
			LeaveRoom();
		}
		s_Connected = false;
		SendMonoMessage("OnDisconnectedFromPhoton");
	}

	// ---- rooms ----
	public static bool CreateRoom(string roomName)
	{
		return CreateRoom(roomName, null, null);
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (s_Room != null)
		{
			Debug.LogError("CreateRoom failed. Client is already in a room.");
			return false;
		}
		if (string.IsNullOrEmpty(roomName))
		{
			roomName = Guid.NewGuid().ToString();
		}
		// The room exists, and OnCreatedRoom and OnJoinedRoom have already run, before CreateRoom
		// returns. In PUN they come only after the server answers.
		s_Room = new Room(roomName, roomOptions);
		SendMonoMessage("OnCreatedRoom");
		SendMonoMessage("OnJoinedRoom");
		return true;
	}

	public static bool JoinRoom(string roomName)
	{
		// Here JoinRoom creates the room when it is missing, whereas PUN's JoinRoom fails for an
		// unknown room.
		return JoinOrCreateRoom(roomName, null, null);
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (s_Room != null)
		{
			Debug.LogError("JoinRoom failed. Client is already in a room.");
			return false;
		}
		s_Room = new Room(roomName, roomOptions);
		SendMonoMessage("OnJoinedRoom");
		return true;
	}

	public static bool JoinRandomRoom()
	{
		// Always makes a new room under a fresh Guid name, whereas PUN's JoinRandomRoom fails when
		// no open room is listed.
		return JoinOrCreateRoom(Guid.NewGuid().ToString(), null, null);
	}

	public static bool LeaveRoom()
	{
		if (s_Room == null)
		{
			return false;
		}
		s_Room = null;
		SendMonoMessage("OnLeftRoom");
		return true;
	}

	public static bool SetMasterClient(PhotonPlayer masterClientPlayer)
	{
		// Only one client exists, and it is the master already.
		return masterClientPlayer == s_LocalPlayer;
	}

	// ---- instantiation ----
	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		return Instantiate(prefabName, position, rotation, group, null);
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
	{
		return DoInstantiate(prefabName, position, rotation, group, data, s_LocalPlayer.ID);
	}

	/// <summary>Instantiates a room object owned by no player (so controlled by the master client).</summary>
	public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data)
	{
		return DoInstantiate(prefabName, position, rotation, group, data, 0);
	}

	static GameObject DoInstantiate(string prefabName, Vector3 position, Quaternion rotation, byte group, object[] data, int ownerId)
	{
		GameObject prefab = Resources.Load<GameObject>(prefabName);
		if (prefab == null)
		{
			Debug.LogError("Failed to Instantiate prefab: " + prefabName + ". Verify the Prefab is in a Resources folder (and not in a subfolder)");
			return null;
		}
		if (prefab.GetComponent<PhotonView>() == null)
		{
			Debug.LogError("Failed to Instantiate prefab:" + prefabName + ". Prefab must have a PhotonView component.");
			return null;
		}
		GameObject go = UnityEngine.Object.InstantiateWith(prefab, position, rotation, clone =>
		{
			PhotonView[] views = clone.GetComponentsInChildren<PhotonView>(true);
			for (int i = 0; i < views.Length; i++)
			{
				views[i].ownerId = ownerId;
				views[i].instantiationData = data;
				views[i].viewID = AllocateViewID(ownerId);
			}
		});
		PhotonMessageInfo info = new PhotonMessageInfo(s_LocalPlayer, ServerTimestamp, null);
		foreach (UnityEngine.MonoBehaviour mb in go.GetComponents<UnityEngine.MonoBehaviour>())
		{
			MethodInfo m = FindMethod(mb.GetType(), "OnPhotonInstantiate", new Type[] { typeof(PhotonMessageInfo) });
			if (m != null)
			{
				m.Invoke(mb, new object[] { info });
			}
		}
		return go;
	}

	/// <summary>A fresh view id: owner * MAX_VIEW_IDS + n, n counting up (scene objects use owner 0).</summary>
	static int AllocateViewID(int ownerId)
	{
		int id;
		do
		{
			s_LastViewID = s_LastViewID % (MAX_VIEW_IDS - 1) + 1;
			id = ownerId * MAX_VIEW_IDS + s_LastViewID;
		}
		while (PhotonView.Find(id) != null);
		return id;
	}

	public static void Destroy(GameObject targetGo)
	{
		if (targetGo != null)
		{
			// Only destroys the local object. PUN's Destroy also removes it on other clients and
			// clears its buffered instantiation.
			UnityEngine.Object.Destroy(targetGo);
		}
	}

	public static void Destroy(PhotonView targetView)
	{
		if (targetView != null)
		{
			UnityEngine.Object.Destroy(targetView.gameObject);
		}
	}

	// ---- callbacks ----
	/// <summary>Calls methodName on every MonoBehaviour of the active scene objects that declares it, as PUN does.</summary>
	public static void SendMonoMessage(string methodName, params object[] parameters)
	{
		// Like SendMessage: no parameters, the one parameter, or the parameters as one object[].
		object[] args = parameters == null || parameters.Length == 0 ? new object[0]
			: new object[] { parameters.Length == 1 ? parameters[0] : parameters };
		foreach (UnityEngine.MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>())
		{
			MethodInfo m = FindMethod(mb.GetType(), methodName, null);
			if (m == null) continue;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length > args.Length) continue;
			object result = m.Invoke(mb, ps.Length == 0 ? null : args);
			IEnumerator routine = result as IEnumerator;
			if (routine != null) mb.StartCoroutine(routine);
		}
	}

	/// <summary>First method of that name (any visibility, own type then bases); with paramTypes, only an exact match.</summary>
	internal static MethodInfo FindMethod(Type type, string name, Type[] paramTypes)
	{
		for (Type t = type; t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (m.Name != name) continue;
				if (paramTypes == null) return m;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length != paramTypes.Length) continue;
				bool same = true;
				for (int i = 0; i < ps.Length; i++) same &= ps[i].ParameterType == paramTypes[i];
				if (same) return m;
			}
		}
		return null;
	}
}
