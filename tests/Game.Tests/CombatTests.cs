using System;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

// Weapons, combat and pick-ups (jobs J13, J14, J15) in the first map segment: the other camp's
// infantry ahead in the middle lane (z 300), its tank in the left lane (z 600), and coins and
// power-ups along the middle lane (coins from z 100, missiles at z 220).
public class CombatTests
{
	static void Fly()
	{
		Game.Boot();
		Game.Do("click MainUIMgr TouchScreen_GameStar");
	}

	static bool RunUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f)
		{
			Host.Run(0.1f);
		}
		return done();
	}

	static NPCCtl Unit(int row)
	{
		return Host.FindAll().Select(g => g.GetComponent<NPCCtl>()).First(n => n != null && n.tableIndex == row);
	}

	[Fact]
	public void GunWearsDownTheTankAndItsKillCountsOnceWithItsScore()
	{
		if (Game.Isolate()) return;
		Fly();
		Game.Do("swipe left");
		NPCCtl tank = Unit(1);
		int score = TagMgr.NPCMgr.DScore;
		int destroyed = TagMgr.AirplaneCtl.MmoneyDestory;
		Assert.True(RunUntil(() => tank.hp < 200, 15));
		Assert.InRange(tank.hp, 1, 199);
		Assert.NotNull(tank.hpbar);
		Assert.True(RunUntil(() => tank.IsState(NPCCtl.STATE.DIE), 15));
		Host.Run(1f);
		Assert.Equal(destroyed + 1, TagMgr.AirplaneCtl.MmoneyDestory);
		Assert.Equal(score + 50, TagMgr.NPCMgr.DScore);
		Assert.Equal(1, NPCMgr.VehiclesDestroyed);
	}

	[Fact]
	public void RammingTheTankKillsItOnceAndCostsThePlaneItsRamDamage()
	{
		if (Game.Isolate()) return;
		Fly();
		AirplaneCtl plane = TagMgr.AirplaneCtl;
		NPCCtl tank = Unit(1);
		// The gun held, so the plane flies into the tank ahead in its lane.
		Game.Do("swipe left");
		Assert.True(RunUntil(() => plane.speed > 0, 10));
		plane.isGun = false;
		float hp = plane.hp;
		float z = plane.transform.position.z;
		Assert.True(RunUntil(() => tank.IsState(NPCCtl.STATE.DIE), 60));
		Host.Run(1f);
		Assert.Equal(200 - 100000, tank.hp);
		// Its AfterEffect, beside the fuel burnt on the way.
		Assert.Equal(100f, hp - plane.hp - (plane.transform.position.z - z), 1);
		Assert.Equal(1, plane.MmoneyDestory);
		Assert.Equal(1, NPCMgr.VehiclesDestroyed);
	}

	[Fact]
	public void AWreckTakesNoMoreHitsSoItDiesOnce()
	{
		if (Game.Isolate()) return;
		Fly();
		Host.Run(1f);
		NPCCtl infantry = Unit(0);
		int destroyed = TagMgr.AirplaneCtl.MmoneyDestory;
		int score = TagMgr.NPCMgr.DScore;
		// A ram and a power-up touching the wreck both deal this killing blow.
		infantry.CheckHP(100000, -1, false);
		infantry.CheckHP(100000, -1, false);
		Assert.Equal(destroyed + 1, TagMgr.AirplaneCtl.MmoneyDestory);
		Assert.Equal(score + 10, TagMgr.NPCMgr.DScore);
		Assert.Equal(1, NPCMgr.InfantryKilled);
	}

	[Fact]
	public void MissileCoolDownHoldsTheNextShot()
	{
		if (Game.Isolate()) return;
		Fly();
		Assert.True(RunUntil(() => TagMgr.BtnMissile.gameObject.activeSelf, 30));
		Game.Do("click GameUIMgr InGame_MissileRelease");
		Host.Run(3f);
		int left = TagMgr.AirplaneCtl.missileCnt;
		Assert.True(left > 1);
		Game.Do("click GameUIMgr InGame_MissilePress");
		Assert.Equal(left - 1, TagMgr.AirplaneCtl.missileCnt);
		Assert.Equal((left - 1).ToString(), TagMgr.BtnMissile.cnt.text);
		Host.Run(1f);
		Assert.Equal(left - 1, TagMgr.AirplaneCtl.missileCnt);
		Host.Run(1f);
		Assert.Equal(left - 2, TagMgr.AirplaneCtl.missileCnt);
	}

	[Fact]
	public void CoinAndLootMoneyReachTheResults()
	{
		if (Game.Isolate()) return;
		Fly();
		AirplaneCtl plane = TagMgr.AirplaneCtl;
		Unit(0).item_ConsumableIdx = 0;
		int coins = plane.Mmoney;
		Assert.True(RunUntil(() => plane.Mmoney > coins, 15));
		Assert.Equal(coins + 1, plane.Mmoney);
		Assert.Equal(plane.Mmoney.ToString(), TagMgr.UIGame.missionMoney.text);
		// The supply crate the infantry carried pays its M.
		Assert.Equal(50, plane.MmoneyItem);
		int before = Constant.Instance.userM;
		plane.hp = 0;
		Assert.True(RunUntil(() => TagMgr.GameUIMgr.landing.activeSelf, 10));
		int mm = plane.Mmoney + plane.MmoneyDestory + plane.MmoneyItem;
		Assert.Equal(mm.ToString("#,###"), TagMgr.Landing.M.text);
		Assert.Equal(before + mm, Constant.Instance.userM);
	}
}
