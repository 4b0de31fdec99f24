// Stand-in for UnityEngine: SceneManager loading the scenes the host registered (a builder per scene), AsyncOperation.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal int handle;
		internal string sceneName;
		internal int index;
		internal bool valid;

		public string name { get { return sceneName; } }
		public override bool Equals(object o) { return o is Scene && ((Scene)o).handle == handle; }
		public override int GetHashCode() { return handle; }
	}

	public static class SceneManager
	{
		internal sealed class Request
		{
			internal int index;
			internal LoadSceneMode mode;
			internal AsyncOperation op;
			internal int frame;
		}

		internal static List<Scene> loaded = new List<Scene>();
		internal static int activeHandle;
		static int nextHandle = 2;
		static readonly List<Request> requests = new List<Request>();

		static SceneManager() { Reset(); }

		internal static void Reset()
		{
			loaded.Clear();
			loaded.Add(new Scene { handle = 1, sceneName = "", index = -1, valid = true });
			activeHandle = 1;
			requests.Clear();
		}

		public static int sceneCount { get { return loaded.Count; } }
		public static int sceneCountInBuildSettings { get { return Host.scenes.Count - Host.unlisted; } }
		public static Scene GetSceneAt(int index) { return loaded[index]; }

		static int IndexOf(string name)
		{
			// Only an exact match with a registered scene name is found; Unity's LoadScene also
			// accepts the scene's path.
			for (int i = 0; i < Host.scenes.Count; i++) if (Host.scenes[i].Key == name) return i;
			return -1;
		}

		static bool Check(int index, string what)
		{
			if (index >= 0 && index < Host.scenes.Count) return true;
			Debug.LogError("Scene '" + what + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
			return false;
		}

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			int i = IndexOf(sceneName);
			if (Check(i, sceneName)) requests.Add(new Request { index = i, mode = mode, frame = Time.frameCount });
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			int i = IndexOf(sceneName);
			return Check(i, sceneName) ? Queue(i, mode) : null;
		}
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
		{
			return Check(sceneBuildIndex, "#" + sceneBuildIndex) ? Queue(sceneBuildIndex, mode) : null;
		}
		static AsyncOperation Queue(int index, LoadSceneMode mode)
		{
			AsyncOperation op = new AsyncOperation();
			requests.Add(new Request { index = index, mode = mode, op = op, frame = Time.frameCount });
			return op;
		}

		// End of frame: plain loads requested this frame, and async loads from an earlier frame whose activation is allowed.
		internal static void ProcessLoads()
		{
			foreach (Request r in requests.ToArray())
			{
				if (r.op != null)
				{
					if (Time.frameCount <= r.frame) continue;
					// Progress jumps from 0 straight to 0.9 on the first frame after the request
					// and to 1 once loaded, where Unity's value rises gradually during the load.
					r.op.progress = 0.9f;
					if (!r.op.allowSceneActivation) continue;
				}
				requests.Remove(r);
				Load(r.index, r.mode);
				if (r.op != null) { r.op.progress = 1f; r.op.isDone = true; }
			}
		}

		static void Load(int index, LoadSceneMode mode)
		{
			KeyValuePair<string, Action> entry = Host.scenes[index];
			if (mode == LoadSceneMode.Single)
			{
				foreach (GameObject go in Engine.Live())
					if (go.tr.parentTr == null && go.sceneHandle != Engine.DontDestroyScene) Engine.DestroyNow(go);
				loaded.Clear();
			}
			Scene s = new Scene { handle = nextHandle++, sceneName = entry.Key, index = index, valid = true };
			loaded.Add(s);
			if (mode == LoadSceneMode.Single) activeHandle = s.handle;
			int prevScene = Engine.buildingScene;
			bool prevBuilding = Host.Building;
			Engine.buildingScene = s.handle;
			Host.SetBuildingRaw(true);
			try
			{
				if (entry.Value != null) entry.Value();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			Engine.buildingScene = prevScene;
			Host.SetBuildingRaw(prevBuilding);
			if (!prevBuilding) Engine.FlushBuilt();
		}
	}
}
