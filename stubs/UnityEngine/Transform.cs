// Stand-in for UnityEngine: Transform, the hierarchy with local and world pose (real quaternion maths).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTr;
		internal List<Transform> children = new List<Transform>();
		Vector3 lpos = Vector3.zero;
		Quaternion lrot = Quaternion.identity;
		Vector3 lscale = Vector3.one;

		public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
		public Quaternion localRotation { get { return lrot; } set { lrot = value; } }
		public Vector3 localScale { get { return lscale; } set { lscale = value; } }
		public Vector3 localEulerAngles { get { return lrot.eulerAngles; } set { lrot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentTr == null ? lpos : parentTr.TransformPoint(lpos); }
			set { lpos = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTr == null ? lrot : parentTr.rotation * lrot; }
			set { lrot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale
		{
			get { return parentTr == null ? lscale : Vector3.Scale(parentTr.lossyScale, lscale); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = FromTo(Vector3.up, value); } }

		public Transform parent
		{
			get { return parentTr; }
			set { SetParent(value, true); }
		}
		public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == parentTr) return;
			for (Transform t = p; t != null; t = t.parentTr)
				if (t == this) { Debug.LogError("Cannot make a transform its own child."); return; }
			Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
			bool was = go.activeInHierarchy;
			if (parentTr != null) parentTr.children.Remove(this);
			parentTr = p;
			if (p != null)
			{
				p.children.Add(this);
				go.SetScene(p.go.sceneHandle);
			}
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				if (p != null)
				{
					Vector3 ps = p.lossyScale;
					lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
				}
				else lscale = ws;
			}
			bool now = go.activeInHierarchy;
			if (was && !now) Engine.DeactivateTree(go);
			else if (!was && now) Engine.ActivateTree(go);
		}
		static Quaternion FromTo(Vector3 a, Vector3 b)
		{
			a = a.normalized;
			b = b.normalized;
			Vector3 axis = Vector3.Cross(a, b);
			if (axis.sqrMagnitude > 1e-12f) return Quaternion.AngleAxis(Vector3.Angle(a, b), axis.normalized);
			if (Vector3.Dot(a, b) > 0f) return Quaternion.identity;
			axis = Vector3.Cross(a, Vector3.up);
			if (axis.sqrMagnitude < 1e-12f) axis = Vector3.Cross(a, Vector3.right);
			return Quaternion.AngleAxis(180f, axis.normalized);
		}
		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform found = null;
				foreach (Transform c in t.children) if (c.go.objName == part) { found = c; break; }
				if (found == null) return null;
				t = found;
			}
			return t;
		}
		[Obsolete("FindChild has been deprecated. Use Find instead.")]
		public Transform FindChild(string n) { return Find(n); }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}
		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) lrot = lrot * q;
			else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude < 1e-12f) return;
			rotation = Quaternion.LookRotation(d, worldUp);
		}
	}
}
