/*
 * Publishes its transform as GameMgr.startPoint, which GameMgr.Loading waits for and uses to place
 * the airplane.
 */
using UnityEngine;

public class StartPoint : MonoBehaviour {
	void Start()
	{
		GameMgr.startPoint = this.transform;
	}
}
