/*
 * Draws the minimap. Init creates one hidden mark for each drop item and NPC, and one for the
 * player, all parented to mapbg. Each mark is stored on its owner's mark field. LateUpdate runs
 * every tenth frame. It projects each owner's world x and z onto the map and shows the mark only
 * if the owner is within Range of the player's plane and the projected point lies inside the map
 * bounds. It also moves and turns the player's arrow.
 */
using UnityEngine;

public class Map : MonoBehaviour
{
	public UISprite mapbg;

	public GameObject point1;
	public GameObject point2;
	public GameObject point3;
	public GameObject mark;
	public GameObject missionTarget;

	/// <summary>
	/// World-unit distance from the player's plane beyond which a mark is hidden outright. This is
	/// checked before the map bounds test.
	/// </summary>
	public float Range = 500f;

	void Awake()
	{
		TagMgr.Map = this;
	}

	// Use this for initialization
	void Start()
	{
		TagMgr.Map = this;
		Init();
	}

	/// <summary>
	/// The player's own arrow mark. It is made once in Init, and LateUpdate shows, turns and moves
	/// it; Start calls Init before the first LateUpdate.
	/// </summary>
	GameObject m;
	/// <summary>
	/// Loop index shared by Init and LateUpdate rather than a local variable.
	/// </summary>
	int i;
	
	public void Init()
	{
		// Marks are created at the origin and parented to the map background with unit scale, so
		// localPosition is in map units. They stay hidden until LateUpdate places them.
		m = (GameObject)Instantiate(mark, Vector3.zero, Quaternion.identity);
		m.transform.parent = mapbg.transform;
		m.transform.localScale = Vector3.one;
		m.SetActive(false);
		
		for (i = 0; i < TagMgr.DropItemMgr.dropItem.Count; i++)
		{
			AddDropItem(TagMgr.DropItemMgr.dropItem[i]);
		}
		
		for (i = 0; i < TagMgr.NPCMgr.npc0.Count; i++)
		{
			AddNpc0(TagMgr.NPCMgr.npc0[i]);
		}
		
		for (i = 0; i < TagMgr.NPCMgr.npc1.Count; i++)
		{
			AddNpc1(TagMgr.NPCMgr.npc1[i]);
		}
		
		for (i = 0; i < TagMgr.NPCMgr.npc2.Count; i++)
		{
			AddNpc2(TagMgr.NPCMgr.npc2[i]);
		}
	}
	
	public void AddDropItem(DropItemCtl d)
	{
		d.mark = (GameObject)Instantiate(point3, Vector3.zero, Quaternion.identity);
		d.mark.transform.parent = mapbg.transform;
		d.mark.transform.localScale = Vector3.one;
		d.mark.SetActive(false);
	}
	
	public void AddNpc0(NPCCtl n)
	{
		// NPCs of class IDX16 get no mark, and n.mark is left untouched; LateUpdate skips any NPC
		// whose mark is null.
		if (!n.isClass(NPCCtl.CLASS_IDX.IDX16))
		{
			// An NPC with an icon is drawn as a mission target. This list never uses point1,
			// unlike AddNpc1 and AddNpc2.
			if (n.icon != null)
			{
				n.mark = (GameObject)Instantiate(missionTarget, Vector3.zero, Quaternion.identity);
			}
			else
			{
				n.mark = (GameObject)Instantiate(point2, Vector3.zero, Quaternion.identity);
			}
			
			n.mark.transform.parent = mapbg.transform;
			n.mark.transform.localScale = Vector3.one;
			n.mark.SetActive(false);
		}
	}
	
