using System.Globalization;
using System.Linq;
using AssemblyCSharp;
using com.shephertz.app42.paas.sdk.csharp;
using UnityEngine;
using Xunit;

// Mission goals and end (J16), the results (J17), pause, items and continue (J18).
public class LandingTests
{
	// A returning player starts mission row `mission` from the menu (camp 1, first mission slot,
	// easy) and the flight runs for a second.
	static void Fly(int mission)
	{
		Game.Boot(returning: true);
		EpisodeCtl.missionIdx[MissionInfoCtl.mSelectIdx] = mission;
		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Host.Run(1f);
	}

	// The save's state of the played mission slot (camp 1, episode 0, easy, slot 0).
	static int Slot()
	{
		return Constant.Instance.saveData1[20 + MissionInfoCtl.mSelectIdx];
	}

	// Destroys `count` enemies of NPC row `row` in the first segment (copies of the segment's one).
	static void Destroy(int row, int count)
	{
		NPCCtl npc = TagMgr.NPCMgr.npc2.First(n => n.tableIndex == row);
		for (int i = 1; i < count; i++)
		{
			Object.Instantiate(npc.gameObject, npc.transform.parent);
		}
		Host.Run(0.1f);
		foreach (NPCCtl n in TagMgr.NPCMgr.npc2.Where(n => n.tableIndex == row).ToList())
		{
			n.CheckHP(n.hp, 0, true);
		}
		Host.Run(0.1f);
	}

