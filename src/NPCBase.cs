/*
 * Base class for NPCs that are hit by bullets through either a trigger or a collision. An NPC with
 * table index 85 loses 20 hp per hit and shows a hit effect until its hp reaches 0. Any other NPC
 * dies on the first hit. Every kill is counted in NPCMgr and spawns a death effect.
 */
using UnityEngine;

public class NPCBase : MonoBehaviour {
	protected NPCCtl	npcCtl;

	protected void Start () {
		npcCtl = gameObject.GetComponent<NPCCtl>();
	}
	
	protected void Update () {
	}




	protected void CollisionEnter(string name)
	{
		if (TagMgr.isBullet(name))
		{
			if (npcCtl.tableIndex == 85)
			{
				npcCtl.hp -= 20;
				if (npcCtl.hp <= 0)
				{
					TagMgr.NPCMgr.AddCnt(npcCtl.tableIndex);
					DestroyObject(gameObject);
					TagMgr.EffectMgr.Create(5, transform.position);
				}
				else
				{
					TagMgr.EffectMgr.Create(20, transform.position);
				}
			}
			else
			{
				TagMgr.NPCMgr.AddCnt(npcCtl.tableIndex);
				DestroyObject(gameObject);
				TagMgr.EffectMgr.Create(0, transform.position);
			}
			

		}
		
	}

	protected void OnTriggerEnter(Collider other)
	{
		CollisionEnter(other.transform.tag);
		
	}

	protected void OnCollisionEnter(Collision other)
	{
		CollisionEnter(other.transform.tag);
		
	}
	

}