	public void AddNpc1(NPCCtl n)
	{
		if (!n.isClass(NPCCtl.CLASS_IDX.IDX16))
		{
			if (n.icon != null)
			{
				n.mark = (GameObject)Instantiate(missionTarget, Vector3.zero, Quaternion.identity);
			}
			else
			if (TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].Group == TableMgr.npc[n.tableIndex].Group)
			{
				// Reached when the NPC has no icon and its table Group equals the Group of the
				// player's fighter entry. Same-group NPCs get point1, and all others get point2.
				n.mark = (GameObject)Instantiate(point1, Vector3.zero, Quaternion.identity);
			}
			else
			{
				n.mark = (GameObject)Instantiate(point2, Vector3.zero, Quaternion.identity);
			}
			
			n.mark.transform.parent = mapbg.transform;
			n.mark.transform.localScale = Vector3.one;
			n.mark.SetActive(false);
		}
	}
	
	public void AddNpc2(NPCCtl n)
	{
		if (!n.isClass(NPCCtl.CLASS_IDX.IDX16))
		{
			if (n.icon != null)
			{
				n.mark = (GameObject)Instantiate(missionTarget, Vector3.zero, Quaternion.identity);
			}
			else
			if (TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].Group == TableMgr.npc[n.tableIndex].Group)
			{
				n.mark = (GameObject)Instantiate(point1, Vector3.zero, Quaternion.identity);
			}
			else
			{
				n.mark = (GameObject)Instantiate(point2, Vector3.zero, Quaternion.identity);
			}
			
			n.mark.transform.parent = mapbg.transform;
			n.mark.transform.localScale = Vector3.one;
			n.mark.SetActive(false);
		}
	}
	
	/// <summary>
	/// Takes a mark's map-local position and is true only strictly inside x 5 to 195 and y -195 to
	/// -5. With the one-tenth scaling this is world x and z between 50 and 1950. For example, world
	/// (1000, 500) gives (100, -50), which passes.
	/// </summary>
	bool isRange(Vector3 v)
	{
		if (v.x > 5f && v.x < 195f &&
		    v.y > -195f && v.y < -5f)
		{
		    return true;
		}
		
		// 딜레이 줄이기 위해 range를 벗어나면 아에 비활성화 하는 방식으로 간다.
		return false;
	}
	
	void LateUpdate()
	{
		if (TagMgr.GameMgr.isPause) return;
		
		// Marks refresh only on frames whose count is a multiple of ten, e.g. 10, 20, 30; the
		// player's arrow also moves only on those frames.
		if (Time.frameCount % 10 != 0) return;
		
		
		for (i = 0; i < TagMgr.DropItemMgr.dropItem.Count; i++)
		{
			if (TagMgr.DropItemMgr.dropItem[i].mark != null)
			{
				// Vector3.Distance is full 3D, so a difference in height counts toward Range too.
				if (Range > Vector3.Distance(TagMgr.AirplaneCtl.transform.position, TagMgr.DropItemMgr.dropItem[i].transform.position))
				{
					// World x maps to map x and world z to negative map y, both at one tenth
					// scale: world (300, y, 800) becomes (30, -80, 0), which isRange accepts.
					TagMgr.DropItemMgr.dropItem[i].mark.transform.localPosition = new Vector3(TagMgr.DropItemMgr.dropItem[i].transform.position.x / 10f, -(TagMgr.DropItemMgr.dropItem[i].transform.position.z / 10f), 0f);
					TagMgr.DropItemMgr.dropItem[i].mark.SetActive(isRange(TagMgr.DropItemMgr.dropItem[i].mark.transform.localPosition));
				}
				else
				{
					TagMgr.DropItemMgr.dropItem[i].mark.SetActive(false);
				}
			}
		}
		
		for (i = 0; i < TagMgr.NPCMgr.npc0.Count; i++)
		{
			// Null NPC entries are skipped here, whereas the drop item loop checks only the mark.
			if (TagMgr.NPCMgr.npc0[i] != null && TagMgr.NPCMgr.npc0[i].mark != null)
			{
				if (Range > Vector3.Distance(TagMgr.AirplaneCtl.transform.position, TagMgr.NPCMgr.npc0[i].transform.position))
				{
					TagMgr.NPCMgr.npc0[i].mark.transform.localPosition = new Vector3(TagMgr.NPCMgr.npc0[i].transform.position.x / 10f, -(TagMgr.NPCMgr.npc0[i].transform.position.z / 10f), 0f);
					TagMgr.NPCMgr.npc0[i].mark.SetActive(isRange(TagMgr.NPCMgr.npc0[i].mark.transform.localPosition));
				}
				else
				{
					TagMgr.NPCMgr.npc0[i].mark.SetActive(false);
				}
			}
		}
		
		for (i = 0; i < TagMgr.NPCMgr.npc1.Count; i++)
		{
			if (TagMgr.NPCMgr.npc1[i] != null && TagMgr.NPCMgr.npc1[i].mark != null)
			{
			    if (Range > Vector3.Distance(TagMgr.AirplaneCtl.transform.position, TagMgr.NPCMgr.npc1[i].transform.position))
				{
					TagMgr.NPCMgr.npc1[i].mark.transform.localPosition = new Vector3(TagMgr.NPCMgr.npc1[i].transform.position.x / 10f, -(TagMgr.NPCMgr.npc1[i].transform.position.z / 10f), 0f);
					TagMgr.NPCMgr.npc1[i].mark.SetActive(isRange(TagMgr.NPCMgr.npc1[i].mark.transform.localPosition));
				}
				else
				{
					TagMgr.NPCMgr.npc1[i].mark.SetActive(false);
				}
			}
		}
		
		for (i = 0; i < TagMgr.NPCMgr.npc2.Count; i++)
		{
			if (TagMgr.NPCMgr.npc2[i] != null && TagMgr.NPCMgr.npc2[i].mark != null)
			{
				if (Range > Vector3.Distance(TagMgr.AirplaneCtl.transform.position, TagMgr.NPCMgr.npc2[i].transform.position))
				{
					TagMgr.NPCMgr.npc2[i].mark.transform.localPosition = new Vector3(TagMgr.NPCMgr.npc2[i].transform.position.x / 10f, -(TagMgr.NPCMgr.npc2[i].transform.position.z / 10f), 0f);
					TagMgr.NPCMgr.npc2[i].mark.SetActive(isRange(TagMgr.NPCMgr.npc2[i].mark.transform.localPosition));
				}
				else
				{
					TagMgr.NPCMgr.npc2[i].mark.SetActive(false);
				}
			}
		}
		
		
		// Unlike the other marks, the arrow is shown with no Range or bounds test.
		m.SetActive(true);
		// The arrow turns about the map's z axis by the plane's yaw less 180 degrees, e.g. a yaw
		// of 90 gives -90.
		m.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, TagMgr.AirplaneCtl.transform.localEulerAngles.y - 180f));
		m.transform.localPosition = new Vector3(TagMgr.AirplaneCtl.transform.position.x / 10f, -(TagMgr.AirplaneCtl.transform.position.z / 10f), 0f);
	}
}
