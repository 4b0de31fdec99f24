/*
 * Scene-persistent prefab factory that instantiates Objects entries by index, logging and
 * returning null for an index outside 0..Objects.Length-1.
 */
using UnityEngine;

public class BulletMgr : MonoBehaviour {
	public enum  ITEM_TYPE {
		SPEEDUP=20,
		MAGNET=21,
		BULLET=22,
		SHIELD=23,
		WINGS=24,
		SKYROC=25,
		ROCKET=26,
		BOOM=27,
	}; 
	
	public GameObject []	Objects;

	void Start () {
		// attach this eobject to the dontdestroyonload type
		DontDestroyOnLoad( gameObject );
	}

	public GameObject Create(int objectIdx, Vector3 pos, Quaternion rot)
	{
		// This overload also rejects an empty slot; the index-only overload below checks just the
		// range.
		if( objectIdx < Objects.Length && objectIdx > -1 &&
			Objects[objectIdx] != null )
		{
			return Instantiate( Objects[objectIdx], pos, rot) as GameObject;
		}

		Debug.Log("BulletMgr Create Idx Error!:: " + objectIdx);	

		return null;
	}

	public GameObject Create(int objectIdx)
	{
		if( objectIdx < Objects.Length && objectIdx > -1 )
		{
			return Instantiate( Objects[objectIdx])  as GameObject;
		}

		Debug.Log("BulletMgr Create Idx Error!:: " + objectIdx);	

		return null;
	}	
}
