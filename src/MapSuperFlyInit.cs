/*
 * Registers itself as MapMgr.nowMapSuperFly, which LoadSuperFlyMap waits for.
 */
using UnityEngine;

public class MapSuperFlyInit : MonoBehaviour {
	
	void Start()
	{
		MapMgr.nowMapSuperFly = this;
	}	
}
