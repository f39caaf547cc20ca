// The stand-in for Unity: Input, Time, Screen, Application, Debug and GUI. The host
// (UnityStandIn.Host) feeds the input and steps the time.
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Tab = 9, Escape = 27, Space = 32,
		Alpha1 = 49, Alpha2 = 50, Alpha3 = 51,
		S = 115, W = 119,
		Mouse0 = 323, Mouse1 = 324
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public struct AccelerationEvent
	{
		public Vector3 acceleration;
		public float deltaTime;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Dictionary<string, bool> buttons = new Dictionary<string, bool>();
		internal static Touch[] touchList = new Touch[0];

		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		/// <summary>
		/// There is always exactly one event, holding the current reading, unlike Unity, which
		/// lists every reading since the last frame.
		/// </summary>
		public static AccelerationEvent[] accelerationEvents
		{
			get { return new AccelerationEvent[] { new AccelerationEvent { acceleration = acceleration, deltaTime = Time.deltaTime } }; }
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Key(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Key(name)); }

		// Unity's key names: "w", "1", "tab", "escape", ...
		static KeyCode Key(string name)
		{
			if (name.Length == 1 && char.IsDigit(name[0]))
				return (KeyCode)name[0];
			return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}

		/// <summary>
		/// An axis the host never set reads 0 here, and a set value comes back as it is; Unity
		/// raises an error for an undefined axis and smooths keyboard axes.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float v;
			return axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		public static bool GetButton(string buttonName)
		{
			bool v;
			return buttons.TryGetValue(buttonName, out v) && v;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }

		/// <summary>
		/// The size changes at once here, while in Unity the switch happens when the current frame
		/// ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel(string name) { Host.levelToLoad = name; }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// The window's contents are drawn at once; the rect comes back unchanged.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			func(id);
			return clientRect;
		}

		public static void Box(Rect position, string text, GUIStyle style) { Host.Drawn.Add((position, text, null)); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Host.Drawn.Add((position, null, image));
		}
	}
}
