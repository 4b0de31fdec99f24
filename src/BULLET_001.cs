/*
 * Straight-flying bullet that hands each trigger or physics contact tag to the base CollisionEnter
 * hook and spawns effect 11 on terrain, staying alive until BulletBase's lifetime countdown
 * removes it.
 */
using UnityEngine;

public class BULLET_001 : BulletBase 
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
		CollisionEnter(name);
		if( TagMgr.isTerrain(name) == true )
		{
			TagMgr.EffectMgr.Create(11, transform.position);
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
