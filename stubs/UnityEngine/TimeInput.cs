// Stand-in for UnityEngine: Time on a fixed 1/30 s frame step, and Input fed by the host (keys, mouse, touches, acceleration).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Time
	{
		internal const double frameDelta = 1.0 / 30.0;
		internal static double timeD, unscaledD, fixedAcc;
		internal static int frames;
		internal static bool inFixed;
		static float scale = 1f;
		static float fixedDelta = 1f / 30f;

		internal static void Reset()
		{
			timeD = unscaledD = fixedAcc = 0;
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
		public static float fixedDeltaTime { get { return fixedDelta; } set { fixedDelta = value > 0 ? value : fixedDelta; } }
		public static float time { get { return (float)timeD; } }
		/// <summary>
		/// This advances by exactly 1/30 s per frame and ignores timeScale, so it follows frame
		/// count rather than the wall clock that Unity's value reports.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)unscaledD; } }
		public static int frameCount { get { return frames; } }
		public static float timeScale
		{
			get { return scale; }
			set
			{
				// Only negative values are refused here; Unity also refuses values above 100.
				if (value < 0f) { Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); return; }
				scale = value;
			}
		}
	}

	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48,
		KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, LeftControl = 306, Mouse0 = 323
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

		/// <summary>
		/// Any key other than Mouse0 counts as held only in the frame it was pressed, so GetKey and
		/// GetKeyDown agree, and GetKeyUp is true in the following frame; in Unity, GetKey stays
		/// true for as long as the key is down.
		/// </summary>
		public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 ? held : KeyIn(key, 0); }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Mouse0 ? down : KeyIn(key, 0); }
		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Mouse0 ? up : KeyIn(key, 1); }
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

		public static bool GetButtonDown(string buttonName) { return Button(buttonName, 1); }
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

		/// <summary>
		/// Only button 0 is tracked, so every other button always reads false; Unity also reports
		/// the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static Vector3 mousePosition { get { return mousePos; } }

		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Vector3 acceleration { get { return Host.acceleration; } }
	}
}
