// The scenes of the build, as the Unity player would load them: one builder per scene name that the
// code loads, making that scene's root objects, the components the code finds by tag, by TagMgr or
// by name, and the placeholder prefabs it instantiates. Art is left blank. Tests use these too.
using System;
using UnityEngine;

public static partial class Scenes
{
	// Map segments at build index 12 and on (MapMgr.LoadNextTileSet picks one at random).
	public const int SEGMENTS = 3;
	// Fighter prefabs (AirplaneMgr.Objects), one a row of the fighter table.
	public const int FIGHTERS = 4;

	static bool registered;

	public static void Register()
	{
		if (registered)
		{
			return;
		}
		registered = true;
		// The project's layer matrix: the plane and its own shots never meet.
		int airplane = LayerMask.NameToLayer("AIRPLANE");
		Physics.IgnoreLayerCollision(airplane, airplane);

		Host.RegisterScene("LoginUIScene", LoginUIScene);
		Host.RegisterScene("LoadingUIScene", LoadingUIScene);
		Host.RegisterScene("GameScene", () => GameScene(null));
		Host.RegisterScene("GameScene_C_Tutorial", () => GameScene("GameScene_C_Tutorial"));
		Host.RegisterScene("GameScene_A_Tutorial", () => GameScene("GameScene_A_Tutorial"));
		Host.RegisterScene("SoundMgr", SoundMgrScene);
		Host.RegisterScene("SkyBoxMgr", SkyBoxMgrScene);
		Host.RegisterScene("NPCMgr", () => Root("NPCMgr", "NPCMgr", typeof(NPCMgr)));
		Host.RegisterScene("EffectMgr", EffectMgrScene);
		Host.RegisterScene("DropItemMgr", DropItemMgrScene);
		Host.RegisterScene("BulletMgr", BulletMgrScene);
		Host.RegisterScene("AirplaneMgr", AirplaneMgrScene);
		for (int i = 0; i < SEGMENTS; i++)
		{
			int n = i;
			Host.RegisterScene("Segment" + n, () => Segment(n));
		}
		Host.RegisterScene("GameUIScene", GameUIScene, false);
		Host.RegisterScene("MainUIScene", MainUIScene, false);
		Host.RegisterScene("JUMP", () => BonusMap("JUMP", typeof(MapJumpInit), typeof(MapJumpEnd), 600), false);
		Host.RegisterScene("SUPERFLY_00", () => BonusMap("SUPERFLY_00", typeof(MapSuperFlyInit), typeof(MapSuperFlyEnd), 300), false);
	}

	// A root object with a tag and components.
	public static GameObject Root(string name, string tag, params Type[] comps)
	{
		GameObject go = Child(null, name, comps);
		go.tag = tag;
		return go;
	}

