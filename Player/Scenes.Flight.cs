// The scenes of the build (see Scenes.cs): the flight: the bullet, pick-up and fighter prefabs and the map segments.
using System;
using UnityEngine;

public static partial class Scenes
{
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
		GameObject loader = Child(root, "MapLoader");
		loader.transform.localPosition = new Vector3(0, 0, 1000);
		loader.AddComponent<BoxCollider>().size = new Vector3(400, 400, 10);
		loader.GetComponent<BoxCollider>().isTrigger = true;
		loader.AddComponent<MapLoader>().sizeX = 2000;
	}
}
