// Stand-in for the Rewired input plug-in (namespace Rewired): ReInput.players, Player (buttons, axes, controllers),
// ControllerType and Joystick. Button/axis state and attached joysticks are set by the host through the public
// setters (Player.SetButton / SetAxis / AddJoystick); reads follow Rewired's per-frame semantics
// (GetButtonDown is true in one frame after a press, keyed by UnityEngine.Time.frameCount).
using System.Collections.Generic;

namespace Rewired
{
	public enum ControllerType
	{
		Keyboard = 0,
		Mouse = 1,
		Joystick = 2,
		Custom = 20,
	}

	public class Joystick
	{
		public int id;
		public string name;
		public ControllerType type { get { return ControllerType.Joystick; } }
	}

	public class Player
	{
		public class ControllerHelper
		{
			internal readonly List<Joystick> m_Joysticks = new List<Joystick>();

			public int joystickCount { get { return m_Joysticks.Count; } }
			public IList<Joystick> Joysticks { get { return m_Joysticks.AsReadOnly(); } }
		}

		private class ButtonState
		{
			public bool held;
			public int presses;
			public int releases;
			// Latched once per frame.
			public int frame = -1;
			public bool down;
			public bool up;
			public int seenPresses;
			public int seenReleases;
		}

		private readonly Dictionary<string, ButtonState> m_Buttons = new Dictionary<string, ButtonState>();
		private readonly Dictionary<string, float> m_Axes = new Dictionary<string, float>();

		public readonly int id;
		public string name;
		public string descriptiveName;
		public readonly ControllerHelper controllers = new ControllerHelper();

		public Player(int _id, string _name)
		{
			id = _id;
			name = _name;
			descriptiveName = _name;
		}

		// ---- host-facing setters ----

		/// <summary>Presses (true) or releases (false) the action's button.</summary>
		public void SetButton(string actionName, bool pressed)
		{
			ButtonState s = State(actionName);
			if (pressed && !s.held)
			{
				s.presses++;
			}
			else if (!pressed && s.held)
			{
				s.releases++;
			}
			s.held = pressed;
		}

		public void SetAxis(string actionName, float value)
		{
			m_Axes[actionName] = value;
		}

		public Joystick AddJoystick(string joystickName)
		{
			Joystick j = new Joystick();
			j.id = ReInput.s_NextJoystickId++;
			j.name = joystickName;
			controllers.m_Joysticks.Add(j);
			return j;
		}

		public void RemoveJoysticks()
		{
			controllers.m_Joysticks.Clear();
		}

		// ---- reads the game makes ----

		public bool GetButton(string actionName)
		{
			return State(actionName).held;
		}

		public bool GetButtonDown(string actionName)
		{
			return Latch(State(actionName)).down;
		}

		public bool GetButtonUp(string actionName)
		{
			return Latch(State(actionName)).up;
		}

		public float GetAxis(string actionName)
		{
			float v;
			m_Axes.TryGetValue(actionName, out v);
			return v;
		}

		private ButtonState State(string actionName)
		{
			ButtonState s;
			if (!m_Buttons.TryGetValue(actionName, out s))
			{
				s = new ButtonState();
				m_Buttons[actionName] = s;
			}
			return s;
		}

		// A press or release made since the previous frame's read shows as down/up for the whole current frame.
		private static ButtonState Latch(ButtonState s)
		{
			int frame = UnityEngine.Time.frameCount;
			if (s.frame != frame)
			{
				s.frame = frame;
				s.down = s.presses != s.seenPresses;
				s.up = s.releases != s.seenReleases;
				s.seenPresses = s.presses;
				s.seenReleases = s.releases;
			}
			return s;
		}
	}

	public static class ReInput
	{
		public class PlayerHelper
		{
			internal readonly List<Player> m_Players = new List<Player>();
			internal Player m_System = new Player(9999999, "System");

			public int playerCount { get { return m_Players.Count; } }
			public IList<Player> Players { get { return m_Players.AsReadOnly(); } }

			/// <summary>The player with this id; players are created on first request (ids 0, 1, 2, ...).</summary>
			public Player GetPlayer(int playerId)
			{
				if (playerId == m_System.id)
				{
					return m_System;
				}
				foreach (Player p in m_Players)
				{
					if (p.id == playerId)
					{
						return p;
					}
				}
				Player created = new Player(playerId, "Player" + playerId);
				m_Players.Add(created);
				return created;
			}

			public Player GetPlayer(string name)
			{
				foreach (Player p in m_Players)
				{
					if (p.name == name)
					{
						return p;
					}
				}
				return m_System.name == name ? m_System : null;
			}

			public Player GetSystemPlayer()
			{
				return m_System;
			}
		}

		internal static int s_NextJoystickId;

		public static bool isReady = true;
		public static PlayerHelper players = new PlayerHelper();

		/// <summary>Forgets all players and their input state.</summary>
		public static void Reset()
		{
			isReady = true;
			players = new PlayerHelper();
			s_NextJoystickId = 0;
		}
	}
}

namespace Rewired.Integration.UnityUI
{
	/// <summary>Stand-in for Rewired's UI input module: holds whether mouse input drives the UI.</summary>
	public class RewiredStandaloneInputModule : UnityEngine.MonoBehaviour
	{
		public bool allowMouseInput = true;
	}
}