	public static GameObject Child(GameObject parent, string name, params Type[] comps)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		foreach (Type t in comps)
		{
			go.AddComponent(t);
		}
		return go;
	}

	// A placeholder prefab carrying the components the code reads after Instantiate.
	public static GameObject Prefab(string name, params Type[] comps)
	{
		GameObject go = Host.Prefab(name);
		foreach (Type t in comps)
		{
			go.AddComponent(t);
		}
		return go;
	}

	static GameObject[] Prefabs(string name, int count, Action<int, GameObject> make)
	{
		GameObject[] a = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			a[i] = Host.Prefab(name + i);
			make(i, a[i]);
		}
		return a;
	}

	// A store's six gold packs (GoldOnClick) and six M packs (MMoneyOnClick), each grid its own object.
	static void Packs(GameObject store, out GameObject gridG, out GameObject gridM)
	{
		gridG = Child(store, "UIGrid_G");
		gridM = Child(store, "UIGrid_M");
		for (int i = 0; i < 6; i++)
		{
			Child(gridG, "Gold" + i, typeof(GoldOnClick)).GetComponent<GoldOnClick>().idx = i;
			Child(gridM, "M" + i, typeof(MMoneyOnClick)).GetComponent<MMoneyOnClick>().idx = i;
		}
	}

	static void LoginUIScene()
	{
		Child(null, "GoogleAnalyticsV3", typeof(GoogleAnalyticsV3));
		Child(null, "FacebookMgr", typeof(FacebookMgr));
		Child(null, "AgreedVelrovo", typeof(AgreedVelrovo));
		GameObject go = new GameObject("LogoUIMgr");
		go.AddComponent<LoadingBar>();
		LogoUIMgr logo = go.AddComponent<LogoUIMgr>();
		logo.loadingBar = Child(go, "loadingBar", typeof(LoadingBar)).transform;
		logo.Anchor = Child(go, "Anchor").transform;
		logo._Popup = Prefab("Popup", typeof(Popup));
		logo._WaitPopup = Prefab("WaitPopup", typeof(WaitPopup));
	}

	static void LoadingUIScene()
	{
		GameObject go = new GameObject("LoadingMgr");
		LoadingMgr mgr = go.AddComponent<LoadingMgr>();
		mgr.loadingBar = Child(go, "loadingBar", typeof(LoadingBar)).transform;
	}

	static void GameScene(string tutorial)
	{
		GameObject rig = new GameObject("CameraRig");
		GameObject camers = Child(rig, "camers", typeof(Animator));
		GameObject cam = Child(camers, "Main Camera", typeof(Camera), typeof(GrayscaleEffect));
		cam.tag = "MainCamera";
		CameraCtl ctl = rig.AddComponent<CameraCtl>();
		ctl.camers = camers.transform;
		ctl.mainCamers = cam.transform;
		Child(null, "SpotCtl", typeof(SpotCtl));
		Root("TerrainMgr", "TerrainMgr", typeof(TerrainMgr));
		Root("SpotMgr", "SpotMgr", typeof(SpotMgr));
		Root("EtcMgr", "EtcMgr", typeof(EtcMgr));
		GameObject go = new GameObject("GameMgr");
		GameMgr mgr = go.AddComponent<GameMgr>();
		mgr.bombBar = Prefab("bombBar");
		if (tutorial != null)
		{
			go.AddComponent<TutorialStart>();
		}
	}

	// The tutorial scene's part: once the game has loaded, the flight begins paused on the touch
	// screen, whose tap (NGUI's OnClick on it: TouchScreen_CountStart) counts down to tip 1.
	class TutorialStart : MonoBehaviour
	{
		void Update()
		{
			if (!TagMgr.GameMgr.bLoadingCpmplete)
			{
				return;
			}
			enabled = false;
			TagMgr.AirplaneCtl.InitUpgrade();
			MapMgr.Instance.GameStart();
			TagMgr.MainUIMgr.gameObject.SetActive(false);
			TagMgr.GameUIMgr.gameObject.SetActive(true);
			TagMgr.GameUIMgr.InitBoosterBtn();
			TagMgr.GameUIMgr.touchScreen.SetActive(true);
			Time.timeScale = 0;
		}
	}

	static void SoundMgrScene()
	{
		GameObject go = Root("SoundMgr", "SoundMgr");
		SoundMgr mgr = go.AddComponent<SoundMgr>();
		mgr.Objects = new AudioClip[80];
		for (int i = 0; i < mgr.Objects.Length; i++)
		{
			mgr.Objects[i] = new AudioClip();
		}
	}

	static void SkyBoxMgrScene()
	{
		GameObject go = Root("SkyBoxMgr", "SkyBoxMgr");
		SkyBoxMgr mgr = go.AddComponent<SkyBoxMgr>();
		mgr.Objects = new Material[] { new Material((Shader)null) };
		mgr.FogColors = new Color[] { Color.gray };
		mgr.TerrainColors = new Color[] { Color.white };
	}

	static void EffectMgrScene()
	{
		GameObject go = Root("EffectMgr", "EffectMgr");
		EffectMgr mgr = go.AddComponent<EffectMgr>();
		mgr.Objects = Prefabs("Effect", 32, (i, p) => p.AddComponent<EffectCtl>());
	}

}
