using UnityEngine;

/// <summary>
/// Holds the mission's time left. MissionTimer sets and counts it down, the time item adds to it.
/// </summary>
public class SpotCtl : MonoBehaviour
{
	public float LimitedTime = 0f;

	// Registered in Awake, so MissionTimer.Start finds it.
	void Awake()
	{
		TagMgr.SpotCtl = this;
	}
}
