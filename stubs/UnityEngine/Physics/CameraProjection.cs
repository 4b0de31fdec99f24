// Stand-in for UnityEngine: Camera's projection between world, viewport and screen (perspective or orthographic).
namespace UnityEngine
{
	public partial class Camera
	{
		// Half the view's height at distance 1 (perspective) or in world units (orthographic).
		float HalfHeight(float z)
		{
			return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(p.z);
			if (h == 0f)
				return new Vector3(0.5f, 0.5f, p.z);
			return new Vector3(0.5f + p.x / (h * aspect) * 0.5f, 0.5f + p.y / h * 0.5f, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 p = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, position.z);
			return transform.position + transform.rotation * p;
		}

		// From the near plane through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v = new Vector3(position.x / pixelWidth, position.y / pixelHeight, nearClipPlane);
			Vector3 o = ViewportToWorldPoint(v);
			return new Ray(o, orthographic ? transform.rotation * Vector3.forward : o - transform.position);
		}
	}
}
