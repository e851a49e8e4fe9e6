using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using HutongGames.PlayMaker;

/// <summary>
/// What to do when a step (a message, a menu, a roll...) is over: call an action, or send an event
/// to a PlayMaker FSM, or continue another ContinueFSM with an event. Over the network it travels
/// as an id into the table of live instances.
/// </summary>
public class ContinueFSM
{
	public enum WaitClients
	{
		Self,
		All,
	}

	static Dictionary<int, ContinueFSM> gLive = new Dictionary<int, ContinueFSM>();
	static int gNextID = 1;

	public int m_ID;
	public WaitClients m_WaitClients;
	Action m_Action;
	Action<object> m_ActionObject;
	Fsm m_Fsm;
	ContinueFSM m_Parent;
	string m_Event;
	object m_Object;

	public ContinueFSM(WaitClients _wait)
	{
		m_WaitClients = _wait;
		m_ID = gNextID++;
		gLive[m_ID] = this;
	}

	public ContinueFSM(Action _action, WaitClients _wait) : this(_wait)
	{
		m_Action = _action;
	}

	public ContinueFSM(Action<object> _action, WaitClients _wait) : this(_wait)
	{
		m_ActionObject = _action;
	}

	public ContinueFSM(Fsm _fsm, string _event, WaitClients _wait) : this(_wait)
	{
		m_Fsm = _fsm;
		m_Event = _event;
	}

	public ContinueFSM(ContinueFSM _parent, string _event, WaitClients _wait) : this(_wait)
	{
		m_Parent = _parent;
		m_Event = _event;
	}

	public void SetEvent(string _event)
	{
		m_Event = _event;
	}

	public void SetObject(object _object)
	{
		m_Object = _object;
	}

	/// <summary>
	/// Goes on. A string argument replaces the event sent to an FSM; the action that takes an
	/// object gets the argument (or the object set by SetObject).
	/// </summary>
	public void Continue(object _o = null)
	{
		string eventName = _o as string ?? m_Event;
		if (m_Action != null)
		{
			m_Action();
		}
		else if (m_ActionObject != null)
		{
			m_ActionObject(_o ?? m_Object);
		}
		else if (m_Fsm != null)
		{
			m_Fsm.Event(eventName);
		}
		else if (m_Parent != null)
		{
			m_Parent.Continue(eventName);
		}
	}

	public static byte[] Serialize(object _o)
	{
		ContinueFSM cfsm = (ContinueFSM)_o;
		byte[] bytes = new byte[4];
		int index = 0;
		Protocol.Serialize(cfsm.m_ID, bytes, ref index);
		return bytes;
	}

	public static object Deserialize(byte[] _bytes)
	{
		int id;
		int index = 0;
		Protocol.Deserialize(out id, _bytes, ref index);
		ContinueFSM cfsm;
		gLive.TryGetValue(id, out cfsm);
		return cfsm;
	}
}
