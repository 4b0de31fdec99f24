// Stand-in for UnityEngine: Application, SystemInfo, Screen, Handheld and their enums (an Android device in a console).
using System;
using System.IO;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

	public enum SystemLanguage
	{
		Chinese = 6, English = 10, French = 14, German = 15, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23,
		Portuguese = 28, Russian = 30, Spanish = 34, Thai = 36, Turkish = 37, Vietnamese = 39
	}

	public class Application
	{
		public static string persistentDataPath { get { return Host.dataPath; } }
		public static NetworkReachability internetReachability
		{
			get { return Host.offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}
		public static SystemLanguage systemLanguage { get { return Host.systemLanguage; } }
		public static int targetFrameRate { get; set; } = -1;
		public static void Quit() { Host.quit = true; }
		/// <summary>
		/// This only logs, while Unity asks the system to open the URL.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public class SystemInfo
	{
		// A fixed id, made once and kept in the data folder.
		public static string deviceUniqueIdentifier
		{
			get
			{
				string p = Path.Combine(Host.dataPath, "device_id");
				if (File.Exists(p))
				{
					string s = File.ReadAllText(p).Trim();
					if (s.Length > 0) return s;
				}
				string id = Guid.NewGuid().ToString("N");
				File.WriteAllText(p, id);
				return id;
			}
		}
	}

	public class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	public class Handheld
	{
		/// <summary>
		/// This only logs, while Unity vibrates the device.
		/// </summary>
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}
}
