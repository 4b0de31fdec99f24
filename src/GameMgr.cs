/*
 * Runs the start of a play session from one coroutine that Start launches. It loads the tables,
 * then loads each manager scene additively, but only when that manager's TagMgr slot is still
 * empty. It resets the drop-item and NPC managers and has MapMgr build the first tile set plus the
 * jump and super-fly maps. It then waits for static slots (startPoint, MapMgr.groundCtl) that
 * components in the loaded scenes fill, so these waits must come after the map loads start.
 * Finally it places or creates the player airplane, brings up the UI scenes, removes the loading
 * screen and sets bLoadingCpmplete.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

using AssemblyCSharp;

public class GameMgr : MonoBehaviour
{
	private GameObject terrainCtlObj;
	private GameObject spotCtlObj;
	private GameObject airplaneCtlObj;
	[System.NonSerialized]
	public bool bLoadingCpmplete;

	[System.NonSerialized]
	public bool isPause = true;

	public string SceneName = "0000";

	/// <summary>
	/// -1 means the player's selected fighter is created; any other value overrides it, and a value
	/// past the end of the airplane list is reset to 0.
	/// </summary>
	public int fighterIndexTest = -1;

	/// <summary>
	/// Static, so it keeps counting across scene reloads; it wraps when it reaches 5, giving the
	/// cycle 1, 2, 3, 4, 0.
	/// </summary>
	public static int SceneLoadCnt = 0;

	public GameObject bombBar;

	public string SceneSuperFly = "SUPERFLY_00";

	/// <summary>
	/// StartPoint.Start fills this from a loaded tile scene, and Loading polls it until it is set.
	/// </summary>
	public static Transform startPoint = null;

	void Start()
	{
		TagMgr.GameMgr = this;
		StartCoroutine(Loading());


	}

	IEnumerator Loading()
	{
		bLoadingCpmplete = false;

		TableMgr.LoadAll();

		if ((++SceneLoadCnt) >= 5)
			SceneLoadCnt = 0;

		AsyncOperation async;
		// A manager whose TagMgr slot is already filled is not loaded again, so no second copy of
		// that manager scene is added.
		if (TagMgr.SoundMgr == null)
		{
			async = SceneManager.LoadSceneAsync("SoundMgr", LoadSceneMode.Additive);

			while (!async.isDone)
			{
				yield return true;
			}
		}

		if (TagMgr.SkyBoxMgr == null)
		{
			async = SceneManager.LoadSceneAsync("SkyBoxMgr", LoadSceneMode.Additive);
			while (!async.isDone)
			{
				yield return true;
			}
		}

		if (TagMgr.NPCMgr == null)
		{
			async = SceneManager.LoadSceneAsync("NPCMgr", LoadSceneMode.Additive);
			while (!async.isDone)
			{
				yield return true;
			}
		}

		if (TagMgr.EffectMgr == null)
		{
			async = SceneManager.LoadSceneAsync("EffectMgr", LoadSceneMode.Additive);
			while (!async.isDone)
			{
				yield return true;
			}
		}

		if (TagMgr.DropItemMgr == null)
		{
			async = SceneManager.LoadSceneAsync("DropItemMgr", LoadSceneMode.Additive);
			while (!async.isDone)
			{
				yield return true;
			}
		}

		if (TagMgr.BulletMgr == null)
		{
			async = SceneManager.LoadSceneAsync("BulletMgr", LoadSceneMode.Additive);
			while (!async.isDone)
			{
				yield return true;
			}
		}


		if (TagMgr.AirplaneMgr == null)
		{
			async = SceneManager.LoadSceneAsync("AirplaneMgr", LoadSceneMode.Additive);
			while (!async.isDone)
			{
				yield return true;
			}
		}

		// Waits to the end of the frame after the manager scenes finish loading, before any of
		// those managers are used.
		yield return new WaitForEndOfFrame();

		TagMgr.DropItemMgr.Init();
		// Clears the last mission's goals and NPC lists before this run's segment NPCs register.
		TagMgr.NPCMgr.Init();


		MapMgr.Instance.InitTileSet();
		// The three map loads run as separate coroutines; Loading does not wait on them directly,
		// only on the statics they lead to being filled.
		StartCoroutine(MapMgr.Instance.LoadNextTileSet(SceneName));
		StartCoroutine(MapMgr.Instance.LoadJumpMap());
		StartCoroutine(MapMgr.Instance.LoadSuperFlyMap());
		// startPoint comes from StartPoint.Start, and groundCtl is set by LoadNextTileSet once the
		// new tile object is found, so these two loops are where the map loads are joined.
		while (null == startPoint)
		{
			yield return true;
		}
		yield return new WaitForEndOfFrame();
		while (null == MapMgr.groundCtl)
		{
			yield return true;
		}
		yield return new WaitForEndOfFrame();
		MapMgr.groundCtl.SetStartMap();


		if (Constant.Instance.isFirstPlay)
		{
			// Random.Range(0, 100) gives 0..99: 51..99 picks fighter 0 and 0..50 picks fighter 1,
			// so fighter 1 wins 51 times in 100.
			MainPivot.selectIdx = (Random.Range(0, 100)) > 50 ? 0 : 1;
			PlayerPrefs.SetInt("Fighter", MainPivot.selectIdx);
			PlayerPrefs.Save();
		}

		if (fighterIndexTest >= TagMgr.AirplaneMgr.Objects.Length)
		{
			fighterIndexTest = 0;
		}

		// A saved fighter that is not owned ('O') falls back to fighter 0, as MainPivot.Init does.
		if (MainPivot.selectIdx >= TagMgr.AirplaneMgr.Objects.Length || Constant.Instance.userAirplaneIdx[MainPivot.selectIdx] != 'O')
			MainPivot.selectIdx = 0;


		// An airplane already tagged AirplaneCtl is reused and only moved to the start point;
		// otherwise one is created from the test index or the selected index.
		airplaneCtlObj = GameObject.FindGameObjectWithTag("AirplaneCtl");

		if (airplaneCtlObj == null)
		{
			if (fighterIndexTest != -1)
				airplaneCtlObj = TagMgr.AirplaneMgr.Create(fighterIndexTest);
			else
				airplaneCtlObj = TagMgr.AirplaneMgr.Create(MainPivot.selectIdx);
			
			TagMgr.AirplaneCtl = airplaneCtlObj.GetComponent<AirplaneCtl>();

			TagMgr.AirplaneCtl.SetPosRot(startPoint);
		}
		else
		{
			TagMgr.AirplaneCtl = airplaneCtlObj.GetComponent<AirplaneCtl>();

			TagMgr.AirplaneCtl.SetPosRot(startPoint);
		}

		yield return new WaitForEndOfFrame();

		yield return new WaitForEndOfFrame();


		if (TagMgr.GameUIMgr == null)
		{
			async = SceneManager.LoadSceneAsync("GameUIScene", LoadSceneMode.Additive);
			while (!async.isDone)
			{
				yield return true;
			}
		}
		// The game UI is hidden and the main UI is shown and initialised, so the session opens on
		// the main UI.
		if (TagMgr.GameUIMgr.gameObject.activeSelf)
			TagMgr.GameUIMgr.gameObject.SetActive(false);
		

		yield return new WaitForEndOfFrame();

		if (TagMgr.MainUIMgr == null)
		{
			async = SceneManager.LoadSceneAsync("MainUIScene", LoadSceneMode.Additive);
			while (!async.isDone)
			{
				yield return true;
			}
		}
		if (!TagMgr.MainUIMgr.gameObject.activeSelf)
			TagMgr.MainUIMgr.gameObject.SetActive(true);
		TagMgr.MainUIMgr.Init();


		yield return new WaitForEndOfFrame();


		// The loading screen is destroyed only after both UI scenes are up.
		if (TagMgr.LoadingMgr != null)
		{
			DestroyObject(TagMgr.LoadingMgr.gameObject);
			TagMgr.LoadingMgr = null;
			yield return new WaitForEndOfFrame();
		}

		yield return new WaitForEndOfFrame();


		TagMgr.SoundMgr.PlaySoundBGMIngame();
		yield return new WaitForEndOfFrame();

		// Set last, after the in-game BGM starts, so it marks the end of the whole sequence.
		bLoadingCpmplete = true;

		if (Debug.isDebugBuild)
			Debug.Log("Loading() End");
	}

}
