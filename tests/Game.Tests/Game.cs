// Test harness: each test runs in a game of its own (a fresh load of the game, the stand-ins and
// the Player, so every static starts anew, and a new data folder, removed after the test), started
// and driven the way the Player does it.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using UnityEngine;

public static class Game
{
	class Fresh : AssemblyLoadContext
	{
		public Fresh() : base(true) { }

		protected override Assembly Load(AssemblyName name)
		{
			string path = Path.Combine(AppContext.BaseDirectory, name.Name + ".dll");
			return name.Name.StartsWith("xunit") || !File.Exists(path) ? null : LoadFromAssemblyPath(path);
		}
	}

	// Call first in a test: true once the calling test has run in a fresh game, so the caller
	// returns; false when the caller is already that fresh game and goes on.
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool Isolate(bool offline = false)
	{
		if (AssemblyLoadContext.GetLoadContext(typeof(Game).Assembly) != AssemblyLoadContext.Default)
		{
			Scenes.Register();
			// The same dice every run, so that a test takes the same path each time.
			UnityEngine.Random.seed = 1;
			Host.offline = offline;
			Host.dataPath = DataPath(new StackFrame(1).GetMethod());
			return false;
		}
		MethodBase test = new StackFrame(1).GetMethod();
		Fresh context = new Fresh();
		Type type = context.LoadFromAssemblyPath(typeof(Game).Assembly.Location).GetType(test.DeclaringType.FullName);
		try
		{
			type.GetMethod(test.Name).Invoke(Activator.CreateInstance(type), null);
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfoThrow(e.InnerException);
		}
		finally
		{
			context.Unload();
			if (Directory.Exists(DataPath(test)))
			{
				Directory.Delete(DataPath(test), true);
			}
		}
		return true;
	}

	// The test's data folder, kept until the test is over.
	static string DataPath(MethodBase test)
	{
		return Path.Combine(Path.GetTempPath(), "game-tests", Environment.ProcessId + "-" + test.DeclaringType.Name + "." + test.Name);
	}

	static void ExceptionDispatchInfoThrow(Exception e)
	{
		System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e).Throw();
	}

	// Boots from LoginUIScene through the consent answers to the main menu; a returning player
	// has played before (PlayerPrefs "inited"), so the menu opens on its main panel.
	public static void Boot(bool returning = false)
	{
		if (returning)
		{
			PlayerPrefs.SetInt("inited", 1);
		}
		UnityEngine.SceneManagement.SceneManager.LoadScene("LoginUIScene");
		Host.Run(0.5f);
		Do("send AgreedVelrovo agreedPersonSuccess ok");
		Do("send AgreedVelrovo agreedUseSuccess ok");
		Host.Run(8f);
	}

	// One typed line, as the Player takes it.
	public static void Do(string line)
	{
		Program.Do(line);
	}
}
