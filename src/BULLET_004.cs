/*
폭탄
*/
using UnityEngine;

public class BULLET_004 : BulletBase
{
	/// <summary>
	/// Phases: isStart until the bomb nears its target, isEnd while endTime (2 s) counts down,
	/// isDie once removal is scheduled one second later.
	/// </summary>
	bool isEnd = false;
	bool isDie = false;
	float startDis = 20;
	
	bool isStart = true;
	
	float endTime= 2;
	
	float up = 60;
	float forward = -20;
	
	Vector3 Rot = new Vector3( 65,
				                0,
				                0);
	
	float rotationDamping = 20;
	float positionDamping = 20;
	
	protected void Start ()
	{
		base.Start();
	}
	
	protected void Update () 
	{
		// After isDie is set, base movement and lifetime countdown stop, so the bomb holds still
		// until it is destroyed.
		if( isDie == false )
		{
			base.Update();
		}
		
		if( isStart == true )
		{
			// Within startDis (20 units) of the bomb target, the collider grows to the blast
			// radius and the countdown begins.
			if( Vector3.Distance(TagMgr.AirplaneCtl.bombTargetBackup.transform.position, transform.position) < startDis )
			{
				isStart = false;
				isEnd = true;
				gameObject.GetComponent<SphereCollider>().radius = (float)(TagMgr.AirplaneCtl.BombDRadius());
			}
		}
		
		
		if( isEnd == true )
		{
			endTime -= Time.deltaTime;
			
			if( endTime < 0 )
			{
				isDie = true;
				DestroyObject(gameObject, 1);
			}
		}
	}
	
	protected void CollisionEnter (string name, GameObject o)
	{
		// Terrain shakes the camera, spawns effect 12 and removes the bomb; an NPC on another
		// layer gets the same shake and effect, but the bomb lives on.
		if( TagMgr.isTerrain(name) == true || (TagMgr.isNPC(name) == true && gameObject.layer != o.layer ))
		{
			if( TagMgr.isTerrain(name) == true )
			{
				TagMgr.CameraCtl.SetShakeUpDown(0.5f);
				TagMgr.EffectMgr.Create(12, transform.position);

				isDie = true;
				DestroyObject(gameObject, 1);
			}
			else if( TagMgr.isNPC(name) == true && gameObject.layer != o.layer )
			{
				TagMgr.CameraCtl.SetShakeUpDown(0.5f);
				TagMgr.EffectMgr.Create(12, transform.position);
			}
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
