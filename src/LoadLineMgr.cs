/*
 * While the game is not paused, keeps this object on the z axis at the airplane's z position.
 */
using UnityEngine;

public class LoadLineMgr : MonoBehaviour {
	void LateUpdate () {
		if(TagMgr.GameMgr == null)
			return;

		if (TagMgr.GameMgr.isPause)
			return;

		if(TagMgr.AirplaneCtl != null)
			transform.position = new Vector3(0f, 0f, TagMgr.AirplaneCtl.transform.position.z);

	}

}
