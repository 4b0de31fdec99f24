// Stand-in for UnityEngine: Camera state (the projection helpers are in Physics/CameraProjection.cs).
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		float aspectSet = -1f;

		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public float depth;

		/// <summary>
		/// These are always the whole screen here, while in Unity they follow the camera's viewport
		/// rect.
		/// </summary>
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		public float aspect
		{
			get { return aspectSet > 0f ? aspectSet : (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); }
			set { aspectSet = value; }
		}

		static Camera mainCache;
		public static Camera main
		{
			get
			{
				Camera m = mainCache;
				if (m != null && m.enabled && m.go.activeInHierarchy && !m.go.IsAsset && m.go.CompareTag("MainCamera")) return m;
				mainCache = null;
				foreach (Camera c in Enabled()) if (c.go.CompareTag("MainCamera")) return mainCache = c;
				return null;
			}
		}

		static List<Camera> Enabled()
		{
			List<Camera> res = new List<Camera>();
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.comps)
					if (c is Camera && ((Camera)c).enabled) res.Add((Camera)c);
			}
			return res;
		}
	}
}
