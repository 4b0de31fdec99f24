// The scenes of the build, as the Unity player would load them: one builder per scene name that the
// code loads, making that scene's root objects, the components the code finds by tag, by TagMgr or
// by name, and the placeholder prefabs it instantiates. Art is left blank. Tests use these too.
using System;
using UnityEngine;

public static class Scenes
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
		Host.RegisterScene("JUMP", () => Child(null, "JUMP", typeof(MapJumpInit)), false);
		Host.RegisterScene("SUPERFLY_00", () => Child(null, "SUPERFLY_00", typeof(MapSuperFlyInit)), false);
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
		if (tutorial != null)
		{
			Child(null, "Tutorial", typeof(Tutorial));
		}
		GameObject go = new GameObject("GameMgr");
		GameMgr mgr = go.AddComponent<GameMgr>();
		mgr.bombBar = Prefab("bombBar");
	}

	static void SoundMgrScene()
	{
		GameObject go = Root("SoundMgr", "SoundMgr");
		SoundMgr mgr = go.AddComponent<SoundMgr>();
		mgr.Objects = new AudioClip[64];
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

	static void DropItemMgrScene()
	{
		GameObject go = Root("DropItemMgr", "DropItemMgr");
		DropItemMgr mgr = go.AddComponent<DropItemMgr>();
		mgr.Objects = Prefabs("DropItem", 8, (i, p) => Pickup(p, i));
	}

	// A pick-up: a trigger sphere that the plane flies into.
	static void Pickup(GameObject p, int tableIndex)
	{
		p.tag = "DropItemCtl";
		p.AddComponent<SphereCollider>().isTrigger = true;
		p.AddComponent<DropItemCtl>().tableIndex = tableIndex;
	}

	static void BulletMgrScene()
	{
		GameObject go = Root("BulletMgr", "BulletMgr");
		BulletMgr mgr = go.AddComponent<BulletMgr>();
		mgr.Objects = Prefabs("Bullet", 27, (i, p) =>
		{
			p.tag = "BulletCtl";
			p.AddComponent<SphereCollider>().isTrigger = true;
			p.AddComponent<Rigidbody>().isKinematic = true;
			p.AddComponent<AudioSource>();
			BulletCtl b = p.AddComponent<BulletCtl>();
			b.tableIndex = i < (int)BulletCtl.TABLEINDEX.Count ? i : (int)BulletCtl.TABLEINDEX.BULLET_000;
		});
	}

	static void AirplaneMgrScene()
	{
		GameObject go = Root("AirplaneMgr", "AirplaneMgr");
		AirplaneMgr mgr = go.AddComponent<AirplaneMgr>();
		mgr.Objects = Prefabs("Fighter", FIGHTERS, (i, p) =>
		{
			p.tag = "AirplaneCtl";
			p.layer = LayerMask.NameToLayer("AIRPLANE");
			p.AddComponent<BoxCollider>().size = new Vector3(10, 3, 10);
			p.AddComponent<Rigidbody>().isKinematic = true;
			p.AddComponent<Animation>();
			p.AddComponent<AudioSource>();
			p.AddComponent<AirplaneCtl>();
		});
	}

	// A map segment 2000 long: its start point, ground, the objects that GameStart wakes (a few
	// NPCs) and the trigger at its end that streams in the next one.
	static void Segment(int n)
	{
		GameObject root = Child(null, "Segment" + n, typeof(MapInit));
		GameObject start = Child(root, "StartPoint", typeof(StartPoint));
		start.transform.localPosition = new Vector3(0, 30, 0);
		GameObject ground = Child(root, "Ground", typeof(GroundCtl));
		ground.tag = "Terrain";
		Child(ground, "w1_w00_0", typeof(MeshRenderer));
		Child(ground, "w1_w00_1", typeof(MeshRenderer));
		GameObject objects = Child(root, "ObjectCtl", typeof(ObjectCtl));
		for (int i = 0; i < 3; i++)
		{
			GameObject npc = Child(objects, "NPC" + i);
			npc.transform.localPosition = new Vector3((i - 1) * 15, 30, 400 + 300 * i);
			npc.AddComponent<SphereCollider>().radius = 4;
			npc.AddComponent<Rigidbody>().isKinematic = true;
			npc.AddComponent<Animator>();
			npc.AddComponent<NPCCtl>().tableIndex = i;
		}
		objects.SetActive(false);
		GameObject loader = Child(root, "MapLoader");
		loader.transform.localPosition = new Vector3(0, 0, 1000);
		loader.AddComponent<BoxCollider>().size = new Vector3(400, 400, 10);
		loader.GetComponent<BoxCollider>().isTrigger = true;
		loader.AddComponent<MapLoader>().sizeX = 2000;
	}

	static void GameUIScene()
	{
		GameObject go = Root("GameUIMgr", "GameUIMgr");
		Child(go, "Camera", typeof(Camera));
		GameObject inGame = Child(go, "inGame", typeof(UIGame), typeof(BtnGun), typeof(BtnMissile), typeof(BtnBomb), typeof(BtnBoosterUp), typeof(BtnMagnet), typeof(BtnDummy), typeof(AirPlaneHP), typeof(MissionTimer), typeof(MissionClear), typeof(Map), typeof(Ami), typeof(AimbarCtl), typeof(TopFly), typeof(RankingIngameCtl), typeof(RankingFacebookIngameCtl));
		GameObject landing = Child(go, "landing", typeof(Landing));
		GameObject pause = Child(go, "pause", typeof(Pause));
		for (int i = 0; i < 4; i++)
		{
			Child(pause, "BattleZone" + i, typeof(BattleZoneOnClick)).GetComponent<BattleZoneOnClick>().idx = i;
		}
		GameObject gyro = Child(go, "gyroSetting", typeof(Gyrosetting));
		GameObject touch = Child(go, "touchScreen", typeof(TouchScreen));
		GameObject touchMe = Child(go, "inGame_touchMe", typeof(TouchMe));
		GameObject help = Child(go, "controlHelp", typeof(ControlHelp));
		GameObject text = Child(go, "GameText", typeof(GameText));
		GameUIMgr mgr = go.AddComponent<GameUIMgr>();
		mgr.inGame = inGame;
		mgr.landing = landing;
		mgr.pause = pause;
		mgr.gyroSetting = gyro;
		mgr.touchScreen = touch;
		mgr.inGame_touchMe = touchMe;
		mgr.controlHelp = help;
		mgr.GameText = text;
		mgr._Popup = Prefab("Popup", typeof(Popup));
		mgr._WaitPopup = Prefab("WaitPopup", typeof(WaitPopup));
		mgr._PopupIngame = Prefab("PopupIngame", typeof(PopupIngame));
		mgr._DropItemText = Prefab("DropItemText", typeof(UILabel), typeof(DropItemText));
		mgr.npcHpGreenBar = Prefab("npcHpGreenBar", typeof(NpcHpBar));
		mgr.npcHpRedBar = Prefab("npcHpRedBar", typeof(NpcHpBar));
		mgr.playerHpGreenBar = Prefab("playerHpGreenBar", typeof(NpcHpBar));
	}

	// A custom-mission row that CustomCtl instantiates, with its five stars.
	static GameObject CustomMission(string name)
	{
		GameObject p = Prefab(name);
		CustomOnClick c = p.AddComponent<CustomOnClick>();
		c.stars = new UISprite[5];
		for (int i = 0; i < c.stars.Length; i++)
		{
			c.stars[i] = Child(p, "star" + i, typeof(UISprite)).GetComponent<UISprite>();
		}
		return p;
	}

	static void MainUIScene()
	{
		GameObject go = Root("MainUIMgr", "MainUIMgr");
		Child(go, "MainPivot", typeof(MainPivot));
		Child(go, "StorePivot", typeof(StorePivot));
		Child(go, "GooglePlayCtl", typeof(GooglePlayCtl));
		Child(go, "MSCloudCtl", typeof(MSCloudCtl));
		GameObject main = Child(go, "main", typeof(Main));
		for (int i = 0; i < 4; i++)
		{
			Child(main, "TexCheckOnOff" + i, typeof(UILabel), typeof(TexCheckOnOff)).GetComponent<TexCheckOnOff>().idx = i;
		}
		GameObject smgo = Child(go, "SMGO", typeof(SMGO));
		GameObject store01 = Child(go, "store_01", typeof(Store));
		GameObject[] fighters = new GameObject[FIGHTERS];
		for (int i = 0; i < FIGHTERS; i++)
		{
			fighters[i] = Child(store01, "StoreItem" + i, typeof(UISprite), typeof(TweenColor), typeof(StoreOnClick));
			fighters[i].GetComponent<StoreOnClick>().idx = i;
		}
		store01.AddComponent<StoreCtl>().objects = fighters;
		GameObject store02 = Child(go, "store_02");
		GameObject gridG = Child(store02, "UIGrid_G");
		for (int i = 0; i < 6; i++)
		{
			Child(gridG, "Gold" + i, typeof(GoldOnClick)).GetComponent<GoldOnClick>().idx = i;
		}
		GameObject gridM = Child(store02, "UIGrid_M");
		GameObject option = Child(go, "option", typeof(Option));
		GameObject profile = Child(go, "Profile", typeof(Profile));
		GameObject rank = Child(go, "Rank");
		GameObject allRank = Child(rank, "allRank", typeof(RankingCtl));
		GameObject nationRank = Child(rank, "nationRank", typeof(RankingNationCtl));
		GameObject nationMyRank = Child(rank, "nationMyRank", typeof(RankingNationMyCtl));
		GameObject facebookRank = Child(rank, "facebookFrandRank", typeof(RankingFacebookCtl));
		GameObject techLab = Child(go, "TechLab", typeof(TechLabCtl));
		GameObject missionEp = Child(go, "MissionEp");
		GameObject[] episodes = new GameObject[8];
		for (int i = 0; i < episodes.Length; i++)
		{
			episodes[i] = Child(missionEp, "Episode" + i, typeof(EpisodeOnClick));
			episodes[i].GetComponent<EpisodeOnClick>().epIndex = i;
		}
		missionEp.AddComponent<EpisodeCtl>().episodes = episodes;
		GameObject missionInfo = Child(go, "MissionInfo");
		for (int i = 0; i < 2; i++)
		{
			Child(missionInfo, "Difficulty" + i, typeof(UISprite), typeof(TweenColor), typeof(DifficultyBtn)).GetComponent<DifficultyBtn>().modeIdx = i;
		}
		MissionInfoCtl info = missionInfo.AddComponent<MissionInfoCtl>();
		info.titles = new UILabel[10];
		info.locks = new GameObject[10];
		info.completes = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject row = Child(missionInfo, "Mission" + i);
			info.titles[i] = Child(row, "title", typeof(UILabel)).GetComponent<UILabel>();
			info.locks[i] = Child(row, "lock");
			info.completes[i] = Child(row, "complete");
		}
		CustomCtl custom = Child(go, "Custom").AddComponent<CustomCtl>();
		custom.mission_01 = CustomMission("mission_01");
		custom.mission_02 = CustomMission("mission_02");
		Child(go, "CampChoice", typeof(CampChoice));
		GameObject firstPlay = Child(go, "FirstPlayTapToPlay");
		MainUIMgr mgr = go.AddComponent<MainUIMgr>();
		mgr.main = main;
		mgr.SMGO = smgo;
		mgr.store_01 = store01;
		mgr.store_02 = store02;
		mgr.UIGrid_G = gridG;
		mgr.UIGrid_M = gridM;
		mgr.option = option;
		mgr.Profile = profile;
		mgr.Rank = rank;
		mgr.allRank = allRank;
		mgr.nationRank = nationRank;
		mgr.nationMyRank = nationMyRank;
		mgr.facebookFrandRank = facebookRank;
		mgr.TechLab = techLab;
		mgr.FirstPlayTapToPlay = firstPlay;
		mgr._Popup = Prefab("Popup", typeof(Popup));
		mgr._WaitPopup = Prefab("WaitPopup", typeof(WaitPopup));
		mgr.GoogleIABEventListener = Prefab("GoogleIABEventListener", typeof(MyGoogleIABEventListener));
	}
}
