/*
 * BulletCtl holds a bullet's tuning values and, in Start, adds the BulletBase subclass chosen by
 * tableIndex; that component reads speed, deleteTime and Range back from BulletCtl each frame.
 * BulletBase itself moves the bullet along a direction fixed at spawn and destroys it when
 * deleteTime runs out.
 */
using UnityEngine;

public class BulletBase : MonoBehaviour
{
	protected BulletCtl bulletCtl;
	protected Vector3 trans;
	
	protected void Start()
	{
		bulletCtl = gameObject.GetComponent<BulletCtl>();
			
		// Vector3 copy taken once, so later airplane turns don't bend the path; Translate applies
		// it in the bullet's own local space.
		trans = TagMgr.AirplaneMgr.transform.forward;
	}
	
	protected void Update()
	{
		transform.Translate( trans * bulletCtl.speed * Time.deltaTime );

		bulletCtl.deleteTime -=  Time.deltaTime;
		if( bulletCtl.deleteTime < 0 )
		{
			DestroyObject(gameObject);	
		}
	}
	
	protected void CollisionEnter (string name)
	{
		// override!
	}

	protected void OnTriggerEnter(Collider other)
	{
		CollisionEnter(  other.transform.tag);
	}
	
	protected void OnCollisionEnter(Collision other)
	{
		CollisionEnter(  other.transform.tag);
	}
}
public class BulletCtl : MonoBehaviour
{
	protected BulletBase bulletBase;
	
	public enum TABLEINDEX
	{
		None = -1,
		BULLET_000 = 0,
		BULLET_001,
		BULLET_002,
		BULLET_003,
		BULLET_004,
		
		Count,
	}; 	
	
	public int 		tableIndex = -1;
	public float	speed = 200;
	public float	deleteTime = 10;
	public int		subHp = 0;
	public float	Range = -1;
	public float rocketAddForce = 10;
	
	void Awake() 
	{
		// A soundEffect of 0 strips the AudioSource from the bullet.
		if( TableMgr.soundEffect == 0 )
		{
			AudioSource a = gameObject.GetComponent<AudioSource>();
			if( a != null )
			{
				DestroyObject(a);
			}
		}
	}

	void Start()
	{
		// Values outside -1..4 match no case, so no behaviour component is added.
		switch( (TABLEINDEX) tableIndex)
		{
			case TABLEINDEX.BULLET_000:
				bulletBase = gameObject.AddComponent<BULLET_000>();
				break;
			case TABLEINDEX.BULLET_001:
				bulletBase = gameObject.AddComponent<BULLET_001>();
				break;
			case TABLEINDEX.BULLET_002:
				bulletBase = gameObject.AddComponent<BULLET_002>();
				break;
			case TABLEINDEX.BULLET_003:
				bulletBase = gameObject.AddComponent<BULLET_003>();
				break;
			case TABLEINDEX.BULLET_004:
				bulletBase = gameObject.AddComponent<BULLET_004>();
				break;
			case TABLEINDEX.None:
				bulletBase = gameObject.AddComponent<BulletBase>();
				break;
		}
	}	
}
