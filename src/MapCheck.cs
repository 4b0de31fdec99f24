/*
 * On the first airplane trigger contact, copies its SceneName into GameMgr.SceneName; later
 * contacts are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MapCheck : MonoBehaviour {
	private bool isLoadingStart;

	public string SceneName = string.Empty;
	void OnTriggerEnter(Collider collider)
	{
		if (isLoadingStart)
			return;

		if (TagMgr.isAirplane(collider.tag))
		{
			isLoadingStart = true;
			TagMgr.GameMgr.SceneName = SceneName;
		}
		
	}
}
