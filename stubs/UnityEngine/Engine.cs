// Stand-in for UnityEngine: the player loop's inner part (object registry, lifecycle messages, coroutines, invokes, destroys, cloning).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	internal sealed class InvokeEntry
	{
		internal MonoBehaviour owner;
		internal string method;
		internal double at;
		internal float rate;
	}

	internal static class Engine
	{
		internal const int DontDestroyScene = -1;
		internal static GameObject constructing;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static List<KeyValuePair<Object, double>> delayedDestroy = new List<KeyValuePair<Object, double>>();
		internal static List<Action> posts = new List<Action>();
		internal static int buildingScene = int.MinValue;
		internal static int placeholderDepth;
		internal static bool inEndPhase, quitSent;
		internal static int fixedSteps;
		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();
		const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static int CurrentSceneHandle { get { return buildingScene != int.MinValue ? buildingScene : SceneManager.activeHandle; } }

		internal static void Clear()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.comps) c.destroyed = true;
			}
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			delayedDestroy.Clear();
			lock (posts) posts.Clear();
			buildingScene = int.MinValue;
			placeholderDepth = 0;
			inEndPhase = quitSent = false;
			fixedSteps = 0;
			constructing = null;
		}

		// Live scene objects (no prefab assets), as a snapshot.
		internal static List<GameObject> Live()
		{
			List<GameObject> res = new List<GameObject>(objects.Count);
			foreach (GameObject go in objects) if (!go.destroyed && !go.IsAsset) res.Add(go);
			return res;
		}

		// ---- messages ----
		static MethodInfo[] Lookup(Type t, string name)
		{
			Dictionary<string, MethodInfo[]> d;
			if (!methodCache.TryGetValue(t, out d)) methodCache[t] = d = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] ms;
			if (d.TryGetValue(name, out ms)) return ms;
			ms = null;
			for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
			{
				List<MethodInfo> l = new List<MethodInfo>();
				foreach (MethodInfo m in k.GetMethods(AnyInstance))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) l.Add(m);
				if (l.Count > 0) { ms = l.ToArray(); break; }
			}
			d[name] = ms;
			return ms;
		}
		internal static object CallMethod(MonoBehaviour b, string name, object arg, bool hasArg, out bool found)
		{
			MethodInfo[] ms = Lookup(b.GetType(), name);
			found = ms != null;
			if (ms == null) return null;
			MethodInfo m0 = null, m1 = null;
			foreach (MethodInfo m in ms)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) m0 = m;
				else if (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)) m1 = m;
			}
			MethodInfo use = null;
			object[] args = null;
			if (hasArg && m1 != null) { use = m1; args = new object[] { arg }; }
			else if (m0 != null) use = m0;
			else if (m1 != null) { use = m1; args = new object[] { arg }; }
			if (use == null)
			{
				Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name);
				return null;
			}
			try
			{
				return use.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e, b);
			}
			return null;
		}

		// A message: an IEnumerator result runs as a coroutine (as Start may).
		internal static bool Message(Behaviour b, string name, object arg = null, bool hasArg = false)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null) { b.EngineMessage(name); return false; }
			bool found;
			object r = CallMethod(mb, name, arg, hasArg, out found);
			IEnumerator e = r as IEnumerator;
			if (e != null && !mb.destroyed && mb.go.activeInHierarchy) StartCoroutine(mb, e, null);
			return found;
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			if (go == null || go.destroyed || !go.activeInHierarchy || go.IsAsset) return false;
			bool got = false;
			foreach (Component c in go.comps.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (Lookup(mb.GetType(), name) == null) continue;
				got = true;
				Message(mb, name, value, value != null);
			}
			return got;
		}

		// Calls a message on every started, enabled MonoBehaviour of active scene objects.
		internal static void CallAll(string name, object arg = null, bool hasArg = false, bool needStarted = true)
		{
			foreach (GameObject go in Live())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.comps.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || !mb.enabledState || (needStarted && !mb.started)) continue;
					if (Lookup(mb.GetType(), name) == null) continue;
					Message(mb, name, arg, hasArg);
				}
			}
		}

		// ---- lifecycle ----
		internal static void ActivateComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.destroyed || Host.Building || c.go.IsAsset) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Message(b, "Awake");
			}
			if (b.enabled && !b.enabledState && !b.destroyed && b.go.activeInHierarchy) EnableBehaviour(b);
		}

		internal static void EnableBehaviour(Behaviour b)
		{
			if (Host.Building || b.go.IsAsset) return;
			b.enabledState = true;
			Message(b, "OnEnable");
		}

		internal static void DisableBehaviour(Behaviour b)
		{
			b.enabledState = false;
			Message(b, "OnDisable");
		}

		internal static void ActivateTree(GameObject go)
		{
			if (Host.Building || go.IsAsset || !go.activeInHierarchy) return;
			foreach (Component c in go.comps.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) return;
				ActivateComponent(c);
			}
			foreach (Transform ch in go.tr.children.ToArray())
				if (ch.go.activeFlag) ActivateTree(ch.go);
		}

		internal static void DeactivateTree(GameObject go)
		{
			foreach (Component c in go.comps.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null) continue;
				if (b.enabledState) DisableBehaviour(b);
				if (b is MonoBehaviour) StopCoroutines((MonoBehaviour)b, x => true);
			}
			foreach (Transform ch in go.tr.children.ToArray()) DeactivateTree(ch.go);
		}

		// After a builder ran: Awake and OnEnable for every active scene object, in creation order.
		internal static void FlushBuilt()
		{
			foreach (GameObject go in Live())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.comps.ToArray())
					if (!go.destroyed && go.activeInHierarchy) ActivateComponent(c);
			}
		}

		internal static void RunStarts()
		{
			foreach (GameObject go in Live())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.comps.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null || mb.destroyed || mb.started || !mb.enabledState) continue;
					// As Unity: a behaviour destroyed before its first frame never starts.
					if (pendingDestroy.Contains(mb) || pendingDestroy.Contains(go)) continue;
					mb.started = true;
					Message(mb, "Start");
				}
			}
		}

		// ---- destroy ----
		internal static void QueueDestroy(Object obj, float t)
		{
			if (t > 0f) delayedDestroy.Add(new KeyValuePair<Object, double>(obj, Time.timeD + t));
			else if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		internal static void RunDestroys()
		{
			for (int i = 0; i < delayedDestroy.Count; i++)
			{
				if (Time.timeD >= delayedDestroy[i].Value - 1e-5)
				{
					pendingDestroy.Add(delayedDestroy[i].Key);
					delayedDestroy.RemoveAt(i--);
				}
			}
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			objects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			GameObject g = obj as GameObject;
			if (g != null)
			{
				if (g.activeInHierarchy && !g.IsAsset) DeactivateTree(g);
				List<GameObject> nodes = new List<GameObject>();
				Subtree(g, nodes);
				foreach (GameObject n in nodes)
					foreach (Component c in n.comps.ToArray())
					{
						Behaviour b = c as Behaviour;
						if (b != null && b.awoken && !b.destroyed) { b.awoken = false; Message(b, "OnDestroy"); }
					}
				if (g.tr.parentTr != null) { g.tr.parentTr.children.Remove(g.tr); g.tr.parentTr = null; }
				foreach (GameObject n in nodes)
				{
					n.destroyed = true;
					foreach (Component c in n.comps) MarkDestroyed(c);
				}
				return;
			}
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not allowed.");
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				Behaviour b = comp as Behaviour;
				if (b != null && b.enabledState) DisableBehaviour(b);
				if (b != null && b.awoken && !b.destroyed) { b.awoken = false; Message(b, "OnDestroy"); }
				if (comp.go != null) comp.go.comps.Remove(comp);
				MarkDestroyed(comp);
				return;
			}
			obj.destroyed = true;
		}

		static void MarkDestroyed(Component c)
		{
			c.destroyed = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			StopCoroutines(mb, x => true);
			invokes.RemoveAll(i => i.owner == mb);
		}

		internal static void Subtree(GameObject g, List<GameObject> into)
		{
			into.Add(g);
			foreach (Transform ch in g.tr.children) Subtree(ch.go, into);
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (owner.go == null || owner.destroyed || !owner.go.activeInHierarchy || owner.go.IsAsset)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines) if (c.owner == owner && !c.done && which(c)) c.done = true;
		}

		static void Step(Coroutine c)
		{
			if (c.done) return;
			c.stepFrame = Time.frameCount;
			bool more;
			object cur = null;
			try
			{
				more = c.routine.MoveNext();
				if (more) cur = c.routine.Current;
			}
			catch (Exception e)
			{
				Debug.LogException(e, c.owner);
				more = false;
			}
			if (c.done) return;
			if (!more) { Finish(c); return; }
			c.kind = 0;
			c.ready = null;
			if (cur is WaitForSeconds) { c.kind = 1; c.resumeAt = Time.timeD + ((WaitForSeconds)cur).seconds; }
			else if (cur is WaitForEndOfFrame) { c.kind = 2; c.resumeAt = inEndPhase ? Time.frameCount + 1 : Time.frameCount; }
			else if (cur is WaitForFixedUpdate) { c.kind = 3; c.resumeAt = fixedSteps; }
			else if (cur is AsyncOperation) { AsyncOperation a = (AsyncOperation)cur; c.kind = 4; c.ready = () => a.isDone; }
			else if (cur is Coroutine)
			{
				Coroutine child = (Coroutine)cur;
				if (!child.done) { c.kind = 5; child.waiter = c; }
			}
			else if (cur is IEnumerator)
			{
				Coroutine child = new Coroutine { owner = c.owner, routine = (IEnumerator)cur };
				coroutines.Add(child);
				Step(child);
				if (!child.done) { c.kind = 5; child.waiter = c; }
			}
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			Coroutine w = c.waiter;
			c.waiter = null;
			if (w != null && !w.done && w.kind == 5) Step(w);
		}

		internal static void ResumeCoroutines(int phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed) { c.done = true; continue; }
				bool go;
				switch (c.kind)
				{
					case 0: go = phase == 0 && Time.frameCount > c.stepFrame; break;
					case 1: go = phase == 0 && Time.frameCount > c.stepFrame && Time.timeD >= c.resumeAt - 1e-5; break;
					case 2: go = phase == 2 && Time.frameCount >= c.resumeAt; break;
					case 3: go = phase == 1 && fixedSteps > c.resumeAt; break;
					case 4: go = phase == 0 && Time.frameCount > c.stepFrame && c.ready(); break;
					default: go = false; break;
				}
				if (go) Step(c);
			}
		}

		// ---- invokes ----
		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.timeD + time, rate = rate });
		}

		internal static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (!invokes.Contains(e)) continue;
				if (e.owner.destroyed) { invokes.Remove(e); continue; }
				if (Time.timeD < e.at - 1e-5) continue;
				if (e.rate > 0f) e.at += e.rate;
				else invokes.Remove(e);
				bool found;
				CallMethod(e.owner, e.method, null, false, out found);
				if (!found) Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.method + " couldn't be called.");
			}
		}

		// ---- the frame ----
		internal static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			Action[] ps;
			lock (posts) { ps = posts.ToArray(); posts.Clear(); }
			foreach (Action a in ps)
			{
				try { a(); }
				catch (Exception e) { Debug.LogException(e); }
			}
			RunStarts();
			Time.fixedAcc += Time.frameDelta * Time.timeScale;
			while (Time.fixedAcc >= Time.fixedDeltaTime - 1e-5)
			{
				Time.fixedAcc -= Time.fixedDeltaTime;
				Time.inFixed = true;
				CallAll("FixedUpdate");
				fixedSteps++;
				// Unity resumes WaitForFixedUpdate coroutines after the physics step and its
				// trigger and collision messages, but here they resume before Physics.Step.
				ResumeCoroutines(1);
				Physics.Step();
				Time.inFixed = false;
				RunStarts();
			}
			CallAll("Update");
			ResumeCoroutines(0);
			CallAll("LateUpdate");
			RunInvokes();
			inEndPhase = true;
			ResumeCoroutines(2);
			inEndPhase = false;
			RunDestroys();
			SceneManager.ProcessLoads();
			RunDestroys();
			if (Host.quit && !quitSent)
			{
				quitSent = true;
				CallAll("OnApplicationQuit", null, false, false);
			}
		}

		// ---- serialized-field placeholders ----
		internal static void FillFields(Component c)
		{
			// Unity leaves an unassigned object reference null, but while a scene is built here
			// each such null public or [SerializeField] field gets a made-up object: a new child
			// holding the component, a new inactive child for a GameObject field, or a new
			// instance named after the field for another Object type.
			if (!Host.Building || placeholderDepth > 1 || c is Transform) return;
			for (Type k = c.GetType(); k != null && k != typeof(MonoBehaviour) && k != typeof(Behaviour) && k != typeof(Component); k = k.BaseType)
			{
				foreach (FieldInfo f in k.GetFields(AnyInstance))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					if (f.GetValue(c) != null) continue;
					object v = Placeholder(c, f.FieldType, f.Name);
					if (v != null) f.SetValue(c, v);
				}
			}
		}

		static object Placeholder(Component owner, Type t, string name)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 ? Array.CreateInstance(t.GetElementType(), 0) : null;
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
			if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract || t == typeof(Object)) return null;
			if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject))
			{
				if (t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
				GameObject child = new GameObject(name);
				child.tr.SetParent(owner.transform, false);
				// A scene's own object in a GameObject field waits hidden until the code shows it.
				if (t == typeof(GameObject))
				{
					child.SetActive(false);
					return child;
				}
				if (t == typeof(Transform)) return child.tr;
				placeholderDepth++;
				try { return child.AddComponent(t); }
				finally { placeholderDepth--; }
			}
			if (t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			Object o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3 pos, Quaternion rot, bool setPose = false)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component) src = ((Component)original).go;
			if (src == null)
			{
				Object o = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, o, original.GetType(), typeof(Object), null);
				o.name = original.name + "(Clone)";
				return o;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = CloneTree(src, map);
			clone.objName = src.objName + "(Clone)";
			foreach (KeyValuePair<object, object> kv in map)
			{
				Component from = kv.Key as Component;
				if (from == null || from is Transform) continue;
				CopyFields(from, (Component)kv.Value, from.GetType(), typeof(Behaviour), map);
			}
			Transform t = clone.tr;
			if (parent != null)
			{
				t.parentTr = parent;
				parent.children.Add(t);
				clone.SetScene(parent.go.sceneHandle);
			}
			if (setPose) { t.position = pos; t.rotation = rot; }
			else if (parent == null || worldSpace) { t.position = src.tr.position; t.rotation = src.tr.rotation; }
			if (clone.activeInHierarchy) ActivateTree(clone);
			return original is GameObject ? clone : (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(src.objName);
			g.tag = src.tag;
			g.layer = src.layer;
			g.activeFlag = src.activeFlag;
			g.isStatic = src.isStatic;
			map[src] = g;
			map[src.tr] = g.tr;
			g.tr.localPosition = src.tr.localPosition;
			g.tr.localRotation = src.tr.localRotation;
			g.tr.localScale = src.tr.localScale;
			foreach (Component c in src.comps)
			{
				if (c is Transform) continue;
				constructing = g;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				constructing = null;
				n.go = g;
				if (c is Behaviour) ((Behaviour)n).enabled = ((Behaviour)c).enabled;
				g.comps.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in src.tr.children)
			{
				GameObject cc = CloneTree(ch.go, map);
				cc.tr.parentTr = g.tr;
				g.tr.children.Add(cc.tr);
			}
			return g;
		}

		// Member-wise copy of the fields declared below 'stop'; references into the cloned hierarchy are remapped.
		static void CopyFields(object from, object to, Type type, Type stop, Dictionary<object, object> map)
		{
			// Unity's Instantiate copies only serialized fields and gives serializable plain
			// classes new copies; this copies every writable instance field, private and
			// [NonSerialized] ones too, copies arrays and Lists while remapping references into
			// the cloned hierarchy, and shares any other referenced object with the original.
			for (Type k = type; k != null && k != stop && k != typeof(Component) && k != typeof(Object); k = k.BaseType)
				foreach (FieldInfo f in k.GetFields(AnyInstance))
				{
					if (f.IsLiteral || f.IsInitOnly) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			object m;
			if (map != null && map.TryGetValue(v, out m)) return m;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				if (a.Rank == 1 && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList src = (IList)v;
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object o in src) l.Add(Remap(o, map));
				return l;
			}
			return v;
		}
	}
}
