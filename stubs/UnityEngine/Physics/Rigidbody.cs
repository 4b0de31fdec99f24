// Stand-in for UnityEngine: Rigidbody, plain dynamics (gravity, velocity, AddForce) stepped by Physics.Step.
namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		Vector3 force;

		// Unity's default ForceMode.Force: applied over the next physics step.
		public void AddForce(Vector3 f)
		{
			force += f;
		}

		internal void Integrate(float dt)
		{
			Vector3 f = force;
			force = Vector3.zero;
			if (isKinematic)
				return;
			if (useGravity)
				velocity += Physics.gravity * dt;
			velocity += f / mass * dt;
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) velocity.x = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) velocity.y = 0f;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0f;
			if (velocity.sqrMagnitude > 0f)
				transform.position += velocity * dt;
		}
	}
}
