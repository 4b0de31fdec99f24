/*
 * Rocket that flies straight until it is farther than bulletCtl.Range from its spawn point, then
 * drops under gravity with a forward push; its collider uses the airplane's rocket radius, and
 * terrain contact spawns effect 13 and destroys it 0.2 s later.
 */
using UnityEngine;

public class BULLET_003 : BulletBase 
{
	Vector3 startPoint;
	
	protected void Start ()
	{
		base.Start();

		startPoint = gameObject.transform.position;

		gameObject.GetComponent<SphereCollider>().radius = (float)(TagMgr.AirplaneCtl.RocketDRadius());
	}
	
	protected void Update () 
	{
		// Range -1 marks powered flight as over; e.g. with Range 50 the switch happens once the
		// rocket is more than 50 units from startPoint.
		if( bulletCtl.Range != -1 )
		{
			transform.Translate( trans * bulletCtl.speed * Time.deltaTime );

			if( bulletCtl.Range < Vector3.Distance(transform.position, startPoint) )
			{
				bulletCtl.Range = -1;
			
				Rigidbody rigidbody = gameObject.GetComponent<Rigidbody>();
				rigidbody.useGravity = true;
				rigidbody.isKinematic = false;
				rigidbody.AddForce(transform.forward * bulletCtl.speed * bulletCtl.rocketAddForce);
			}
		}

		bulletCtl.deleteTime -=  Time.deltaTime;
		if( bulletCtl.deleteTime < 0 )
		{
			DestroyObject(gameObject);
		}
	}
	
	protected void CollisionEnter (string name, GameObject o)
	{
		if( TagMgr.isTerrain(name) == true )
		{
			TagMgr.EffectMgr.Create(13, transform.position);
			DestroyObject( gameObject, 0.2f );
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
