/*
 * Acts as a trigger at a tile set. On the first airplane contact, it adds 4 to the speed and
 * resets damage for the first 10 passes, stores this tile's size and height for MapMgr, and loads
 * the next tile set.
 */
using UnityEngine;

public class MapLoader : MonoBehaviour {
	
	private bool isLoadingStart;

	public string SceneName = string.Empty;

	public float sizeX = 2000f;
	public float posY;
	void OnTriggerEnter(Collider collider)
	{
		if (isLoadingStart)
			return;
		
		if (TagMgr.isAirplane(collider.tag))
		{
			isLoadingStart = true;

			if (TagMgr.AirplaneCtl.c < 10)
			{
				TagMgr.AirplaneCtl.speed += 4;
				TagMgr.AirplaneCtl.DamageReSet();
			}
			TagMgr.AirplaneCtl.c++;

			MapMgr.sizeXBackup = sizeX;
			MapMgr.posYBackup = posY;
			StartCoroutine(MapMgr.Instance.LoadNextTileSet(SceneName));

		}
		
	}
}
