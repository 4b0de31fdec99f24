/*
 * A lazily created singleton that loads map scenes additively and keeps the shared map state in
 * statics. LoadNextTileSet frees the mapObj slot it will reuse, loads a random scene, and takes
 * the object that scene's MapInit registered. It places that object further along z by the running
 * total of tile sizes. Jump and super-fly maps are loaded only while their slot is empty and are
 * left inactive; their Init components fill nowMapJump and nowMapSuperFly. InitTileSet clears the
 * tile state before a run, and GameStart resets the mission UI and timers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.SceneManagement;

using AssemblyCSharp;


/// <summary>
/// Deriving from UnityEngine.Object gives access to the static Destroy used below; the instance
/// comes from new, not from a GameObject.
/// </summary>
public class MapMgr : Object
{
	private static MapMgr instance = null;
	public static MapMgr Instance
	{
		get
		{
			if (null == instance)
			{
				instance = new MapMgr();
			}
			return instance;
		}
	}

	private MapMgr()
	{
	}

	private int tileSetMax = 42;
	private string levelname = string.Empty;
	public static float sizeX = 0f;
	public static float posY = 0f;
	/// <summary>
	/// Two slots used in turn, chosen by currentIdx % 2, so at most two tile objects are held here
	/// at once.
	/// </summary>
	public static GameObject[] mapObj = new GameObject[2];
	public static string[] sceenName = new string[2];

	public static int currentIdx = 0;
	public static float sizeXBackup = 0f;
	public static float posYBackup = 0f;

	public static float currentSize = 0f;
	public static string currentSceneName = null;

	public static GameObject nowLoadObj = null;

	public static ObjectCtl objectCtl = null;

	public static GroundCtl groundCtl = null;

	public static MapJumpInit nowMapJump = null;

	public static MapSuperFlyInit nowMapSuperFly = null;

	public static int GatCurrentIdx()
	{
		return currentIdx;
	}

	public string GetLevelName()
	{
		return levelname;
	}

	public bool isFlyLevel()
	{
		// True when levelname starts with "Fly".
		return (levelname.Length > 2 && levelname[0] == 'F' && levelname[1] == 'l' && levelname[2] == 'y');
	}

	public IEnumerator LoadJumpMap()
	{
		if (null == nowMapJump)
		{
			AsyncOperation async = SceneManager.LoadSceneAsync("JUMP", LoadSceneMode.Additive);
			yield return async;

			// MapJumpInit.Start sets nowMapJump from the loaded scene, so this waits for it, then
			// hides the map.
			while (null == nowMapJump)
			{
				yield return true;
			}
			nowMapJump.gameObject.SetActive(false);
		}
	}

	public IEnumerator LoadSuperFlyMap()
	{
		if (null == nowMapSuperFly)
		{
			AsyncOperation async = SceneManager.LoadSceneAsync(TagMgr.GameMgr.SceneSuperFly, LoadSceneMode.Additive);
			yield return async;

			while (null == nowMapSuperFly)
			{
				yield return true;
			}
			nowMapSuperFly.gameObject.SetActive(false);
		}
	}

	public IEnumerator LoadNextTileSet(string sceneName)
	{
		if (mapObj[currentIdx % mapObj.Length] != null)
		{
			Destroy(mapObj[currentIdx % mapObj.Length]);
			mapObj[currentIdx % mapObj.Length] = null;
		}
		// The int overload of Random.Range excludes the upper bound, so any build index from 12 to
		// the last scene can be chosen, and scenes below 12 never are.
		int levelNumber = Random.Range(12, SceneManager.sceneCountInBuildSettings);
		Debug.Log("levelNumber : " + levelNumber);
		Debug.Log("SceneManager.sceneCount : " + SceneManager.sceneCountInBuildSettings);
		AsyncOperation async = SceneManager.LoadSceneAsync(levelNumber, LoadSceneMode.Additive);
		yield return async;

		yield return nowLoadObj;


		sizeX = sizeXBackup;
		posY = posYBackup;

		// Example: the first load after InitTileSet adds 0 and places the tile at z 0. If that
		// tile's MapLoader then stores 2000, the next tile goes to z 2000, and the one after that
		// to 4000.
		currentSize += sizeX;

		objectCtl = nowLoadObj.GetComponentInChildren<ObjectCtl>();
		groundCtl = nowLoadObj.GetComponentInChildren<GroundCtl>();


		nowLoadObj.transform.position = new Vector3(0, posY, currentSize);
		// The object slot and the name slot share one index; currentIdx then advances so the next
		// load refills the other slot.
		mapObj[(currentIdx % mapObj.Length)] = nowLoadObj;
		sceenName[(currentIdx % mapObj.Length)] = currentSceneName;
		nowLoadObj = null;
		currentIdx++;

		TagMgr.SkyBoxMgr.Create(0);

	}


	public void GameStart()
	{

		// objectCtl comes from the latest tile load, so a tile set must be loaded before
		// GameStart.
		objectCtl.gameObject.SetActive(true);

		// A new run: the mission's goals, time limit and results start afresh, with no touch-me prompt left from the last run. MissionTimer and
		// MissionClear read the time and goals themselves in their first Start; later runs read them again here.
		TagMgr.GameUIMgr.isResult = false;
		TagMgr.GameUIMgr.inGame_touchMe.SetActive(false);
		TagMgr.GameUIMgr.landing.GetComponent<Landing>().Init();
		TagMgr.NPCMgr.SetCheckResult(EpisodeCtl.CurrentMissionIdx());
		if (TagMgr.MissionTimer != null)
		{
			TagMgr.MissionTimer.Start();
		}
		if (TagMgr.MissionClear != null)
		{
			TagMgr.MissionClear.Init();
		}

		if (TagMgr.TopFly != null)
		{
			TagMgr.TopFly.Init();
		}
		if (TagMgr.UIGame != null)
		{
			TagMgr.UIGame.SetBattlePoint(0);
			TagMgr.UIGame.SetMissionMoney(0);
		}
		
	}


	public void InitTileSet()
	{

		for (int i = 0; i < mapObj.Length; i++)
		{
			if (mapObj[i] != null)
			{
				Destroy(mapObj[i]);
				mapObj[i] = null;
			}
		}


		// Only the ObjectCtl and GroundCtl components are destroyed here, not their GameObjects;
		// clearing groundCtl also makes GameMgr.Loading wait for the next tile load.
		if (objectCtl != null)
		{
			Destroy(objectCtl);
			objectCtl = null;
		}

		if (groundCtl != null)
		{
			Destroy(groundCtl);
			groundCtl = null;
		}
		nowLoadObj = null;

		sizeXBackup = 0;
		posYBackup = 0;
		sizeX = 0f;
		posY = 0f;

		currentSize = 0f;

		// With currentIdx and currentSize reset, the next tile set goes into slot 0, starting
		// again from z 0.
		currentIdx = 0;
	}
	
	
}
