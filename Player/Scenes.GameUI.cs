// The scenes of the build (see Scenes.cs): the in-game UI.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void GameUIScene()
	{
		GameObject go = Root("GameUIMgr", "GameUIMgr");
		Child(go, "Camera", typeof(Camera));
		GameObject inGame = Child(go, "inGame", typeof(UIGame), typeof(MissionTimer), typeof(MissionClear), typeof(AimbarCtl), typeof(TopFly), typeof(RankingIngameCtl), typeof(RankingFacebookIngameCtl));
		// The buttons hide themselves in Start: each sits on its own child, as do the HUD parts.
		foreach (Type t in new Type[] { typeof(BtnGun), typeof(BtnMissile), typeof(BtnBomb), typeof(BtnBoosterUp), typeof(BtnMagnet), typeof(BtnDummy), typeof(AirPlaneHP), typeof(Map), typeof(Ami) })
		{
			Child(inGame, t.Name, t);
		}
		Child(Child(inGame, "HPWarning", typeof(HPWarning)), "warning", typeof(UISprite));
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
}
