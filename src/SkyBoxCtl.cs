/*
 * Each frame turns this object to the plane's m_vRot pitch and yaw, with roll zero.
 */
using UnityEngine;

public class SkyBoxCtl : MonoBehaviour 
{
	public int tableIndex = -1;

	void Update () {

		transform.rotation = Quaternion.Euler(TagMgr.AirplaneCtl.m_vRot.x, TagMgr.AirplaneCtl.m_vRot.y, 0);
	}
}
