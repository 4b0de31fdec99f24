/*
 * Moves the bullet straight ahead through BulletBase; a trigger or physics contact spawns effect
 * 11 on terrain and destroys the bullet when it touches an NPC.
 */
using UnityEngine;

public class BULLET_000 : BulletBase 
{
	protected void Start ()
	{
		base.Start();
	}
	
	protected void Update () 
	{
		base.Update();
	}

	protected void CollisionEnter (string name, GameObject o)
	{
		if( TagMgr.isTerrain(name) == true )
		{
			TagMgr.EffectMgr.Create(11, transform.position);
		}
		if( TagMgr.isNPC(name) )
		{
			DestroyObject(gameObject);
		}
	}

   protected void OnTriggerEnter(Collider other)
    {
		CollisionEnter(  other.transform.tag,other.transform.gameObject);
    }

	protected void OnCollisionEnter(Collision other)
	{
		CollisionEnter(  other.transform.tag, other.transform.gameObject);
	}
}
