// Stand-in for the Unity engine (not Unity's code): input, screen, time, log and application,
// written from what this project calls. Input is set for one frame through stand-in-only calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Return,
		Escape,
		LeftArrow,
		RightArrow,
	}

	public static class Input
	{
		private static HashSet<KeyCode>	s_KeysDown = new HashSet<KeyCode>();
		private static bool[]			s_ButtonDown = new bool[3];
		private static bool[]			s_ButtonUp = new bool[3];
		private static bool[]			s_Button = new bool[3];

		// Origin at the bottom left, as in Unity; the setter is the stand-in's.
		public static Vector3 mousePosition	{ get; set; }
		// Typed this frame; the setter is the stand-in's.
		public static string inputString	{ get; set; } = "";

		public static bool GetKeyDown(KeyCode key)			{ return s_KeysDown.Contains(key);	}
		public static bool GetMouseButtonDown(int button)	{ return s_ButtonDown[button];		}
		public static bool GetMouseButtonUp(int button)		{ return s_ButtonUp[button];			}
		public static bool GetMouseButton(int button)		{ return s_Button[button];			}

		// Stand-in only: a key pressed in the next frame.
		public static void PressKey(KeyCode key)
		{
			s_KeysDown.Add(key);
		}

		// Stand-in only: a button pressed in the next frame, held until released.
		public static void PressMouseButton(int button)
		{
			s_ButtonDown[button] = true;
			s_Button[button] = true;
		}

		// Stand-in only: a button released in the next frame.
		public static void ReleaseMouseButton(int button)
		{
			s_ButtonUp[button] = true;
			s_Button[button] = false;
		}

		internal static void EndFrame()
		{
			s_KeysDown.Clear();
			Array.Clear(s_ButtonDown);
			Array.Clear(s_ButtonUp);
			inputString = "";
		}

		internal static void Reset()
		{
			EndFrame();
			Array.Clear(s_Button);
			mousePosition = new Vector3(0, 0, 0);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Time
	{
		// A 16th of a second a frame: exact in binary, so timers step evenly.
		public static float deltaTime = 0.0625f;
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		// Stand-in only: set by Quit; the host's loop ends on it.
		public static bool HasQuit;

		public static void Quit()
		{
			HasQuit = true;
		}
	}
}
