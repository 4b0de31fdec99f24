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
		public Transform transform { get { return tr; } }
		/// <summary>
		/// Any string, and null as "Untagged", is stored in this stub, while Unity throws for a tag
		/// not defined in its tag manager.
		/// </summary>
		public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
		/// <summary>
		/// Any int is stored in this stub, while Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get { return layerNum; } set { layerNum = value; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool activeInHierarchy
		{
			get { return activeFlag && (tr.parentTr == null || tr.parentTr.go.activeInHierarchy); }
		}
		public bool isStatic { get; set; }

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

		/// <summary>
		/// Compares strings only in this stub, while Unity logs an error for an undefined tag.
		/// </summary>
		public bool CompareTag(string t) { return tagName == t; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			if (t == typeof(Transform)) return tr;
			foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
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
		public T[] GetComponentsInChildren<T>() { return Cast<T>(Collect(typeof(T), true, false)); }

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
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool got = Engine.Send(this, methodName, value);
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
	}
}
