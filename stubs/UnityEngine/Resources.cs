// Stand-in for UnityEngine: Resources (text assets from Resources/ beside the game), TextAsset, Texture.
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

		/// <summary>
		/// Only .bytes or .txt files come back, as a TextAsset; any other path gives null, where
		/// Unity loads any asset type under a Resources folder.
		/// </summary>
		public static Object Load(string path) { return LoadText(path); }
	}

	public class TextAsset : Object
	{
		byte[] data;

		public TextAsset() { data = new byte[0]; }
		internal TextAsset(byte[] bytes) { data = bytes; }

		public byte[] bytes { get { return data; } }
		public string text { get { return Encoding.UTF8.GetString(data); } }
		public override string ToString() { return text; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { }
	}
}
