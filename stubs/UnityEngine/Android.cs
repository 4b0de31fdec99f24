// Stand-in for UnityEngine: the Android Java bridge; calls are logged, do nothing and answer defaults.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		internal AndroidJavaObject() { className = "java.lang.Object"; }

		// A call answers default(T); a string answers "", a Java object a blank object that does nothing.
		internal static T Default<T>()
		{
			if (typeof(T) == typeof(string)) return (T)(object)"";
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject();
			return default(T);
		}

		void LogCall(string method) { Debug.Log("AndroidJava " + className + "." + method + "()"); }

		public void Call(string methodName, params object[] args) { LogCall(methodName); }
		public T Call<T>(string methodName, params object[] args) { LogCall(methodName); return Default<T>(); }
		public T GetStatic<T>(string fieldName) { return Default<T>(); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
