/*
 * TakeOff boots the game, taps the touch screen and steps simulated time past the help overlay,
 * then hands back the plane. The tests steer it with typed swipes and keys. They check forward
 * motion, three-lane steering, hp spent as fuel per unit of z flown, and a MapLoader streaming in
 * the next segment and raising speed. They also check the dodge gate and the super-jump and
 * super-fly pick-ups, which add speed and show their map until the boost ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FlightTests
{
	// Boots to the menu, taps the screen and waits out the help overlay, until the plane flies.
	static AirplaneCtl TakeOff()
	{
		Game.Boot();
		Game.Do("click MainUIMgr TouchScreen_GameStar");
		Host.Run(4f);
		return TagMgr.AirplaneCtl;
	}

	static bool FlyUntil(System.Func<bool> done)
	{
		// Steps 0.1 s at most 300 times, so a condition gets 30 simulated seconds; the final check
		// is returned so a timeout fails the caller's assert instead of throwing here.
		for (int i = 0; i < 300 && !done(); i++)
		{
			Host.Run(0.1f);
		}
		return done();
	}

	[Fact]
	public void TapStartsTheFlightAndSwipesMoveOneLaneWithinThree()
	{
		if (Game.Isolate()) return;
		AirplaneCtl plane = TakeOff();
		Assert.True(TagMgr.GameUIMgr.inGame.activeSelf);
		Assert.False(TagMgr.GameMgr.isPause);
		float z = plane.transform.position.z;
		Host.Run(1f);
		Assert.True(plane.transform.position.z > z + 5, "z " + z + " -> " + plane.transform.position.z);

		// Lanes sit at x -20, 0 and 20: one left swipe from the middle reaches -20 and a second
		// stays there, then two right swipes plus RightArrow go -20 to 0 to 20 and hold at 20.
		Game.Do("swipe left");
		Host.Run(1f);
		Assert.Equal(-20f, plane.transform.position.x, 0);
		Game.Do("swipe left");
		Host.Run(1f);
		Assert.Equal(-20f, plane.transform.position.x, 0);
		Game.Do("swipe right");
		Game.Do("swipe right");
		Game.Do("key RightArrow");
		Host.Run(1f);
		Assert.Equal(20f, plane.transform.position.x, 0);
		// The minimap shows the plane's marker.
		Assert.True(TagMgr.Map.mapbg.transform.Find("mark(Clone)").gameObject.activeSelf);
		// The aim marker eases toward the fire point's place on the screen, in pixels.
		Host.Run(5f);
		Vector3 fire = TagMgr.GameUICam.WorldToScreenPoint(plane.w1_plane_dy_fire01.position);
		Assert.InRange(TagMgr.Ami.transform.localPosition.x, fire.x - 10f, fire.x + 10f);
	}

	[Fact]
	public void HPBurnsAsFuelWithTheDistanceFlown()
	{
		if (Game.Isolate()) return;
		AirplaneCtl plane = TakeOff();
		float hp = plane.hp;
		float z = plane.transform.position.z;
		Host.Frame();
		Assert.True(plane.transform.position.z > z);
		// Over one frame the hp lost equals the z distance covered, to three decimals; moving 2.5
		// units costs 2.5 hp.
		Assert.Equal(plane.transform.position.z - z, hp - plane.hp, 3);
		Assert.True(TagMgr.AirPlaneHP.fBar.fillAmount < 1f);
	}

	[Fact]
	public void PassingAMapLoaderStreamsInTheNextSegment()
	{
		if (Game.Isolate()) return;
		AirplaneCtl plane = TakeOff();
		int scenes = SceneManager.sceneCount;
		float speed = plane.speed;
		MapLoader loader = MapMgr.mapObj[0].GetComponentInChildren<MapLoader>();
		// Stops 20 units past the loader, or when hp runs out, so the loop cannot spin on a dead
		// plane.
		while (plane.transform.position.z < loader.transform.position.z + 20 && plane.hp > 0)
		{
			Host.Run(1f);
		}
		Assert.Equal(scenes + 1, SceneManager.sceneCount);
		Assert.StartsWith("Segment", SceneManager.GetSceneAt(scenes).name);
		Assert.Equal(2000f, MapMgr.mapObj[1].transform.position.z);
		Assert.Equal(1, plane.c);
		Assert.Equal(speed + 4, plane.speed);
	}

	[Fact]
	public void DodgeOnlyWhileIdlePlays()
	{
		if (Game.Isolate()) return;
		AirplaneCtl plane = TakeOff();
		int dummies = plane.dummyCnt;
		Program.Swipe("left");
		// The first release comes while the swipe plays and spends no dummy; the second, with the
		// plane idle, spends one.
		Game.Do("click GameUIMgr InGame_DummyRelease");
		Assert.Equal(dummies, plane.dummyCnt);
		Game.Do("click GameUIMgr InGame_DummyRelease");
		Assert.Equal(dummies - 1, plane.dummyCnt);
		Assert.True(plane.GetComponent<Animation>().IsPlaying("L360") || plane.isAvoidabilityTime);
	}

	[Fact]
	public void SuperJumpShowsTheJumpMapAndItsTimeoutGivesTheSpeedBack()
	{
		if (Game.Isolate()) return;
		AirplaneCtl plane = TakeOff();
		float speed = plane.speed;
		MapJumpInit map = MapMgr.nowMapJump;
		Assert.False(map.gameObject.activeSelf);
		// The segment's super-jump pick-up, in the right lane.
		Game.Do("swipe right");
		Assert.True(FlyUntil(() => plane.isSuperJump));
		Host.Run(1.5f);
		Assert.Equal(speed + 20, plane.speed);
		Assert.True(map.gameObject.activeSelf);
		Assert.Equal(30f, plane.transform.position.y, 0);
		Assert.True(FlyUntil(() => !plane.isSuperJump));
		Assert.Equal(speed, plane.speed);
		// Unity's overloaded == reports the old jump map as null once it is destroyed, while
		// MapMgr.nowMapJump already holds a new one left hidden.
		Assert.True(map == null);
		Assert.False(MapMgr.nowMapJump.gameObject.activeSelf);
	}

	[Fact]
	public void SuperFlyEndsAtTheEndOfItsMapAndPreloadsTheNextHidden()
	{
		if (Game.Isolate()) return;
		AirplaneCtl plane = TakeOff();
		float speed = plane.speed;
		MapSuperFlyInit map = MapMgr.nowMapSuperFly;
		// Past the super jump, into the right lane to the super-fly pick-up.
		FlyUntil(() => plane.transform.position.z > 210);
		Game.Do("swipe right");
		Assert.True(FlyUntil(() => plane.isSuperFly));
		Host.Run(1f);
		Assert.Equal(speed + 40, plane.speed);
		Assert.True(map.gameObject.activeSelf);
		Host.Run(5f);
		Assert.False(plane.isSuperFly);
		Assert.Equal(speed, plane.speed);
		Assert.True(map == null);
		Assert.False(MapMgr.nowMapSuperFly.gameObject.activeSelf);
	}
}
