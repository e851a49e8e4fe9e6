// Stand-in for UnityEngine's Input, KeyCode, Screen and Cursor: the keyboard and mouse state is what the host sets
// (Input.SetKey, Input.SetMouseButton, Input.SetMousePosition); the down/up edges a set makes last until the end of the
// frame (Input.EndFrame, called by the player loop). Screen is 1920x1080 unless the host sets it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		F5 = 286,
		F6 = 287
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		static readonly bool[] s_Mouse = new bool[3];
		static readonly bool[] s_MouseDown = new bool[3];
		static readonly bool[] s_MouseUp = new bool[3];

		public static Vector3 mousePosition { get; private set; }

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
		public static bool GetMouseButton(int button) { return s_Mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return s_MouseDown[button]; }
		public static bool GetMouseButtonUp(int button) { return s_MouseUp[button]; }

		// ---- host side ----
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && s_Held.Add(key)) s_Down.Add(key);
			else if (!pressed && s_Held.Remove(key)) s_Up.Add(key);
		}

		public static void SetMouseButton(int button, bool pressed)
		{
			if (s_Mouse[button] == pressed) return;
			s_Mouse[button] = pressed;
			if (pressed) s_MouseDown[button] = true;
			else s_MouseUp[button] = true;
		}

		public static void SetMousePosition(Vector3 position) { mousePosition = position; }

		// Clears this frame's down/up edges.
		public static void EndFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			for (int i = 0; i < 3; i++) s_MouseDown[i] = s_MouseUp[i] = false;
		}

		internal static void Reset()
		{
			EndFrame();
			s_Held.Clear();
			for (int i = 0; i < 3; i++) s_Mouse[i] = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}
}
