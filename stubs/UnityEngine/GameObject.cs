// Stand-in for UnityEngine: GameObject, its components, activation, tags, finding and messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal Transform tr;
		internal bool activeFlag = true;
		internal bool assetFlag;
		internal int sceneHandle;
		string tagName = "Untagged";
		int layerNum;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) { Init(name, false); }
		public GameObject(string name, params Type[] components)
		{
			Init(name, false);
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool asset) { Init(name, asset); }

		void Init(string n, bool asset)
		{
			objName = n;
			assetFlag = asset;
			Engine.constructing = this;
			tr = new Transform();
			tr.go = this;
			Engine.constructing = null;
			comps.Add(tr);
			sceneHandle = Engine.CurrentSceneHandle;
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return tr; } }
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
		public int layer { get { return layerNum; } set { layerNum = value; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy
		{
			get { return activeFlag && (tr.parentTr == null || tr.parentTr.go.activeInHierarchy); }
		}
		[Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool isStatic { get; set; }
		public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.SceneOf(sceneHandle); } }

		internal bool IsAsset { get { return tr.root.go.assetFlag; } }

		internal void SetScene(int handle)
		{
			sceneHandle = handle;
			foreach (Transform c in tr.children) c.go.SetScene(handle);
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool was = activeInHierarchy;
			activeFlag = value;
			bool now = activeInHierarchy;
			if (was && !now) Engine.DeactivateTree(this);
			else if (!was && now) Engine.ActivateTree(this);
		}

		public bool CompareTag(string t) { return tagName == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			if (t == typeof(Transform)) return tr;
			foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type r in new Type[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
					if (r != null && GetComponent(r) == null) AddComponent(r);
			if (t.IsAbstract)
			{
				Debug.LogError("Cannot add component of abstract type " + t.Name);
				return null;
			}
			Engine.constructing = this;
			Component c = (Component)Activator.CreateInstance(t, true);
			Engine.constructing = null;
			c.go = this;
			comps.Add(c);
			Engine.FillFields(c);
			if (activeInHierarchy) Engine.ActivateComponent(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string type)
		{
			foreach (Component c in comps) if (c.GetType().Name == type) return c;
			return null;
		}

		public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			Component c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform ch in tr.children)
			{
				c = ch.go.GetComponentInChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T), false); }
		public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }

		public Component GetComponentInParent(Type type)
		{
			for (Transform t = tr; t != null; t = t.parentTr)
			{
				if (!t.go.activeInHierarchy) continue;
				Component c = t.go.GetComponent(type);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		public Component[] GetComponents(Type type) { return Collect(type, false, false).ToArray(); }
		public T[] GetComponents<T>() { return Cast<T>(Collect(typeof(T), false, false)); }
		public Component[] GetComponentsInChildren(Type type) { return Collect(type, true, false).ToArray(); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return Collect(type, true, includeInactive).ToArray(); }
		public T[] GetComponentsInChildren<T>() { return Cast<T>(Collect(typeof(T), true, false)); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(Collect(typeof(T), true, includeInactive)); }
		public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
		public T[] GetComponentsInParent<T>(bool includeInactive)
		{
			List<Component> res = new List<Component>();
			for (Transform t = tr; t != null; t = t.parentTr)
				if (includeInactive || t.go.activeInHierarchy)
					foreach (Component c in t.go.comps) if (c is T) res.Add(c);
			return Cast<T>(res);
		}

		List<Component> Collect(Type type, bool children, bool includeInactive)
		{
			List<Component> res = new List<Component>();
			CollectInto(res, type, children, includeInactive, true);
			return res;
		}
		void CollectInto(List<Component> res, Type type, bool children, bool includeInactive, bool top)
		{
			if (children && !includeInactive && !activeInHierarchy) return;
			foreach (Component c in comps) if (type.IsInstanceOfType(c)) res.Add(c);
			if (!children) return;
			foreach (Transform ch in tr.children) ch.go.CollectInto(res, type, true, includeInactive, false);
		}
		static T[] Cast<T>(List<Component> l)
		{
			T[] a = new T[l.Count];
			for (int i = 0; i < a.Length; i++) a[i] = (T)(object)l[i];
			return a;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = Engine.Send(this, methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool got = Broadcast(methodName, parameter);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}
		bool Broadcast(string m, object p)
		{
			bool got = Engine.Send(this, m, p);
			foreach (Transform ch in tr.children.ToArray()) got |= ch.go.Broadcast(m, p);
			return got;
		}
		public void SendMessageUpwards(string methodName) { SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, object value) { SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool got = false;
			for (Transform t = tr; t != null; t = t.parentTr) got |= Engine.Send(t.go, methodName, value);
			if (!got && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			string path = name.TrimStart('/');
			string[] parts = path.Split('/');
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy || go.objName != parts[parts.Length - 1]) continue;
				Transform t = go.tr;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parentTr;
					ok = t != null && t.go.objName == parts[i];
				}
				if (ok && name.StartsWith("/") && t.parentTr != null) ok = false;
				if (ok) return go;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.Live())
				if (go.activeInHierarchy && go.tagName == tag) return go;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> res = new List<GameObject>();
			foreach (GameObject go in Engine.Live())
				if (go.activeInHierarchy && go.tagName == tag) res.Add(go);
			return res.ToArray();
		}
	}
}
