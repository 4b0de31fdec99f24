// Stand-in for UnityEngine: Debug, writing each log call as one line on standard output (a release build: isDebugBuild is false).
using System;

namespace UnityEngine
{
	public class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		static string Text(object m) { return m == null ? "Null" : m.ToString(); }
		static void Write(string s)
		{
			lock (Console.Out) Console.Out.WriteLine(s);
		}

		public static void Log(object message) { Write(Text(message)); }
		public static void LogWarning(object message) { Write("Warning: " + Text(message)); }
		public static void LogError(object message) { Write("Error: " + Text(message)); }
		public static void LogException(Exception exception) { LogException(exception, null); }
		public static void LogException(Exception exception, Object context)
		{
			string first = "";
			if (exception.StackTrace != null)
			{
				string[] lines = exception.StackTrace.Split('\n');
				first = " " + lines[0].Trim();
			}
			Write(exception.GetType().Name + ": " + exception.Message + first);
		}
	}
}
