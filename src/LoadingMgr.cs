/*
 * Runs the loading scene: it loads every table, decrypts the save, then asynchronously loads the
 * scene named by the static sceneName, which callers set before loading this scene. The object
 * survives the scene load and registers itself in TagMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using AssemblyCSharp;

public class LoadingMgr : MonoBehaviour
{

	public Transform loadingBar;
	public static string SCENE_GAME = "GameScene";
	public static string SCENE_MENU = "MainUIScene";
	public static string SCENE_LOGO = "LoginUIScene";
	public static string SCENE_C_TUTORIAL = "GameScene_C_Tutorial"; // 전투기
	public static string SCENE_A_TUTORIAL = "GameScene_A_Tutorial"; // 공격기
	public static string sceneName = SCENE_GAME;
	public GameObject mark_icon;

	// Use this for initialization
	void Start()
	{
		// Resets the time scale in case the previous scene changed it.
		Time.timeScale = 1;

		if (Constant.Instance.koreaMCC.Equals(Constant.Instance.mcc))
		{
			mark_icon.SetActive(true);
		}
		else
		{
			mark_icon.SetActive(false);
		}

		DontDestroyOnLoad(gameObject);
		TagMgr.LoadingMgr = this;
		StartCoroutine(Load());
	}

	IEnumerator Load()
	{
		// Load
		TableMgr.LoadAll();

		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		TableMgr.LoadForDecrypt (false);
		yield return new WaitForEndOfFrame();

		// The coroutine yields each frame until the target scene has finished loading.
		AsyncOperation async = SceneManager.LoadSceneAsync (sceneName);
		while (!async.isDone) {
			yield return true;
		}
	}
}
