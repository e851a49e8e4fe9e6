// Stand-in for Photon PUN classic's PhotonView, PhotonMessageInfo and the Photon.PunBehaviour base.
// PhotonView.RPC calls, by reflection, every method of that name marked [PunRPC] on every MonoBehaviour of the
// view's GameObject when the target includes this (the only, master) client; arguments of registered custom
// types go through their serialize/deserialize pair first, as they would over the wire.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ExitGames.Client.Photon;
using UnityEngine;

public struct PhotonMessageInfo
{
	readonly int m_TimeInt;
	public readonly PhotonPlayer sender;
	public readonly PhotonView photonView;

	public PhotonMessageInfo(PhotonPlayer player, int timestamp, PhotonView view)
	{
		sender = player;
		m_TimeInt = timestamp;
		photonView = view;
	}

	/// <summary>Server time of sending, in seconds.</summary>
	public double timestamp { get { return (uint)m_TimeInt / 1000.0; } }
}

public class PhotonView : UnityEngine.MonoBehaviour
{
	static readonly Dictionary<int, PhotonView> s_Views = new Dictionary<int, PhotonView>();

	[SerializeField]
	int m_ViewID;

	public int ownerId;
	public object[] instantiationData;

	public int viewID
	{
		get { return m_ViewID; }
		set
		{
			PhotonView registered;
			if (m_ViewID != 0 && s_Views.TryGetValue(m_ViewID, out registered) && ReferenceEquals(registered, this))
			{
				s_Views.Remove(m_ViewID);
			}
			m_ViewID = value;
			if (value != 0)
			{
				s_Views[value] = this;
			}
		}
	}

	/// <summary>The owning player; null for a scene object (which the master client controls).</summary>
	public PhotonPlayer owner { get { return PhotonPlayer.Find(ownerId); } }

	public bool isSceneView { get { return ownerId == 0; } }

	public bool isMine
	{
		get { return ownerId == PhotonNetwork.player.ID || (isSceneView && PhotonNetwork.isMasterClient); }
	}

	void Awake()
	{
		// A view placed in the scene by hand registers under the id it was given.
		if (m_ViewID != 0)
		{
			s_Views[m_ViewID] = this;
		}
	}

	void OnDestroy()
	{
		viewID = 0;
	}

	public static PhotonView Get(Component component)
	{
		return component.GetComponent<PhotonView>();
	}

	public static PhotonView Get(GameObject gameObj)
	{
		return gameObj.GetComponent<PhotonView>();
	}

	public static PhotonView Find(int viewID)
	{
		PhotonView view;
		if (s_Views.TryGetValue(viewID, out view) && view != null)
		{
			return view;
		}
		return null;
	}

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		switch (target)
		{
			case PhotonTargets.Others:
			case PhotonTargets.OthersBuffered:
				// No other client exists.
				return;
			default:
				ExecuteRpc(methodName, parameters);
				return;
		}
	}

	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (targetPlayer != null && targetPlayer.IsLocal)
		{
			ExecuteRpc(methodName, parameters);
		}
	}

	void ExecuteRpc(string methodName, object[] parameters)
	{
		object[] args = new object[parameters == null ? 0 : parameters.Length];
		for (int i = 0; i < args.Length; i++)
		{
			args[i] = PhotonPeer.WireCopy(parameters[i]);
		}
		PhotonMessageInfo info = new PhotonMessageInfo(PhotonNetwork.player, PhotonNetwork.ServerTimestamp, this);

		int found = 0, called = 0;
		foreach (UnityEngine.MonoBehaviour mb in GetComponents<UnityEngine.MonoBehaviour>())
		{
			// Own type first, then the bases; a method overridden further down is called once, as the override.
			HashSet<MethodInfo> seen = new HashSet<MethodInfo>();
			for (Type t = mb.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName || !seen.Add(m.GetBaseDefinition()) || !Attribute.IsDefined(m, typeof(PunRPC), true))
					{
						continue;
					}
					found++;
					object[] callArgs = MatchArguments(m.GetParameters(), args, info);
					if (callArgs == null)
					{
						continue;
					}
					called++;
					object result = m.Invoke(mb, callArgs);
					IEnumerator routine = result as IEnumerator;
					if (routine != null)
					{
						mb.StartCoroutine(routine);
					}
				}
			}
		}
		if (found == 0)
		{
			Debug.LogError("PhotonView with ID " + m_ViewID + " has no method \"" + methodName + "\" marked with the [PunRPC](C#) or @PunRPC(JS) property! Args: " + args.Length);
		}
		else if (called == 0)
		{
			Debug.LogError("PhotonView with ID " + m_ViewID + " has no method \"" + methodName + "\" that takes " + args.Length + " argument(s) of the types sent.");
		}
	}

	static object[] MatchArguments(ParameterInfo[] ps, object[] args, PhotonMessageInfo info)
	{
		bool withInfo = ps.Length > 0 && ps[ps.Length - 1].ParameterType == typeof(PhotonMessageInfo);
		int count = withInfo ? ps.Length - 1 : ps.Length;
		if (count != args.Length)
		{
			return null;
		}
		object[] callArgs = new object[ps.Length];
		for (int i = 0; i < count; i++)
		{
			Type pt = ps[i].ParameterType;
			if (args[i] == null ? pt.IsValueType : !pt.IsInstanceOfType(args[i]))
			{
				return null;
			}
			callArgs[i] = args[i];
		}
		if (withInfo)
		{
			callArgs[count] = info;
		}
		return callArgs;
	}
}

namespace Photon
{
	/// <summary>PUN's MonoBehaviour with the photonView shortcut and the PUN callbacks as virtual methods.</summary>
	public class PunBehaviour : UnityEngine.MonoBehaviour
	{
		PhotonView m_PhotonView;

		public PhotonView photonView
		{
			get
			{
				if (m_PhotonView == null)
				{
					m_PhotonView = PhotonView.Get(this);
				}
				return m_PhotonView;
			}
		}

		public virtual void OnConnectedToPhoton() { }
		public virtual void OnConnectedToMaster() { }
		public virtual void OnDisconnectedFromPhoton() { }
		public virtual void OnCreatedRoom() { }
		public virtual void OnJoinedRoom() { }
		public virtual void OnLeftRoom() { }
		public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer) { }
		public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) { }
		public virtual void OnMasterClientSwitched(PhotonPlayer newMasterClient) { }
		public virtual void OnPhotonInstantiate(PhotonMessageInfo info) { }
	}
}
