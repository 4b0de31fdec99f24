// Stand-in for UnityEngine: Time on a fixed 1/30 s frame step, and Input fed by the host (keys, mouse, touches, acceleration).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Time
	{
		internal const double frameDelta = 1.0 / 30.0;
		internal static double timeD, unscaledD, levelLoadD, fixedAcc;
		internal static int frames;
		internal static bool inFixed;
		static float scale = 1f;
		static float fixedDelta = 1f / 30f;

		internal static void Reset()
		{
			timeD = unscaledD = levelLoadD = fixedAcc = 0;
			frames = 0;
			inFixed = false;
			scale = 1f;
			fixedDelta = 1f / 30f;
		}

		internal static void BeginFrame()
		{
			frames++;
			timeD += frameDelta * scale;
			unscaledD += frameDelta;
		}

		public static float deltaTime { get { return inFixed ? fixedDelta : (float)(frameDelta * scale); } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledDeltaTime { get { return (float)frameDelta; } }
		public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = value > 0 ? value : fixedDelta; } }
		public static float time { get { return (float)timeD; } }
		public static float fixedTime { get { return (float)timeD; } }
		public static float unscaledTime { get { return (float)unscaledD; } }
		public static float timeSinceLevelLoad { get { return (float)(timeD - levelLoadD); } }
		public static float realtimeSinceStartup { get { return (float)unscaledD; } }
		public static int frameCount { get { return frames; } }
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static float timeScale
		{
			get { return scale; }
			set
			{
				if (value < 0f) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); return; }
				scale = value;
			}
		}
	}

	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
		A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
		N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
		Delete = 127, KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		Home = 278, End = 279, PageUp = 280, PageDown = 281,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
	}

	public class Input
	{
		internal static List<KeyCode> pendingKeys = new List<KeyCode>();
		internal static Dictionary<KeyCode, int> downFrame = new Dictionary<KeyCode, int>();
		internal static Queue<KeyValuePair<Vector3, bool>> mouseQueue = new Queue<KeyValuePair<Vector3, bool>>();
		internal static Touch[] touchList = new Touch[0];
		static Vector3 mousePos;
		static bool held, down, up;

		internal static void Reset()
		{
			pendingKeys.Clear();
			downFrame.Clear();
			mouseQueue.Clear();
			touchList = new Touch[0];
			mousePos = Vector3.zero;
			held = down = up = false;
			Host.acceleration = Vector3.zero;
		}

		internal static void BeginFrame()
		{
			foreach (KeyCode k in pendingKeys) downFrame[k] = Time.frameCount;
			pendingKeys.Clear();
			bool prev = held;
			if (mouseQueue.Count > 0)
			{
				KeyValuePair<Vector3, bool> m = mouseQueue.Dequeue();
				mousePos = m.Key;
				held = m.Value;
			}
			down = held && !prev;
			up = !held && prev;
		}

		static bool KeyIn(KeyCode k, int frameOffset)
		{
			int f;
			return downFrame.TryGetValue(k, out f) && f + frameOffset == Time.frameCount;
		}

		public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 ? held : KeyIn(key, 0); }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 ? down : KeyIn(key, 0); }
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Mouse0 ? up : KeyIn(key, 1); }
		public static bool GetKey(string name) { return GetKey(Named(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Named(name)); }
		public static bool GetKeyUp(string name) { return GetKeyUp(Named(name)); }

		static KeyCode Named(string name)
		{
			switch (name)
			{
				case "space": return KeyCode.Space;
				case "left": return KeyCode.LeftArrow;
				case "right": return KeyCode.RightArrow;
				case "up": return KeyCode.UpArrow;
				case "down": return KeyCode.DownArrow;
				case "escape": return KeyCode.Escape;
				case "return": return KeyCode.Return;
				case "enter": return KeyCode.KeypadEnter;
				case "tab": return KeyCode.Tab;
				case "backspace": return KeyCode.Backspace;
			}
			if (name != null && name.Length == 1 && char.IsLetterOrDigit(name[0]))
				return char.IsDigit(name[0]) ? KeyCode.Alpha0 + (name[0] - '0') : (KeyCode)name[0];
			throw new ArgumentException("Input Key named: " + name + " is unknown");
		}

		public static bool GetButton(string buttonName) { return Button(buttonName, 0); }
		public static bool GetButtonDown(string buttonName) { return Button(buttonName, 1); }
		public static bool GetButtonUp(string buttonName) { return Button(buttonName, 2); }
		static bool Button(string name, int which)
		{
			switch (name)
			{
				case "Fire1": return which == 0 ? held || GetKey(KeyCode.LeftControl) : which == 1 ? down || GetKeyDown(KeyCode.LeftControl) : up || GetKeyUp(KeyCode.LeftControl);
				case "Jump": return which == 0 ? GetKey(KeyCode.Space) : which == 1 ? GetKeyDown(KeyCode.Space) : GetKeyUp(KeyCode.Space);
				case "Cancel": return which == 0 ? GetKey(KeyCode.Escape) : which == 1 ? GetKeyDown(KeyCode.Escape) : GetKeyUp(KeyCode.Escape);
				case "Submit": return which == 0 ? GetKey(KeyCode.Return) : which == 1 ? GetKeyDown(KeyCode.Return) : GetKeyUp(KeyCode.Return);
			}
			throw new ArgumentException("Input Button " + name + " is not setup.");
		}

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static Vector3 mousePosition { get { return mousePos; } }

		public static int touchCount { get { return touchList.Length; } }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static bool touchSupported { get { return true; } }
		public static Vector3 acceleration { get { return Host.acceleration; } }
		public static bool anyKey { get { return held || downFrame.ContainsValue(Time.frameCount); } }
		public static bool anyKeyDown { get { return down || downFrame.ContainsValue(Time.frameCount); } }
	}
}
