// Stand-in for UnityEngine: the host API the console player and the tests drive the engine with.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static string data;
		static bool building;

		public static bool quit;
		public static bool offline;
		public static Vector3 acceleration;
		public static int screenWidth = 1280;
		public static int screenHeight = 720;
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static string dataPath
		{
			get
			{
				if (data == null)
				{
					string env = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
					data = string.IsNullOrEmpty(env) ? Path.Combine(Directory.GetCurrentDirectory(), "save") : env;
				}
				Directory.CreateDirectory(data);
				return data;
			}
			set
			{
				data = value;
				PlayerPrefs.Load();
			}
		}

		// True while a scene builder runs: components added then get serialized-field placeholders,
		// and Awake/OnEnable wait until it turns false.
		public static bool Building
		{
			get { return building; }
			set
			{
				bool was = building;
				building = value;
				if (was && !value) Engine.FlushBuilt();
			}
		}
		internal static void SetBuildingRaw(bool v) { building = v; }

		public static void Reset()
		{
			Engine.Clear();
			building = false;
			quit = false;
			Time.Reset();
			Input.Reset();
			SceneManager.Reset();
			PlayerPrefs.Load();
		}

		public static void RegisterScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }
		// A scene loadable by name but left out of sceneCountInBuildSettings; register these last.
		public static void RegisterScene(string name, Action build, bool inBuildSettings)
		{
			RegisterScene(name, build);
			if (!inBuildSettings) unlisted++;
		}
		internal static int unlisted;

		public static void Frame() { Engine.Frame(); }

		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds * 30.0 - 1e-6);
			for (int i = 0; i < n && !quit; i++) Engine.Frame();
		}

		public static void Post(Action a)
		{
			lock (Engine.posts) Engine.posts.Add(a);
		}

		public static void PressKey(KeyCode k) { Input.pendingKeys.Add(k); }
		public static void SetTouches(params Touch[] t) { Input.touchList = t ?? new Touch[0]; }
		public static void SetMouse(Vector3 pos, bool down) { Input.mouseQueue.Enqueue(new KeyValuePair<Vector3, bool>(pos, down)); }

		// A prefab asset: not in any scene, gets no messages, never found; Instantiate makes live copies.
		public static GameObject Prefab(string name) { return new GameObject(name, true); }

		public static GameObject[] FindAll() { return Engine.Live().ToArray(); }
	}
}
