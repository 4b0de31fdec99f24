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
		case "tap":
			// A finger's tap in the middle of the screen, as Unity also reports it: a mouse click.
			Host.SetMouse(new Vector3(Screen.width / 2, Screen.height / 2, 0), true);
			Host.SetMouse(new Vector3(Screen.width / 2, Screen.height / 2, 0), false);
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
			// The menu's panels that MainUIMgr reaches through their controllers, not a field.
			foreach (Type t in new Type[] { typeof(EpisodeCtl), typeof(MissionInfoCtl), typeof(CustomCtl), typeof(CampChoice) })
			{
				Component c = ui is MainUIMgr ? ui.GetComponentInChildren(t) : null;
				if (c != null)
				{
					s += " " + c.gameObject.name;
				}
			}
			// The tutorial's tips shown.
			Tutorial tutorial = ui is GameUIMgr ? ui.GetComponentInChildren<Tutorial>() : null;
			foreach (GameObject tip in tutorial != null ? new[] { tutorial.tutorial_tip01, tutorial.tutorial_tip02, tutorial.tutorial_tip03, tutorial.tutorial_tip04 } : new GameObject[0])
			{
				s += tip.activeSelf ? " " + tip.name : "";
			}
		}
		// The language named in Options.
		if (TagMgr.MainUIMgr != null && TagMgr.MainUIMgr.option.activeInHierarchy)
		{
			s += " | language " + TagMgr.MainUIMgr.option.GetComponent<Option>().LanguageLab.text;
		}
		// The popups up (message row and text) and the wait popups spinning.
		foreach (Popup p in UnityEngine.Object.FindObjectsOfType<Popup>())
		{
			s += " | popup " + p.idx + " \"" + p.text.text + "\"";
		}
		foreach (WaitPopup w in UnityEngine.Object.FindObjectsOfType<WaitPopup>())
		{
			s += " | wait";
		}
		if (TagMgr.MainUIMgr != null && TagMgr.MainUIMgr.SMGO.activeInHierarchy)
		{
			AssemblyCSharp.Constant c = AssemblyCSharp.Constant.Instance;
			s += " | BP " + c.userBP + " M " + c.userM + " gold " + c.userGold;
		}
		if (TagMgr.GameUIMgr != null && TagMgr.GameUIMgr.inGame.activeInHierarchy && TagMgr.AirplaneCtl != null && TagMgr.UIGame != null && TagMgr.AirPlaneHP != null)
		{
			s += Flight();
		}
		// The mission's time left, and the results: score, M, gold and level.
		if (TagMgr.MissionTimer != null && TagMgr.MissionTimer.gameObject.activeInHierarchy)
		{
			s += " | time " + TagMgr.MissionTimer.label.text;
		}
		if (TagMgr.Landing != null && TagMgr.Landing.gameObject.activeInHierarchy)
		{
			Landing l = TagMgr.Landing;
			s += " | results score " + l.star.text + " M " + l.M.text + " gold " + l.G.text + " level " + l.levleLabel.text;
		}
		// The rival banner in flight, and the ranking board shown with its filled rows and my row.
		if (TagMgr.TopFly != null && TagMgr.TopFly.gameObject.activeInHierarchy && TagMgr.TopFly.userNkck.text != "")
		{
			s += " | rival " + TagMgr.TopFly.userNkck.text + " " + TagMgr.TopFly.userScore.text;
		}
		if (TagMgr.MainUIMgr != null && TagMgr.MainUIMgr.Rank.activeInHierarchy)
		{
			s += Board(TagMgr.RankingCtl) + Board(TagMgr.RankingNationCtl) + Board(TagMgr.RankingNationMyCtl) + Board(TagMgr.RankingFacebookCtl);
		}
		// The landing's board shown with the results: the top flyers or the Facebook friends.
		s += Board(TagMgr.RankingIngameCtl) + Board(TagMgr.RankingFacebookIngameCtl);
		// The mission list shown: each row's title, locked or done.
		MissionInfoCtl list = TagMgr.MissionInfoCtl;
		for (int i = 0; list != null && list.gameObject.activeInHierarchy && i < list.titles.Length; i++)
		{
			s += list.titles[i].gameObject.activeSelf ? " | " + list.titles[i].text + (list.locks[i].activeSelf ? " locked" : "") + (list.completes[i].activeSelf ? " done" : "") : "";
		}
		return s;
	}

	static string Board(MonoBehaviour board)
	{
		if (board == null || !board.gameObject.activeInHierarchy)
		{
			return "";
		}
		string s = " | " + board.gameObject.name + ":";
		RankingNationCtl nations = board as RankingNationCtl;
		if (nations != null)
		{
			for (int i = 0; i < nations.name.Length; i++)
			{
				s += nations.name[i].text != "" ? " " + (i + 1) + "." + nations.name[i].text + " " + nations.score[i].text : "";
			}
			foreach (RankNationOnClick r in nations.rankOnClick)
			{
				s += r.ranking.text != "" ? " " + r.ranking.text + "." + r.nationLable.text + " " + r.score.text : "";
			}
		}
		else
		{
			foreach (RankOnClick r in (System.Collections.Generic.List<RankOnClick>)board.GetType().GetField("rankOnClick").GetValue(board))
			{
				s += r.ranking.text != "" ? " " + r.ranking.text + "." + r.name.text + " " + r.score.text : "";
			}
		}
		Func<string, string> my = f => ((UILabel)board.GetType().GetField(f).GetValue(board)).text;
		return s + " | me " + my("myRank") + "." + my("myNickName") + " " + my("myScore");
	}

	// The in-flight HUD: the gun's magazine icons, the weapon and power-up buttons shown with their
	// counts, the money label, the enemy HP bars shown, the loot text, the units destroyed, the goals, and the plane.
	static string Flight()
	{
		string s = " | gun " + Array.FindAll(TagMgr.BtnGun.guns, g => g.gameObject.activeSelf).Length + "/" + TagMgr.BtnGun.guns.Length;
		foreach (MonoBehaviour b in new MonoBehaviour[] { TagMgr.BtnMissile, TagMgr.BtnBomb, TagMgr.BtnMagnet, TagMgr.BtnBoosterUp, TagMgr.BtnDummy })
		{
			if (b != null && b.gameObject.activeSelf)
			{
				UILabel cnt = b.GetType().GetField("cnt") != null ? b.GetType().GetField("cnt").GetValue(b) as UILabel : null;
				s += " " + b.GetType().Name.Substring(3) + (cnt != null && cnt.text != "" ? " " + cnt.text : "");
			}
		}
		s += " M " + TagMgr.UIGame.missionMoney.text;
		foreach (NpcHpBar bar in UnityEngine.Object.FindObjectsOfType<NpcHpBar>())
		{
			s += " npcHP " + Math.Round(bar.f.fillAmount * 100) + "%";
		}
		foreach (DropItemText t in UnityEngine.Object.FindObjectsOfType<DropItemText>())
		{
			s += " \"" + t.text.text + "\"";
		}
		s += " destroyed " + TagMgr.AirplaneCtl.MmoneyDestory;
		// The mission's goal lines shown, "ok" when ticked.
		MissionClear mc = TagMgr.MissionClear;
		Func<UILabel, UISprite, string> goal = (l, c) => l.gameObject.activeSelf ? " \"" + l.text + "\"" + (c.enabled ? " ok" : "") : "";
		s += mc != null ? " | goals" + goal(mc.clear1, mc.check1) + goal(mc.clear2, mc.check2) + goal(mc.clear3, mc.check3) : "";
		// Where the plane flies (the nearest of the three lanes, climbed or not), whether a dodge or
		// the shield covers it, and its HP (the fuel) in tenths.
		Vector3 p = TagMgr.AirplaneCtl.transform.position;
		return s + " | plane " + (p.x < -10 ? "left" : p.x > 10 ? "right" : "centre") + (p.y > 6 ? " up" : "") + (TagMgr.AirplaneCtl.isAvoidabilityTime ? " covered" : "") + " HP " + Math.Ceiling(TagMgr.AirPlaneHP.fBar.fillAmount * 10) * 10 + "%";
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
