// Stand-in for UnityEngine: Application, SystemInfo, Screen, Handheld and their enums (an Android device in a console).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
	}

	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
		Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17,
		Hugarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25,
		Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32,
		Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39,
		ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42, Hungarian = 18
	}

	public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

	public class Application
	{
		public static string persistentDataPath { get { return Host.dataPath; } }
		public static string temporaryCachePath { get { return Host.dataPath; } }
		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return true; } }
		public static NetworkReachability internetReachability
		{
			get { return Host.offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}
		public static string version { get { return "1.0"; } }
		public static SystemLanguage systemLanguage { get { return Host.systemLanguage; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static void Quit() { Host.quit = true; }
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
		public static string deviceModel { get { return "Android Device"; } }
		public static string deviceName { get { return "android"; } }
		public static string operatingSystem { get { return "Android OS 6.0 / API-23"; } }
		public static int systemMemorySize { get { return 2048; } }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
		public static float dpi { get { return 320f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static bool fullScreen { get; set; } = true;
		public static void SetResolution(int w, int h, bool full) { Host.screenWidth = w; Host.screenHeight = h; }
	}

	public class Handheld
	{
		public static void Vibrate() { Debug.Log("Vibrate"); }
	}
}
