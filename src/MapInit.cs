/*
 * Registers its object as MapMgr.nowLoadObj, which LoadNextTileSet picks up.
 */
using UnityEngine;


public class MapInit : MonoBehaviour {

	void Start()
	{
		MapMgr.nowLoadObj = this.gameObject;
	}	
}