	static int Number(string text)
	{
		return text == "" ? 0 : int.Parse(text, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
	}

	[Fact]
	public void KillMissionEndsClearedWhenItsGoalIsMet()
	{
		if (Game.Isolate()) return;
		Fly(0);
		Assert.True(TagMgr.NPCMgr.Kill_OnOff);
		Assert.Equal(3, TagMgr.NPCMgr.Kill_SucCondition1);
		Destroy(0, 3);
		Assert.True(TagMgr.GameUIMgr.inGame_touchMe.activeSelf);
		Assert.False(TagMgr.GameUIMgr.landing.activeSelf);
		Game.Do("click GameUIMgr InGame_TouchMe");
		Host.Run(1f);
		Assert.True(TagMgr.GameUIMgr.landing.activeSelf);
		Assert.Equal((int)MissionInfoCtl.STATE.Complete, Slot());
	}

	// A second mission in the same run shows its own goal lines, from zero and unticked.
	[Fact]
	public void SecondMissionOfARunShowsItsOwnGoals()
	{
		if (Game.Isolate()) return;
		PlayerPrefs.SetInt("language", (int)TableMgr.Language.English);
		Fly(0);
		Destroy(0, 3);
		MissionClear goals = TagMgr.MissionClear;
		Assert.True(goals.check1.enabled);
		Assert.False(goals.clear2.gameObject.activeSelf);
		Game.Do("click GameUIMgr InGame_TouchMe");
		Game.Do("click GameUIMgr Pause_MainMenu");
		Host.Run(8f);
		Game.Do("click MainUIMgr Main_GoMissionEp");
		Game.Do("click MainUIMgr MissionEp_GoCustomMission");
		Game.Do("click mission_01(Clone) MissionStart");
		Host.Run(10f);
		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Assert.Equal("Infantry destroyed 0/5", goals.clear1.text);
		Assert.False(goals.check1.enabled);
		Assert.Equal("Tanks destroyed 0/2", goals.clear2.text);
		Assert.True(goals.clear2.gameObject.activeSelf);
	}

	// A cleared mission left through pause while its prompt shows: the next run starts without it.
	[Fact]
	public void NextRunStartsWithoutTheLastRunsPrompt()
	{
		if (Game.Isolate()) return;
		Fly(0);
		Destroy(0, 3);
		Game.Do("click GameUIMgr InGame_Pause");
		Game.Do("click GameUIMgr Pause_MainMenu");
		Host.Run(8f);
		Game.Do("click MainUIMgr Main_GoMissionEp");
		Game.Do("click Episode0 OnClick");
		Game.Do("click MainUIMgr MissionInfo_StartMission");
		Host.Run(10f);
		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Assert.False(TagMgr.GameUIMgr.inGame_touchMe.activeSelf);
	}

	[Fact]
	public void TimeOutFailsTheMissionAndResultsPayOnceReachTheServerAndTheRanksAndRestartPlaysAgain()
	{
		if (Game.Isolate()) return;
		Fly(6);
		Assert.True(TagMgr.MissionTimer.gameObject.activeSelf);
		int m = Constant.Instance.userM;
		int before = Slot();
		Host.Run(121f);
		Assert.True(TagMgr.GameUIMgr.landing.activeSelf);
		Assert.False(Landing.isComplete);
		Assert.Equal(before, Slot());
		int paid = Number(TagMgr.Landing.M.text);
		Assert.True(paid > 0, "M " + TagMgr.Landing.M.text);
		Assert.Equal(m + paid, Constant.Instance.userM);
		// A second end in the same run (MissionTimer after a protect failure) pays nothing more.
		TagMgr.GameUIMgr.InGame_GoLanding();
		Host.Run(1f);
		Assert.Equal(m + paid, Constant.Instance.userM);
		string user = Constant.Instance.userName;
		Assert.Contains(App42Server.Documents("WW1DB", "Users"), d => d.Contains(user) && d.Contains(Constant.Instance.userM.ToString()));
		string week = Constant.Instance.rankName + Constant.Instance.NowWeekRankName();
		Assert.Contains(App42Server.Scores(week), e => e.Key == user && e.Value == Constant.Instance.userBP);
		Game.Do("click GameUIMgr Landing_ReStart");
		Host.Run(10f);
		Assert.False(TagMgr.GameUIMgr.landing.activeSelf);
		Assert.True(TagMgr.GameUIMgr.inGame.activeSelf);
		Assert.False(TagMgr.GameMgr.isPause);
		Assert.True(TagMgr.SpotCtl.LimitedTime > 100f);
		// The timer that turned red at the end is back to its normal colour.
		Assert.NotEqual(TagMgr.MissionTimer.color, TagMgr.MissionTimer.label.color);
	}

	[Fact]
	public void ItemBoughtInPauseIsPaidAndAppliedAndAContinueCostsMoreTheSecondTime()
	{
		if (Game.Isolate()) return;
		Fly(6);
		Game.Do("click GameUIMgr InGame_Pause");
		Assert.Equal(0f, Time.timeScale);
		float left = TagMgr.SpotCtl.LimitedTime;
		int m = Constant.Instance.userM;
		Game.Do("click BattleZone5 OnClick");
		Game.Do("click GameUIMgr Pause_ItemGet");
		Host.Run(1f);
		Assert.Equal(m - TableMgr.item_consumable[5].PriceM, Constant.Instance.userM);
		Assert.Equal(left + 30f, TagMgr.SpotCtl.LimitedTime, 1);
		Game.Do("click GameUIMgr Pause_InGame");
		Host.Run(4f);
		Assert.Equal(1f, Time.timeScale);
		int gold = Constant.Instance.userGold;
		TagMgr.AirplaneCtl.hp = 0;
		Host.Run(0.5f);
		Game.Do("click GameUIMgr SaveMe");
		Assert.Equal(gold - 1, Constant.Instance.userGold);
		TagMgr.AirplaneCtl.hp = 0;
		Host.Run(0.5f);
		Game.Do("click GameUIMgr SaveMe");
		Assert.Equal(gold - 3, Constant.Instance.userGold);
		Assert.False(TagMgr.AirplaneCtl.isGameOver);
	}

	[Fact]
	public void KillCountsOnlyTheTargetGroupsAtTheirHpThreshold()
	{
		if (Game.Isolate()) return;
		Fly(0);
		NPCMgr mgr = TagMgr.NPCMgr;
		NPCCtl infantry = mgr.npc2.First(n => n.tableIndex == 0);
		NPCCtl tank = mgr.npc2.First(n => n.tableIndex == 1);
		NPCCtl plane = mgr.npc2.First(n => n.tableIndex == 2);
		// Group 2: tanks count once down to half their HP (200).
		mgr.Kill_TgGroup2[0] = 1;
		mgr.Kill_TgGroup2HP[0] = 50;
		tank.hp = 101;
		Assert.False(mgr.CheckKill(tank));
		tank.hp = 100;
		Assert.True(mgr.CheckKill(tank));
		Assert.Equal(1, mgr.Kill_SucCondition2Cur);
		// Group 1 (100): infantry count only when destroyed; a plane is no target.
		infantry.hp = 1;
		Assert.False(mgr.CheckKill(infantry));
		infantry.hp = 0;
		Assert.True(mgr.CheckKill(infantry));
		Assert.Equal(1, mgr.Kill_SucCondition1Cur);
		plane.hp = 0;
		Assert.False(mgr.CheckKill(plane));
		// Group 3 (100): a plane still flying is not yet a kill.
		mgr.Kill_TgGroup3[0] = 2;
		mgr.Kill_TgGroup3HP[0] = 100;
		plane.hp = 1;
		Assert.False(mgr.CheckKill(plane));
	}

	[Fact]
	public void ScoreMissionMarksItsScoringUnitsAboveThem()
	{
		if (Game.Isolate()) return;
		Fly(9);
		NPCCtl unit = TagMgr.NPCMgr.npc2.First(n => TableMgr.npc[n.tableIndex].DScore > 0);
		Assert.Equal(Vector3.up, unit.icon.transform.localPosition);
	}
}
