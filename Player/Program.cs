// The start: does the Unity player's part and no more. It registers the scene builders, loads
// LoginUIScene, runs frames and turns each typed line into what a finger or the device would do.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		// The device's network: GAME_OFFLINE=1 starts it with none.
		Host.offline = Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1";
		SceneManager.LoadScene("LoginUIScene");
		Run(0.5f);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			if (!Do(line))
			{
				break;
			}
		}
		if (!Host.quit)
		{
			Run(3f);
		}
		return 0;
	}

	// Runs one typed line; false on "quit".
	public static bool Do(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
		{
			return true;
		}
		Console.WriteLine("> " + line.Trim());
		switch (w[0])
		{
		case "click":
		case "send":
			if (w.Length < 3)
			{
				Console.WriteLine("usage: " + w[0] + " <object> <method>" + (w[0] == "send" ? " [arg]" : ""));
				break;
			}
			GameObject go = Find(w[1]);
			if (go == null)
			{
				Console.WriteLine("no active object " + w[1]);
				break;
			}
			if (w.Length > 3)
			{
				go.SendMessage(w[2], string.Join(" ", w, 3, w.Length - 3), SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				go.SendMessage(w[2], SendMessageOptions.DontRequireReceiver);
			}
			break;
		case "swipe":
			Swipe(w.Length > 1 ? w[1] : "");
			break;
		case "key":
			KeyCode key;
			if (w.Length > 1 && Enum.TryParse(w[1], true, out key))
			{
				Host.PressKey(key);
			}
			else
			{
				Console.WriteLine("unknown key");
			}
			break;
		case "wait":
			float s;
			if (w.Length > 1 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s))
			{
				Run(s);
			}
			return !Host.quit;
		case "quit":
			return false;
		default:
			Console.WriteLine("unknown command " + w[0]);
			break;
		}
		Run(0.5f);
		return !Host.quit;
	}

	static string lastScreen = "";

	// Runs game time a frame at a time, printing what the player would now see when it changes:
	// the loaded scenes and the panels shown by the menu and the in-game UI.
	public static void Run(float seconds)
	{
		int n = (int)Math.Ceiling(seconds * 30.0 - 1e-6);
		for (int i = 0; i < n && !Host.quit; i++)
		{
			Host.Frame();
			string screen = Describe();
			if (screen != lastScreen)
			{
				Console.WriteLine("[screen] " + screen);
				lastScreen = screen;
			}
		}
	}

	public static string Describe()
	{
		string s = "scenes:";
		for (int i = 0; i < SceneManager.sceneCount; i++)
		{
			s += " " + SceneManager.GetSceneAt(i).name;
		}
		foreach (MonoBehaviour ui in new MonoBehaviour[] { TagMgr.MainUIMgr, TagMgr.GameUIMgr })
		{
			if (ui == null || !ui.gameObject.activeInHierarchy)
			{
				continue;
			}
			s += " | " + ui.GetType().Name + ":";
			foreach (System.Reflection.FieldInfo f in ui.GetType().GetFields())
			{
				GameObject panel = f.FieldType == typeof(GameObject) ? f.GetValue(ui) as GameObject : null;
				if (panel != null && panel.activeSelf && panel.transform.parent == ui.transform)
				{
					s += " " + f.Name;
				}
			}
		}
		if (TagMgr.MainUIMgr != null && TagMgr.MainUIMgr.SMGO.activeInHierarchy)
		{
			AssemblyCSharp.Constant c = AssemblyCSharp.Constant.Instance;
			s += " | BP " + c.userBP + " M " + c.userM + " gold " + c.userGold;
		}
		return s;
	}

	// The active object of that name; a path with '/' is searched from the roots.
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Host.FindAll())
		{
			if (go.activeInHierarchy && go.name == name)
			{
				return go;
			}
		}
		return GameObject.Find(name);
	}

	// A finger put down in the middle of the screen and moved 300 pixels in that direction.
	public static void Swipe(string dir)
	{
		Vector2 d = dir == "left" ? new Vector2(-1, 0) : dir == "right" ? new Vector2(1, 0) : dir == "up" ? new Vector2(0, 1) : dir == "down" ? new Vector2(0, -1) : Vector2.zero;
		if (d == Vector2.zero)
		{
			Console.WriteLine("swipe left|right|up|down");
			return;
		}
		Vector2 p = new Vector2(Screen.width / 2, Screen.height / 2);
		Touch t = new Touch();
		t.fingerId = 0;
		for (int i = 0; i <= 4; i++)
		{
			t.phase = i == 0 ? TouchPhase.Began : i == 4 ? TouchPhase.Ended : TouchPhase.Moved;
			t.deltaPosition = i == 0 ? Vector2.zero : d * 75f;
			t.position = p + d * (75f * i);
			Host.SetTouches(t);
			Host.Frame();
		}
		Host.SetTouches();
	}
}
