// Stand-in for UnityEngine: renderers, materials, shaders and render settings keeping state only (no pixels).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public Shader() { }
		/// <summary>
		/// Any name gives a new Shader here, even one that does not exist; Unity's Shader.Find
		/// returns null when no shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();

		public Material() { shader = Shader.Find("Standard"); }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (KeyValuePair<string, object> kv in source.props) props[kv.Key] = kv.Value;
		}

		public Shader shader { get; set; }
		public void SetColor(string name, Color value) { props[name] = value; }
		public void SetFloat(string name, float value) { props[name] = value; }
	}

	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool instanced;

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { if (shared.Length == 0) shared = new Material[1]; shared[0] = value; instanced = false; }
		}

		// As in Unity, reading material makes this renderer's own copy of the shared one.
		public Material material
		{
			get
			{
				if (shared.Length == 0) shared = new Material[] { new Material() };
				Instance();
				return shared[0];
			}
			set { sharedMaterial = value; instanced = true; }
		}

		void Instance()
		{
			if (instanced) return;
			for (int i = 0; i < shared.Length; i++)
				if (shared[i] != null) shared[i] = new Material(shared[i]) { name = shared[i].name + " (Instance)" };
			instanced = true;
		}
	}

	public class MeshRenderer : Renderer { }

	public class RenderSettings
	{
		public static Material skybox { get; set; }
		public static Color fogColor { get; set; }
	}

	public class StaticBatchingUtility
	{
		/// <summary>
		/// This does nothing; Unity combines the meshes under the root for static batching.
		/// </summary>
		public static void Combine(GameObject staticBatchRoot) { }
	}
}
