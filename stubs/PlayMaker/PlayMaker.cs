// Stand-in for PlayMaker (HutongGames.PlayMaker): the PlayMakerFSM component, its Fsm, FSM and global
// variables by name, and ArrayMaker's PlayMakerArrayListProxy. The FSM graphs were assets and are not rebuilt:
// an Fsm keeps its ActiveStateName (set by the host) and records, in order, every event sent to it.
using System;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	[Serializable]
	public abstract class NamedVariable
	{
		[SerializeField]
		string name;

		public string Name { get { return name; } set { name = value; } }
	}

	[Serializable]
	public class FsmInt : NamedVariable
	{
		[SerializeField] int value;
		public int Value { get { return value; } set { this.value = value; } }
	}

	[Serializable]
	public class FsmFloat : NamedVariable
	{
		[SerializeField] float value;
		public float Value { get { return value; } set { this.value = value; } }
	}

	[Serializable]
	public class FsmBool : NamedVariable
	{
		[SerializeField] bool value;
		public bool Value { get { return value; } set { this.value = value; } }
	}

	[Serializable]
	public class FsmString : NamedVariable
	{
		[SerializeField] string value = string.Empty;
		public string Value { get { return value; } set { this.value = value; } }
	}

	[Serializable]
	public class FsmVector3 : NamedVariable
	{
		[SerializeField] Vector3 value;
		public Vector3 Value { get { return value; } set { this.value = value; } }
	}

	[Serializable]
	public class FsmGameObject : NamedVariable
	{
		[SerializeField] GameObject value;
		public GameObject Value { get { return value; } set { this.value = value; } }
	}

	[Serializable]
	public class FsmObject : NamedVariable
	{
		[SerializeField] UnityEngine.Object value;
		public UnityEngine.Object Value { get { return value; } set { this.value = value; } }
	}

	/// <summary>Variables of one FSM (or the globals), found by name; a name not yet used is created on demand.</summary>
	[Serializable]
	public class FsmVariables
	{
		static FsmVariables s_GlobalVariables;

		[SerializeField] List<FsmInt> intVariables = new List<FsmInt>();
		[SerializeField] List<FsmFloat> floatVariables = new List<FsmFloat>();
		[SerializeField] List<FsmBool> boolVariables = new List<FsmBool>();
		[SerializeField] List<FsmString> stringVariables = new List<FsmString>();
		[SerializeField] List<FsmVector3> vector3Variables = new List<FsmVector3>();
		[SerializeField] List<FsmGameObject> gameObjectVariables = new List<FsmGameObject>();
		[SerializeField] List<FsmObject> objectVariables = new List<FsmObject>();

		public static FsmVariables GlobalVariables
		{
			get
			{
				if (s_GlobalVariables == null)
				{
					s_GlobalVariables = new FsmVariables();
				}
				return s_GlobalVariables;
			}
		}

		public FsmInt GetFsmInt(string name) { return Get(intVariables, name); }
		public FsmFloat GetFsmFloat(string name) { return Get(floatVariables, name); }
		public FsmBool GetFsmBool(string name) { return Get(boolVariables, name); }
		public FsmString GetFsmString(string name) { return Get(stringVariables, name); }
		public FsmVector3 GetFsmVector3(string name) { return Get(vector3Variables, name); }
		public FsmGameObject GetFsmGameObject(string name) { return Get(gameObjectVariables, name); }
		public FsmObject GetFsmObject(string name) { return Get(objectVariables, name); }

		static T Get<T>(List<T> list, string name) where T : NamedVariable, new()
		{
			foreach (T v in list)
			{
				if (v.Name == name) return v;
			}
			T created = new T();
			created.Name = name;
			list.Add(created);
			return created;
		}
	}

	/// <summary>One state machine: its name, the state it is in (set by the host) and the events it was sent.</summary>
	[Serializable]
	public class Fsm
	{
		[SerializeField] string name = "FSM";
		[SerializeField] string activeStateName = string.Empty;
		[SerializeField] FsmVariables variables = new FsmVariables();
		[SerializeField] List<Fsm> subFsmList = new List<Fsm>();

		[NonSerialized] List<string> m_SentEvents;
		[NonSerialized] internal PlayMakerFSM m_Owner;

		public string Name { get { return name; } set { name = value; } }
		public string ActiveStateName { get { return activeStateName; } set { activeStateName = value; } }
		public FsmVariables Variables { get { return variables; } set { variables = value; } }

		/// <summary>FSMs run by this one (PlayMaker's Run FSM); the host adds them where a graph had them.</summary>
		public List<Fsm> SubFsmList { get { return subFsmList; } }

		public PlayMakerFSM FsmComponent { get { return m_Owner; } }
		public UnityEngine.MonoBehaviour Owner { get { return m_Owner; } }
		public GameObject GameObject { get { return m_Owner != null ? m_Owner.gameObject : null; } }

		/// <summary>Every event sent to this FSM, oldest first.</summary>
		public List<string> SentEvents
		{
			get
			{
				if (m_SentEvents == null) m_SentEvents = new List<string>();
				return m_SentEvents;
			}
		}

		public void Event(string fsmEventName)
		{
			SentEvents.Add(fsmEventName);
		}
	}
}

/// <summary>The PlayMaker component: one Fsm, events sent to it recorded in order.</summary>
public class PlayMakerFSM : UnityEngine.MonoBehaviour
{
	[SerializeField]
	Fsm fsm = new Fsm();

	public Fsm Fsm
	{
		get
		{
			if (fsm == null) fsm = new Fsm();
			fsm.m_Owner = this;
			return fsm;
		}
	}

	public string FsmName { get { return Fsm.Name; } set { Fsm.Name = value; } }
	public string ActiveStateName { get { return Fsm.ActiveStateName; } }
	public FsmVariables FsmVariables { get { return Fsm.Variables; } }

	/// <summary>Every event sent to this FSM through SendEvent or Fsm.Event, oldest first.</summary>
	public List<string> SentEvents { get { return Fsm.SentEvents; } }

	public void SendEvent(string eventName)
	{
		Fsm.Event(eventName);
	}
}

/// <summary>ArrayMaker's proxy component holding an ArrayList for FSMs.</summary>
public class PlayMakerArrayListProxy : UnityEngine.MonoBehaviour
{
	public ArrayList arrayList = new ArrayList();
}
