// Stand-in for Unity's Input (a device the host sets: keys, named buttons, axes, mouse), Time,
// Screen, Debug and Application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, A, D, E, G, H, I, K, L, P, Q, S, T, V, W, X, Y,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Escape, Tab, Space, LeftShift, LeftControl, RightControl, Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		internal class State<T> { public HashSet<T> held = new HashSet<T>(), down = new HashSet<T>(), up = new HashSet<T>(); }
		internal static State<KeyCode> keys = new State<KeyCode>();
		internal static State<string> buttons = new State<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static Vector3 mouse;

		internal static void Set<T>(State<T> s, T k, bool down)
		{
			if (down ? s.held.Add(k) : s.held.Remove(k)) (down ? s.down : s.up).Add(k);
		}
		internal static void EndOfFrame()
		{
			keys.down.Clear(); keys.up.Clear(); buttons.down.Clear(); buttons.up.Clear();
		}
		internal static void Clear()
		{
			keys = new State<KeyCode>(); buttons = new State<string>(); axes.Clear(); mouse = Vector3.zero;
		}

		public static bool GetKey(KeyCode k) => keys.held.Contains(k);
		public static bool GetKeyDown(KeyCode k) => keys.down.Contains(k);
		public static bool GetKeyUp(KeyCode k) => keys.up.Contains(k);
		public static bool GetButton(string b) => buttons.held.Contains(b);
		public static bool GetButtonDown(string b) => buttons.down.Contains(b);
		public static bool GetButtonUp(string b) => buttons.up.Contains(b);
		public static bool GetMouseButton(int i) => GetKey(KeyCode.Mouse0 + i);
		public static bool GetMouseButtonDown(int i) => GetKeyDown(KeyCode.Mouse0 + i);
		public static bool GetMouseButtonUp(int i) => GetKeyUp(KeyCode.Mouse0 + i);
		/// <summary>
		/// An axis that was never set gives 0 here, where Unity throws for an axis not defined in
		/// its input settings. A value set by the host is returned at once, without Unity's
		/// smoothing.
		/// </summary>
		public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
		public static Vector3 mousePosition => mouse;
	}

	public static class Time
	{
		internal static float delta;
		internal static bool inFixed;
		public static float time { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime => inFixed ? fixedDeltaTime : delta;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool lockCursor;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public static class Application
	{
		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.QuitRequested = true;
		}
		public static void LoadLevel(int index) => SceneManagement.SceneManager.Load(index);
		public static void LoadLevel(string name) => SceneManagement.SceneManager.Load(name);
		public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
	}
}
