// Stand-in for the Unity engine: Time, Input, Screen, PlayerPrefs (kept in a file), Debug, Application and Cursor, fed by the player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static float frameDelta = 1f / 60f;
		internal static bool inFixedStep;
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
	}

	public enum KeyCode
	{
		None, Backspace, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static readonly bool[] mouse = new bool[3], mouseDown = new bool[3];
		internal static Touch[] touchList = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		public static bool multiTouchEnabled { get; set; }

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }

		// the keyboard's axes, without Unity's smoothing
		public static float GetAxis(string axisName)
		{
			// Any name other than "Horizontal" reads the vertical keys here, whereas Unity throws
			// an ArgumentException for an axis missing from its input settings.
			KeyCode neg = axisName == "Horizontal" ? KeyCode.LeftArrow : KeyCode.DownArrow;
			KeyCode pos = axisName == "Horizontal" ? KeyCode.RightArrow : KeyCode.UpArrow;
			KeyCode negAlt = axisName == "Horizontal" ? KeyCode.A : KeyCode.S;
			KeyCode posAlt = axisName == "Horizontal" ? KeyCode.D : KeyCode.W;
			return (keys.Contains(pos) || keys.Contains(posAlt) ? 1f : 0f) - (keys.Contains(neg) || keys.Contains(negAlt) ? 1f : 0f);
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1080;
		public static float dpi { get; internal set; } = 326f;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Application
	{
		internal static bool quit;
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Quit only sets a flag here; Unity's closes a built player.
		/// </summary>
		public static void Quit() { quit = true; }
	}

	public static class Debug
	{
		internal static readonly List<string> log = new List<string>();
		public static void Log(object message) { log.Add(message == null ? "Null" : message.ToString()); }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> _prefs = new Dictionary<string, object>();
		static string _file;
		static bool _dirty;

		internal static IEnumerable<KeyValuePair<string, object>> All { get { return _prefs.OrderBy(p => p.Key, StringComparer.Ordinal); } }

		// lines of "type<TAB>key<TAB>value"
		internal static void Load(string file)
		{
			_file = file;
			_prefs.Clear();
			if (file == null || !File.Exists(file)) return;
			foreach (var line in File.ReadAllLines(file))
			{
				var p = line.Split('\t');
				if (p.Length != 3) continue;
				_prefs[p[1]] = p[0] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture)
					: p[0] == "float" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
			}
		}

		// written once a frame, when something changed
		internal static void Flush()
		{
			// Changes reach the file on the first Flush after them, while Unity writes PlayerPrefs
			// to disk on Save or when the application quits.
			if (_file == null || !_dirty) return;
			_dirty = false;
			File.WriteAllLines(_file, All.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + p.Key + "\t"
				+ Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static int GetInt(string key, int defaultValue = 0) { return _prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return _prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt(string key, int value) { _prefs[key] = value; _dirty = true; }
		public static void SetFloat(string key, float value) { _prefs[key] = value; _dirty = true; }
	}
}
