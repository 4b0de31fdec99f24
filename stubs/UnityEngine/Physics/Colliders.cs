// Stand-in for UnityEngine: colliders as simple world volumes (spheres, oriented boxes) for Physics.
using System;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get { return GetComponentInParent<Rigidbody>(); }
		}

		// The world volume: a sphere (radius > 0 and no box) or an oriented box.
		internal abstract Volume GetVolume();
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;

		internal override Volume GetVolume()
		{
			Vector3 s = transform.lossyScale;
			float k = Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			return Volume.Sphere(transform.TransformPoint(center), radius * k);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override Volume GetVolume()
		{
			return Volume.Box(transform, center, size);
		}
	}

	// Treated as the box around the capsule.
	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal override Volume GetVolume()
		{
			Vector3 size = new Vector3(radius * 2f, radius * 2f, radius * 2f);
			// Unlike Unity's capsule, the rounded ends are filled out to a box's corners, so hits
			// near those corners count where Unity would miss.
			size[direction] = Math.Max(height, radius * 2f);
			return Volume.Box(transform, center, size);
		}
	}

	internal struct Volume
	{
		public bool sphere;
		public Vector3 c;
		public float r;
		public Quaternion rot;
		public Vector3 half;

		public static Volume Sphere(Vector3 c, float r)
		{
			return new Volume { sphere = true, c = c, r = r, rot = Quaternion.identity };
		}

		public static Volume Box(Transform t, Vector3 center, Vector3 size)
		{
			Vector3 s = t.lossyScale;
			Vector3 h = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) * 0.5f;
			return new Volume { c = t.TransformPoint(center), rot = t.rotation, half = h };
		}

		public static bool Overlap(Volume a, Volume b)
		{
			float reach = (a.sphere ? a.r : a.half.magnitude) + (b.sphere ? b.r : b.half.magnitude);
			if ((a.c - b.c).sqrMagnitude > reach * reach)
				return false;
			if (a.sphere && b.sphere)
				return (a.c - b.c).sqrMagnitude < (a.r + b.r) * (a.r + b.r);
			if (a.sphere)
				return SphereBox(a, b);
			if (b.sphere)
				return SphereBox(b, a);
			return BoxBox(a, b);
		}

		static bool SphereBox(Volume s, Volume b)
		{
			Vector3 p = Quaternion.Inverse(b.rot) * (s.c - b.c);
			Vector3 q = new Vector3(Mathf.Clamp(p.x, -b.half.x, b.half.x), Mathf.Clamp(p.y, -b.half.y, b.half.y), Mathf.Clamp(p.z, -b.half.z, b.half.z));
			return (p - q).sqrMagnitude < s.r * s.r;
		}

		// Separating axis test of two oriented boxes.
		static bool BoxBox(Volume a, Volume b)
		{
			Vector3[] A = { a.rot * Vector3.right, a.rot * Vector3.up, a.rot * Vector3.forward };
			Vector3[] B = { b.rot * Vector3.right, b.rot * Vector3.up, b.rot * Vector3.forward };
			float[,] R = new float[3, 3], AR = new float[3, 3];
			for (int i = 0; i < 3; i++)
				for (int j = 0; j < 3; j++)
				{
					R[i, j] = Vector3.Dot(A[i], B[j]);
					AR[i, j] = Math.Abs(R[i, j]) + 1e-6f;
				}
			Vector3 d = b.c - a.c;
			Vector3 t = new Vector3(Vector3.Dot(d, A[0]), Vector3.Dot(d, A[1]), Vector3.Dot(d, A[2]));
			Vector3 ea = a.half, eb = b.half;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(t[i]) > ea[i] + eb[0] * AR[i, 0] + eb[1] * AR[i, 1] + eb[2] * AR[i, 2])
					return false;
			for (int j = 0; j < 3; j++)
				if (Math.Abs(t[0] * R[0, j] + t[1] * R[1, j] + t[2] * R[2, j]) > ea[0] * AR[0, j] + ea[1] * AR[1, j] + ea[2] * AR[2, j] + eb[j])
					return false;
			for (int i = 0; i < 3; i++)
			{
				int i1 = (i + 1) % 3, i2 = (i + 2) % 3;
				for (int j = 0; j < 3; j++)
				{
					int j1 = (j + 1) % 3, j2 = (j + 2) % 3;
					float ra = ea[i1] * AR[i2, j] + ea[i2] * AR[i1, j];
					float rb = eb[j1] * AR[i, j2] + eb[j2] * AR[i, j1];
					if (Math.Abs(t[i2] * R[i1, j] - t[i1] * R[i2, j]) > ra + rb)
						return false;
				}
			}
			return true;
		}

		// Distance along the unit direction to where the ray enters the volume; false when it misses or starts inside.
		public bool Raycast(Vector3 o, Vector3 dir, out float dist, out Vector3 normal)
		{
			dist = 0f;
			normal = Vector3.zero;
			if (sphere)
			{
				Vector3 m = o - c;
				float b = Vector3.Dot(m, dir), k = m.sqrMagnitude - r * r;
				float disc = b * b - k;
				if (k < 0f || disc < 0f)
					return false;
				dist = -b - (float)Math.Sqrt(disc);
				if (dist < 0f)
					return false;
				normal = (o + dir * dist - c).normalized;
				return true;
			}
			Quaternion inv = Quaternion.Inverse(rot);
			Vector3 lo = inv * (o - c), ld = inv * dir;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ld[i]) < 1e-9f)
				{
					if (lo[i] < -half[i] || lo[i] > half[i])
						return false;
					continue;
				}
				float t1 = (-half[i] - lo[i]) / ld[i], t2 = (half[i] - lo[i]) / ld[i];
				if (t1 > t2)
				{
					float s = t1;
					t1 = t2;
					t2 = s;
				}
				if (t1 > tmin)
				{
					tmin = t1;
					axis = i;
				}
				tmax = Math.Min(tmax, t2);
			}
			if (axis < 0 || tmin > tmax || tmin < 0f)
				return false;
			dist = tmin;
			Vector3 n = Vector3.zero;
			n[axis] = ld[axis] > 0f ? -1f : 1f;
			normal = rot * n;
			return true;
		}
	}
}
