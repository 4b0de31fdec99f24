/*
 * Registers itself as MapMgr.nowMapJump, which LoadJumpMap waits for.
 */
using UnityEngine;

public class MapJumpInit : MonoBehaviour {
	
	void Start()
	{
		MapMgr.nowMapJump = this;
	}	
}
