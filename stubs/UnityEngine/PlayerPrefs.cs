// Stand-in for UnityEngine: PlayerPrefs kept in a text file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath { get { return Path.Combine(Host.dataPath, "playerprefs.txt"); } }

		// One line per key: type (i, f, s), escaped key, escaped value.
		internal static void Load()
		{
			prefs = new Dictionary<string, object>();
			string p = FilePath;
			if (!File.Exists(p)) return;
			foreach (string line in File.ReadAllLines(p, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Uri.UnescapeDataString(parts[1]);
				string val = Uri.UnescapeDataString(parts[2]);
				if (parts[0] == "i") prefs[key] = int.Parse(val, CultureInfo.InvariantCulture);
				else if (parts[0] == "f") prefs[key] = float.Parse(val, CultureInfo.InvariantCulture);
				else prefs[key] = val;
			}
		}

		static Dictionary<string, object> P { get { if (prefs == null) Load(); return prefs; } }

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in P)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string val = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(val)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
		}

		/// <summary>
		/// Every SetInt, SetFloat or SetString rewrites the whole file at once (DeleteKey too, when
		/// the key existed); Unity keeps changes in memory until Save is called or the application
		/// quits.
		/// </summary>
		static void Set(string key, object v) { P[key] = v; Save(); }
		static T Get<T>(string key, T def)
		{
			object v;
			return P.TryGetValue(key, out v) && v is T ? (T)v : def;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static bool HasKey(string key) { return P.ContainsKey(key); }
		public static void DeleteKey(string key) { if (P.Remove(key)) Save(); }
	}
}
