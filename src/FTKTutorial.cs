using System.Collections.Generic;
using UnityEngine;

namespace FTKHelp
{
	/// <summary>
	/// Tutorial flashers: each type is shown once (remembered in PlayerPrefs) unless forced, and
	/// only while tutorials are on. A continuation can wait for the next flasher to close.
	/// </summary>
	public class FTKTutorial : MonoBehaviour
	{
		public enum Type
		{
			TurnStart,
			Death,
			PartyDeath,
			Reviving,
			FrostMechanic,
			EndGame,
		}

		/// <summary>One tutorial on screen.</summary>
		public class Flasher
		{
			public Type m_Type;
			public bool m_Flash;
		}

		static FTKTutorial gTutorial;

		public bool m_TutorialsOn = true;
		public Flasher m_CurrentFlasher;
		public List<Type> m_Shown = new List<Type>();
		ContinueFSM m_AfterFlasher;

		public static FTKTutorial Instance
		{
			get
			{
				if (gTutorial == null)
				{
					gTutorial = FindObjectOfType<FTKTutorial>();
				}
				return gTutorial;
			}
		}

		/// <summary>At the start of a game the tutorial setting is read from the prefs ("Tutorials", on by default).</summary>
		public void PromptTutorial()
		{
			m_TutorialsOn = PlayerPrefs.GetInt("Tutorials", 1) == 1;
		}

		public void ShowTutorial(Type _type, bool _force = false, bool _flash = false)
		{
			string key = "Tutorial_" + _type;
			if (!_force && (!m_TutorialsOn || PlayerPrefs.GetInt(key, 0) == 1))
			{
				return;
			}
			PlayerPrefs.SetInt(key, 1);
			m_Shown.Add(_type);
			m_CurrentFlasher = new Flasher { m_Type = _type, m_Flash = _flash };
		}

		/// <summary>Continues when the flasher on screen closes (at once when none is).</summary>
		public void ResumeAfterNextFlasher(ContinueFSM _cfsm)
		{
			if (m_CurrentFlasher == null)
			{
				_cfsm.Continue(null);
				return;
			}
			m_AfterFlasher = _cfsm;
		}

		/// <summary>The player closes the flasher.</summary>
		public void CloseFlasher()
		{
			m_CurrentFlasher = null;
			ContinueFSM after = m_AfterFlasher;
			m_AfterFlasher = null;
			if (after != null)
			{
				after.Continue(null);
			}
		}
	}
}
