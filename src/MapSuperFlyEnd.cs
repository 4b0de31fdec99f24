/*
 * On the first airplane contact, destroys the current super-fly map, ends super fly and loads a
 * fresh one with a coroutine run on the airplane.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapSuperFlyEnd : MonoBehaviour {

	
	
	private bool isLoadingStart;
	
	

	void OnTriggerEnter(Collider collider)
	{
		if (isLoadingStart)
			return;
		
		if (TagMgr.isAirplane(collider.tag))
		{
			isLoadingStart = true;

	
			DestroyObject(MapMgr.nowMapSuperFly.gameObject);
			MapMgr.nowMapSuperFly = null;
			TagMgr.AirplaneCtl.SetSuperFly(false);


			TagMgr.AirplaneCtl.StartCoroutine(MapMgr.Instance.LoadSuperFlyMap());
			
		}
	}

}
