using System;
using System.Collections.Generic;

/// <summary>
/// Named game events (e.g. "oncowinvadd"): listeners register a callback and get an id to
/// unregister with; Fire calls every listener of the name with the payload.
/// </summary>
public class FTKEventManager
{
	public class EventPayload
	{
		public object m_Data;
	}

	class Listener
	{
		public int m_ID;
		public string m_Name;
		public Action<EventPayload> m_Callback;
	}

	/// <summary>Fires the named event of the manager that handed it out.</summary>
	public delegate void DCallEventsByName(string _name, EventPayload _payload);

	List<Listener> m_Listeners = new List<Listener>();
	int m_NextID;
	List<string> m_EventNames;

	public FTKEventManager()
	{
	}

	/// <summary>
	/// A manager of the listed events; _call fires one of them by name (an unlisted name fires nothing).
	/// </summary>
	public FTKEventManager(List<string> _events, out DCallEventsByName _call)
	{
		m_EventNames = new List<string>(_events);
		_call = (_name, _payload) =>
		{
			if (m_EventNames.Contains(_name))
			{
				Fire(_name, _payload);
			}
		};
	}

	public int RegisterEvent(string _name, Action<EventPayload> _callback)
	{
		m_NextID++;
		m_Listeners.Add(new Listener { m_ID = m_NextID, m_Name = _name, m_Callback = _callback });
		return m_NextID;
	}

	public void UnregisterEventById(int _id)
	{
		m_Listeners.RemoveAll(l => l.m_ID == _id);
	}

	public void Fire(string _name, EventPayload _payload)
	{
		foreach (Listener l in m_Listeners.FindAll(l => l.m_Name == _name))
		{
			l.m_Callback(_payload);
		}
	}
}
