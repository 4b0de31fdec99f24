// Stand-in for UnityEngine: what OnCollisionEnter and a raycast hand back.
namespace UnityEngine
{
	public class Collision
	{
		internal Collision(Collider other)
		{
			collider = other;
			rigidbody = other.attachedRigidbody;
		}

		public Collider collider { get; private set; }
		public Rigidbody rigidbody { get; private set; }

		// As in Unity: the body's object when the other has one, else the collider's.
		public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		internal Collider hitCollider;
		public Rigidbody rigidbody { get { return hitCollider != null ? hitCollider.attachedRigidbody : null; } }

		// As in Unity: the body's transform when the collider has one.
		public Transform transform
		{
			get
			{
				if (hitCollider == null)
					return null;
				Rigidbody body = rigidbody;
				return body != null ? body.transform : hitCollider.transform;
			}
		}
	}
}
