// Stand-in for UnityEngine: Physics, plain: rigidbody steps, overlap events between simple volumes, raycasts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// The layer collision matrix: bit j of ignored[i] set means layers i and j do not touch.
		static readonly int[] ignored = new int[32];

		// Pairs overlapping at the last step, and whether they were a trigger pair.
		static Dictionary<(Collider, Collider), bool> pairs = new Dictionary<(Collider, Collider), bool>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore)
			{
				ignored[layer1] |= 1 << layer2;
				ignored[layer2] |= 1 << layer1;
			}
			else
			{
				ignored[layer1] &= ~(1 << layer2);
				ignored[layer2] &= ~(1 << layer1);
			}
		}

		public static bool GetIgnoreLayerCollision(int layer1, int layer2)
		{
			return (ignored[layer1] & (1 << layer2)) != 0;
		}

		static bool Live(Collider c)
		{
			return c != null && c.enabled && c.gameObject.activeInHierarchy;
		}

		// One physics step: move the bodies, then raise enter and exit events for pairs that began or stopped overlapping.
		internal static void Step()
		{
			float dt = Time.deltaTime;
			if (dt <= 0f)
				return;
			foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
				if (rb.gameObject.activeInHierarchy)
					rb.Integrate(dt);

			List<Collider> live = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
				if (Live(c))
					live.Add(c);
			Volume[] vol = new Volume[live.Count];
			Rigidbody[] body = new Rigidbody[live.Count];
			for (int i = 0; i < live.Count; i++)
			{
				vol[i] = live[i].GetVolume();
				body[i] = live[i].attachedRigidbody;
			}

			Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer))
						continue;
					Rigidbody ra = body[i], rb = body[j];
					if (ra != null && ra == rb)
						continue;
					bool trigger = a.isTrigger || b.isTrigger;
					// Unity: a trigger pair needs a body (kinematic counts); a collision needs a moving body.
					if (trigger ? ra == null && rb == null : (ra == null || ra.isKinematic) && (rb == null || rb.isKinematic))
						continue;
					if (!Volume.Overlap(vol[i], vol[j]))
						continue;
					now[pairs.ContainsKey((b, a)) ? (b, a) : (a, b)] = trigger;
				}

			List<KeyValuePair<(Collider, Collider), bool>> enter = new List<KeyValuePair<(Collider, Collider), bool>>();
			List<KeyValuePair<(Collider, Collider), bool>> exit = new List<KeyValuePair<(Collider, Collider), bool>>();
			foreach (KeyValuePair<(Collider, Collider), bool> p in now)
				if (!pairs.ContainsKey(p.Key))
					enter.Add(p);
			foreach (KeyValuePair<(Collider, Collider), bool> p in pairs)
				if (!now.ContainsKey(p.Key) && Live(p.Key.Item1) && Live(p.Key.Item2))
					exit.Add(p);
			pairs = now;

			foreach (KeyValuePair<(Collider, Collider), bool> p in enter)
				Send(p.Key.Item1, p.Key.Item2, p.Value, "Enter");
			foreach (KeyValuePair<(Collider, Collider), bool> p in exit)
				Send(p.Key.Item1, p.Key.Item2, p.Value, "Exit");
		}

		static void Send(Collider a, Collider b, bool trigger, string phase)
		{
			SendTo(a, b, trigger, phase);
			SendTo(b, a, trigger, phase);
		}

		// To the collider's object, and to its body's object when the body sits on a parent.
		static void SendTo(Collider self, Collider other, bool trigger, string phase)
		{
			if (self == null || other == null)
				return;
			string name = (trigger ? "OnTrigger" : "OnCollision") + phase;
			object arg = trigger ? (object)other : new Collision(other);
			GameObject go = self.gameObject;
			Rigidbody rb = self.attachedRigidbody;
			go.SendMessage(name, arg, SendMessageOptions.DontRequireReceiver);
			if (rb != null && rb.gameObject != go)
				rb.gameObject.SendMessage(name, arg, SendMessageOptions.DontRequireReceiver);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] hits = RaycastAll(origin, direction, maxDistance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		// Every collider the ray enters within maxDistance (triggers too), nearest first.
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			Vector3 dir = direction.normalized;
			if (dir.sqrMagnitude == 0f)
				return hits.ToArray();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!Live(c) || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float d;
				Vector3 n;
				if (c.GetVolume().Raycast(origin, dir, out d, out n) && d <= maxDistance)
					hits.Add(new RaycastHit { point = origin + dir * d, normal = n, distance = d, hitCollider = c });
			}
			hits.Sort((x, y) => x.distance.CompareTo(y.distance));
			return hits.ToArray();
		}
	}
}
