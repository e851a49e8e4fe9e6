using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The location menu of a POI. Its entries are the POI's public OnXxx(CharacterOverworld) methods
/// (the hooks MiniHexInfo declares as virtual are not entries). An entry is listed only if its gate
/// allows it: the method OnXxxCheck(CharacterOverworld, bool), or the gate named in the POI's
/// m_EntryGates ("OnXxx=GateName"). The POI then sets each entry's look (SetMenuEntryAppearance),
/// e.g. disables it while the hero only peeps. When the menu shuts down, the ContinueFSM it was
/// opened with goes on with the shutdown event.
/// </summary>
public class uiLocationMenuDisplay : MonoBehaviour
{
	static uiLocationMenuDisplay gInstance;

	public static uiLocationMenuDisplay Instance
	{
		get
		{
			if (gInstance == null)
			{
				gInstance = FindObjectOfType<uiLocationMenuDisplay>();
			}
			return gInstance;
		}
	}

	public Text m_TitleText;
	public Text m_TopText;
	public Text m_BottomText;
	/// <summary>Parent of the entry buttons.</summary>
	public Transform m_EntryRoot;
	public PlayMakerFSM m_FSM;

	[NonSerialized]
	public ContinueFSM m_ContinueFSM;
	[NonSerialized]
	public bool m_IsPeep;
	[NonSerialized]
	public MiniHexInfo m_POI;
	[NonSerialized]
	public CharacterOverworld m_Cow;
	[NonSerialized]
	public bool m_IsStartOfTurn;
	[NonSerialized]
	public List<uiLocationMenuEntry> m_Entries = new List<uiLocationMenuEntry>();

	bool m_Showing;

	void Awake()
	{
		gInstance = this;
		if (m_FSM == null)
		{
			m_FSM = GetComponent<PlayMakerFSM>();
		}
		if (m_EntryRoot == null)
		{
			m_EntryRoot = transform;
		}
	}

	public bool IsShowing()
	{
		return m_Showing;
	}

	/// <summary>Opens the menu of _poi for _cow; _cfsm goes on when it shuts down.</summary>
	public void Show(MiniHexInfo _poi, CharacterOverworld _cow, bool _isStartOfTurn, ContinueFSM _cfsm, bool _isPeep = false)
	{
		m_POI = _poi;
		m_Cow = _cow;
		m_IsStartOfTurn = _isStartOfTurn;
		m_ContinueFSM = _cfsm;
		m_IsPeep = _isPeep;
		m_Showing = true;
		gameObject.SetActive(true);
		Refresh();
		_poi.OnShowLocationMenu(_cow);
	}

	/// <summary>Rebuilds the texts and the entries (e.g. after the hero's gold changed).</summary>
	public void Refresh()
	{
		if (!m_Showing || !m_POI)
		{
			return;
		}
		MiniHexInfo.MenuPOIDisplayValues values = m_POI.GetMenuDisplayValues();
		if (m_TitleText)
		{
			m_TitleText.text = m_POI.GetPOIDisplayValue();
			m_TitleText.color = values.m_TitleColor;
		}
		if (m_TopText)
		{
			m_TopText.text = values.m_Top;
		}
		if (m_BottomText)
		{
			m_BottomText.text = values.m_Bottom;
		}
		ClearEntries();
		foreach (MethodInfo mi in GetEntryMethods(m_POI))
		{
			MethodInfo gate = GetGate(m_POI, mi);
			if (gate != null && !(bool)gate.Invoke(m_POI, new object[] { m_Cow, m_IsStartOfTurn }))
			{
				continue;
			}
			GameObject go = new GameObject(mi.Name);
			go.transform.SetParent(m_EntryRoot, false);
			uiLocationMenuEntry entry = go.AddComponent<uiLocationMenuEntry>();
			entry.Initialize(this, mi);
			m_Entries.Add(entry);
			m_POI.SetMenuEntryAppearance(m_Cow, m_IsStartOfTurn, entry, m_IsPeep);
		}
	}

	/// <summary>The public void OnXxx(CharacterOverworld) methods of the POI, MiniHexInfo's hooks left out.</summary>
	public static List<MethodInfo> GetEntryMethods(MiniHexInfo _poi)
	{
		List<MethodInfo> list = new List<MethodInfo>();
		foreach (MethodInfo mi in _poi.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
		{
			ParameterInfo[] ps = mi.GetParameters();
			if (!mi.Name.StartsWith("On") || mi.ReturnType != typeof(void) || ps.Length != 1 || ps[0].ParameterType != typeof(CharacterOverworld))
			{
				continue;
			}
			if (mi.IsVirtual && mi.GetBaseDefinition().DeclaringType == typeof(MiniHexInfo))
			{
				continue;
			}
			list.Add(mi);
		}
		return list;
	}

	static MethodInfo GetGate(MiniHexInfo _poi, MethodInfo _entry)
	{
		string gateName = _entry.Name + "Check";
		foreach (string pair in _poi.m_EntryGates)
		{
			string[] parts = pair.Split('=');
			if (parts.Length == 2 && parts[0] == _entry.Name)
			{
				gateName = parts[1];
			}
		}
		return _poi.GetType().GetMethod(gateName, BindingFlags.Instance | BindingFlags.Public, null, new Type[] { typeof(CharacterOverworld), typeof(bool) }, null);
	}

	void ClearEntries()
	{
		foreach (uiLocationMenuEntry entry in m_Entries)
		{
			if (entry)
			{
				Destroy(entry.gameObject);
			}
		}
		m_Entries.Clear();
	}

	/// <summary>An entry was clicked: runs the POI's method for the hero.</summary>
	public void OnEntryClicked(uiLocationMenuEntry _entry)
	{
		_entry.m_MethodInfo.Invoke(m_POI, new object[] { m_Cow });
	}

	/// <summary>Hides the menu but keeps it open (a sub menu or a sequence runs on top of it).</summary>
	public void HideTemporarily()
	{
		gameObject.SetActive(false);
	}

	/// <summary>Closes the menu at once, without going on.</summary>
	public void Shutdown()
	{
		if (m_POI)
		{
			m_POI.OnHideLocationMenu();
		}
		ClearEntries();
		m_Showing = false;
		m_IsPeep = false;
		gameObject.SetActive(false);
	}

	/// <summary>Closes the menu and goes on with _event (or the event set on the ContinueFSM).</summary>
	public void StartShutdown(string _event = null)
	{
		ContinueFSM cfsm = m_ContinueFSM;
		Shutdown();
		m_ContinueFSM = null;
		if (cfsm != null)
		{
			cfsm.Continue(_event);
		}
	}

	/// <summary>Ends the hero's turn after an action that uses it up (rest, meditate).</summary>
	public void ForceEndTurn()
	{
		FTKHub.Instance.EndTurn();
	}
}
