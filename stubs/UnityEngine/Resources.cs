// Stand-in for UnityEngine: Resources (text assets from Resources/ beside the game; art as blank placeholders), TextAsset, Texture.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class Resources
	{
		static TextAsset LoadText(string path)
		{
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (string ext in new string[] { ".bytes", ".txt" })
			{
				string f = Path.Combine(root, path + ext);
				if (File.Exists(f))
				{
					TextAsset t = new TextAsset(File.ReadAllBytes(f));
					t.name = Path.GetFileName(path);
					return t;
				}
			}
			return null;
		}

		public static Object Load(string path) { return LoadText(path); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(TextAsset) || systemTypeInstance == typeof(Object)) return LoadText(path);
			string n = Path.GetFileName(path);
			if (systemTypeInstance == typeof(GameObject)) return Host.Prefab(n);
			if (!typeof(Object).IsAssignableFrom(systemTypeInstance) || systemTypeInstance.IsAbstract || typeof(Component).IsAssignableFrom(systemTypeInstance))
				return null;
			Object o = (Object)Activator.CreateInstance(systemTypeInstance, true);
			o.name = n;
			return o;
		}
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
		public static void UnloadAsset(Object assetToUnload) { }
	}

	public class TextAsset : Object
	{
		byte[] data;

		public TextAsset() { data = new byte[0]; }
		public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
		internal TextAsset(byte[] bytes) { data = bytes; }

		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public override string ToString() { return text; }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public class Texture : Object
	{
		internal int w = 2, h = 2;
		public virtual int width { get { return w; } set { w = value; } }
		public virtual int height { get { return h; } set { h = value; } }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		byte[] png;

		public Texture2D() { }
		public Texture2D(int width, int height) { w = width; h = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { w = width; h = height; }

		public bool LoadImage(byte[] data) { png = data; return data != null && data.Length > 0; }
		public byte[] EncodeToPNG() { return png ?? new byte[0]; }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void SetPixel(int x, int y, Color color) { }
		public Color GetPixel(int x, int y) { return Color.white; }
		public bool Resize(int width, int height) { w = width; h = height; return true; }
	}
}
