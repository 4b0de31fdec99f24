/*
 * Straight-flying bullet that writes a log line from Start, Update and each contact in debug
 * builds, then defers to BulletBase, passing contact tags on to the base single-argument hook.
 */
using UnityEngine;

public class BULLET_002 : BulletBase 
{

	protected void Start ()
	{
		if( Debug.isDebugBuild )
			Debug.Log("Start() " + gameObject.name);
		base.Start();
	}
	
	protected void Update () 
	{
		if( Debug.isDebugBuild )
			Debug.Log("Update() " + gameObject.name);
		base.Update();
	}
	
	protected void CollisionEnter (string name, GameObject o)
	{
		if( Debug.isDebugBuild )
			Debug.Log("OnCollisionEnter() " + gameObject.name);
		CollisionEnter(name);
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
