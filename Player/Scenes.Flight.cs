// The scenes of the build (see Scenes.cs): the flight: the bullet, pick-up and fighter prefabs and the map segments.
using System;
using UnityEngine;

public static partial class Scenes
{
	static void DropItemMgrScene()
	{
		GameObject go = Root("DropItemMgr", "DropItemMgr");
		DropItemMgr mgr = go.AddComponent<DropItemMgr>();
		// One a pick-up index (coins 23-25, power-ups 30-38); AddCnt counts loot by item row in as many.
		mgr.Objects = Prefabs("DropItem", 39, (i, p) => Pickup(p, i));
	}

	// A pick-up: a trigger sphere that the plane flies into.
	static void Pickup(GameObject p, int tableIndex)
	{
		p.tag = "DropItemCtl";
		SphereCollider c = p.AddComponent<SphereCollider>();
		c.isTrigger = true;
		c.radius = 3;
		p.AddComponent<DropItemCtl>().tableIndex = tableIndex;
	}

	static void BulletMgrScene()
	{
		GameObject go = Root("BulletMgr", "BulletMgr");
		BulletMgr mgr = go.AddComponent<BulletMgr>();
		// 0-4 the shots (BULLET_000-004), 20-27 the power-ups a jump map's end drops (BulletMgr.ITEM_TYPE).
		mgr.Objects = Prefabs("Bullet", 28, (i, p) =>
		{
			if (i >= (int)BulletMgr.ITEM_TYPE.SPEEDUP)
			{
				Pickup(p, i + 10);
				return;
			}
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
			// A moving body, so that it meets the units (AirplaneCtl.Start freezes it).
			p.AddComponent<Rigidbody>();
			// Steady flight plays the looping Idle clip, which a dodge waits for.
			p.AddComponent<Animation>().clip = new AnimationClip { name = "Idle", wrapMode = WrapMode.Loop };
			p.AddComponent<AudioSource>();
			p.AddComponent<AirplaneCtl>();
		});
	}

	// A map segment 2000 long: its start point, ground, the objects that GameStart wakes (a few
	// NPCs) and the trigger at its end that streams in the next one.
	static void Segment(int n)
	{
		GameObject root = Child(null, "Segment" + n, typeof(MapInit));
		// Out of the way until LoadNextTileSet puts it at the end of the last one.
		root.transform.position = new Vector3(0, -10000, 0);
		GameObject start = Child(root, "StartPoint", typeof(StartPoint));
		start.transform.localPosition = new Vector3(0, 30, 0);
		GameObject ground = Child(root, "Ground", typeof(GroundCtl));
		ground.tag = "Terrain";
		// The ground under the lanes, where bombs aim and land.
		BoxCollider land = ground.AddComponent<BoxCollider>();
		land.center = new Vector3(0, -16, 1000);
		land.size = new Vector3(400, 2, 2000);
		Child(ground, "w1_w00_0", typeof(MeshRenderer));
		Child(ground, "w1_w00_1", typeof(MeshRenderer));
		GameObject objects = Child(root, "ObjectCtl", typeof(ObjectCtl));
		// Both camps' infantry, tank and plane, one a lane at the plane's height, each with its supply
		// truck (NPC rows 0-2 and 7 camp 2, 3-5 and 6 camp 1): the fighter's camp, known only later,
		// decides which are its foes. The camps stand out of each other's range.
		int[] rows = { 0, 1, 2, 7, 3, 4, 5, 6 };
		for (int i = 0; i < rows.Length; i++)
		{
			Unit(objects, rows[i], new Vector3(new[] { 0, -20, 20, 20 }[i % 4], 0, i < 4 ? 300 + 300 * i : 1500 + 150 * (i - 4)));
		}
		// The tutorial's segment: four more of each camp's infantry down the middle lane, so that five
		// can carry the supply crates of mission 180/181's goal (NPCMgr.SetDropItem picks them).
		for (int i = 0; MainUIMgr.isTutorial && i < 8; i++)
		{
			Unit(objects, rows[i / 4 * 4], new Vector3(0, 0, (i < 4 ? 400 : 1600) + 100 * (i % 4)));
		}
		// Pick-ups along the middle lane: coins, then missiles, bombs, the magnet, fuel and a shield;
		// in the right lane the super jump and the super fly.
		int[] items = { 23, 23, 23, 36, 37, 24, 31, 25, 25, 38, 33, 34, 35 };
		for (int i = 0; i < items.Length; i++)
		{
			GameObject item = Child(objects, "DropItem" + items[i]);
			item.transform.localPosition = i < 11 ? new Vector3(0, 0, 100 + 40 * i) : new Vector3(20, 0, 200 + 100 * (i - 11));
			Pickup(item, items[i]);
		}
		GameObject loader = Child(root, "MapLoader");
		loader.transform.localPosition = new Vector3(0, 0, 1000);
		loader.AddComponent<BoxCollider>().size = new Vector3(400, 400, 10);
		loader.GetComponent<BoxCollider>().isTrigger = true;
		loader.AddComponent<MapLoader>().sizeX = 2000;
	}

	// A unit of the NPC table's row, standing where the segment places it.
	static void Unit(GameObject objects, int row, Vector3 position)
	{
		GameObject npc = Child(objects, "NPC" + row);
		npc.transform.localPosition = position;
		npc.AddComponent<SphereCollider>().radius = 6;
		npc.AddComponent<Rigidbody>().isKinematic = true;
		npc.AddComponent<Animator>();
		npc.AddComponent<NPCCtl>().tableIndex = row;
	}

	// A bonus map (JUMP, SUPERFLY_00), moved to the plane when the bonus starts: the trigger at its
	// end, and the three lane points half-way (children of a jump map's end) where it drops a power-up.
	static void BonusMap(string name, Type init, Type end, float length)
	{
		GameObject root = Child(null, name, init);
		GameObject trigger = Child(root, "End");
		trigger.transform.localPosition = new Vector3(0, 0, length);
		BoxCollider box = trigger.AddComponent<BoxCollider>();
		box.size = new Vector3(400, 400, 10);
		box.isTrigger = true;
		MapJumpEnd jump = trigger.AddComponent(end) as MapJumpEnd;
		if (jump != null)
		{
			jump.left.localPosition = new Vector3(-20, 0, -length / 2);
			jump.center.localPosition = new Vector3(0, 0, -length / 2);
			jump.right.localPosition = new Vector3(20, 0, -length / 2);
		}
	}
}
