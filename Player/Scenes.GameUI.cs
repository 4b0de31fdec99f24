// The scenes of the build (see Scenes.cs): the in-game UI.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void GameUIScene()
	{
		GameObject go = Root("GameUIMgr", "GameUIMgr");
		Child(go, "Camera", typeof(Camera));
		GameObject inGame = Child(go, "inGame", typeof(UIGame), typeof(AimbarCtl), typeof(TopFly));
		// The buttons hide themselves in Start: each sits on its own child, as do the HUD parts.
		foreach (Type t in new Type[] { typeof(BtnGun), typeof(BtnMissile), typeof(BtnBomb), typeof(BtnBoosterUp), typeof(BtnMagnet), typeof(BtnDummy), typeof(AirPlaneHP), typeof(Map), typeof(Ami), typeof(MissionClear) })
		{
			Child(inGame, t.Name, t);
		}
		// The time limit label shakes with its own TweenScale and hides itself when a mission has none.
		// In the last minute it turns red.
		Child(inGame, "MissionTimer", typeof(TweenScale), typeof(MissionTimer)).GetComponent<MissionTimer>().color = new Color(1f, 0f, 0f, 1f);
		// The gun button's row of eight magazine icons (AirplaneCtl.Gun counts eighths).
		GameObject gunBtn = inGame.transform.Find("BtnGun").gameObject;
		UISprite[] guns = new UISprite[8];
		for (int i = 0; i < guns.Length; i++)
		{
			guns[i] = Child(gunBtn, "gun" + i, typeof(UISprite)).GetComponent<UISprite>();
		}
		gunBtn.GetComponent<BtnGun>().guns = guns;
		Child(Child(inGame, "HPWarning", typeof(HPWarning)), "warning", typeof(UISprite));
		// The results' two ranking boards, each in its root on the landing panel that shows them.
		GameObject landing = Child(go, "landing", typeof(Landing));
		Landing results = landing.GetComponent<Landing>();
		results.globalRankRoot = Child(landing, "globalRankRoot");
		results.facebookRankRoot = Child(landing, "facebookRankRoot");
		Child(results.globalRankRoot, "RankingIngame", typeof(RankingIngameCtl)).GetComponent<RankingIngameCtl>().rank_slot = Prefab("rank_slot", typeof(RankOnClick));
		Child(results.facebookRankRoot, "RankingFacebookIngame", typeof(RankingFacebookIngameCtl)).GetComponent<RankingFacebookIngameCtl>().rank_slot = Prefab("rank_slot", typeof(RankOnClick));
		GameObject pause = Child(go, "pause", typeof(Pause));
		// The battle-zone items on sale in pause: consumable rows 1-5 (repair kits, bombs, shield, extra time).
		for (int i = 1; i <= 5; i++)
		{
			Child(pause, "BattleZone" + i, typeof(UISprite), typeof(TweenColor), typeof(BattleZoneOnClick)).GetComponent<BattleZoneOnClick>().idx = i;
		}
		GameObject gyro = Child(go, "gyroSetting", typeof(Gyrosetting));
		// The in-game store (gold and M packs) opens from pause; it starts hidden, as pause waits for it to be.
		GameObject store = Child(go, "store_02");
		// Its gold and M packs, as in the menu's store.
		GameObject gridG, gridM;
		Packs(store, out gridG, out gridM);
		store.SetActive(false);
		GameObject touch = Child(go, "touchScreen", typeof(TouchScreen));
		GameObject touchMe = Child(go, "inGame_touchMe", typeof(TouchMe));
		GameObject help = Child(go, "controlHelp", typeof(ControlHelp));
		GameObject text = Child(go, "GameText", typeof(GameText));
		// The tutorial overlay and its four tips (it hides itself in Start; TouchScreen shows it).
		Tutorial tutorial = Child(go, "Tutorial").AddComponent<Tutorial>();
		tutorial.tutorial_tip01 = Child(tutorial.gameObject, "tutorial_tip01");
		tutorial.tutorial_tip02 = Child(tutorial.gameObject, "tutorial_tip02");
		tutorial.tutorial_tip03 = Child(tutorial.gameObject, "tutorial_tip03");
		tutorial.tutorial_tip04 = Child(tutorial.gameObject, "tutorial_tip04");
		GameUIMgr mgr = go.AddComponent<GameUIMgr>();
		mgr.tutorial = tutorial.gameObject;
		mgr.inGame = inGame;
		mgr.landing = landing;
		mgr.pause = pause;
		mgr.gyroSetting = gyro;
		mgr.store_02 = store;
		mgr.UIGrid_G = gridG;
		mgr.UIGrid_M = gridM;
		mgr.touchScreen = touch;
		mgr.inGame_touchMe = touchMe;
		mgr.controlHelp = help;
		mgr.GameText = text;
		// The in-flight messages: each hides again a while after it is shown.
		foreach (GameObject message in new GameObject[] { mgr.Bomb_empty_text, mgr.gun_empty_text, mgr.rocket_empty_text, mgr.refresh_empty_text, mgr.mmoney_empty_text, mgr.gold_empty_text, mgr.mmoney_use_text })
		{
			message.AddComponent<GameText>();
		}
		mgr._Popup = Prefab("Popup", typeof(Popup));
		mgr._WaitPopup = Prefab("WaitPopup", typeof(WaitPopup));
		mgr._PopupIngame = Prefab("PopupIngame", typeof(PopupIngame));
		mgr._DropItemText = Prefab("DropItemText", typeof(UILabel), typeof(DropItemText));
		// The HUD layer the units' HP bars are shown on.
		mgr.npcHP = Child(inGame, "npcHP");
		mgr.npcHpGreenBar = Prefab("npcHpGreenBar", typeof(NpcHpBar));
		mgr.npcHpRedBar = Prefab("npcHpRedBar", typeof(NpcHpBar));
		mgr.playerHpGreenBar = Prefab("playerHpGreenBar", typeof(NpcHpBar));
	}
}
