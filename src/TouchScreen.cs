/*
 * Runs the start countdown. TouchScreen_CountStart hides the touch prompt and shows 3. Update then
 * swaps to 2, 1 and the start sign about one second apart. After the start sign it hides this
 * object, resets the plane's acceleration and hands over to GameUIMgr. Timing uses
 * realtimeSinceStartup, which keeps running while Time.timeScale is zero.
 */
using UnityEngine;

public class TouchScreen : MonoBehaviour
{
	public GameObject bg;
	public GameObject touchScreen;
	public GameObject count3;
	public GameObject count2;
	public GameObject count1;
	public GameObject countStart;

	/// <summary>
	/// The real-time moment at which the current count image gives way to the next.
	/// </summary>
	private float cs;
	/// <summary>
	/// Set by TouchScreen_CountStart and cleared when the countdown ends, so a second call
	/// mid-countdown does nothing.
	/// </summary>
	private bool isStart;
	private string aniName = CameraCtl.ANI_START4;

	void Update()
	{
		if (isStart)
		{
			// Whichever image is active marks the current step; they are checked in the order 3,
			// 2, 1, start.
			if (count3.activeSelf)
			{
				if (cs < Time.realtimeSinceStartup)
				{
					count3.SetActive(false);
					count2.SetActive(true);
					
					// The old TweenScale is destroyed and a new one added with a target scale of
					// 1.3, so each image plays its grow animation from the start.
					TweenScale ts = count2.GetComponent<TweenScale>();
					Destroy(ts);
					ts = count2.AddComponent<TweenScale>();
					ts.to = new Vector3(1.3f, 1.3f, 1.3f);
					
					cs = Time.realtimeSinceStartup + 1f;
				}
			}
			else if (count2.activeSelf)
			{
				if (cs < Time.realtimeSinceStartup)
				{
					count2.SetActive(false);
					count1.SetActive(true);
					
					TweenScale ts = count1.GetComponent<TweenScale>();
					Destroy(ts);
					ts = count1.AddComponent<TweenScale>();
					ts.to = new Vector3(1.3f, 1.3f, 1.3f);
					
					cs = Time.realtimeSinceStartup + 1f;
				}
			}
			else if (count1.activeSelf)
			{
				if (cs < Time.realtimeSinceStartup)
				{
					count1.SetActive(false);
					countStart.SetActive(true);
					
					TweenScale ts = countStart.GetComponent<TweenScale>();
					Destroy(ts);
					ts = countStart.AddComponent<TweenScale>();
					ts.to = new Vector3(1.3f, 1.3f, 1.3f);
					
					cs = Time.realtimeSinceStartup + 1f;
				}
			}
			else if (countStart.activeSelf)
			{
				if (cs < Time.realtimeSinceStartup)
				{
					countStart.SetActive(false);
					gameObject.SetActive(false);
					
					TagMgr.AirplaneCtl.InitAcceleration();
					
					// In the tutorial, timeScale is left unchanged; the tutorial's first touch
					// resumes time.
					if (MainUIMgr.isTutorial)
					{
						isStart = false;
						TagMgr.GameUIMgr.touchScreen.SetActive(false);
						TagMgr.GameUIMgr.inGame.SetActive(true);
						TagMgr.GameUIMgr.TouchScreen_GameStar();
						TagMgr.GameUIMgr.tutorial.SetActive(true);
					}
					else
					{
						isStart = false;
						TagMgr.GameUIMgr.TouchScreen_GameStar();
						Time.timeScale = 1f;
					}
				}
			}
		}
	}
	
	public void TouchScreen_CountStart()
	{
		if (Debug.isDebugBuild) Debug.Log("TouchScreen_CountStart()");
		
		if (!isStart)
		{
			touchScreen.SetActive(false);
			count3.SetActive(true);
			
			TweenScale ts = count3.GetComponent<TweenScale>();
			Destroy(ts);
			ts = count3.AddComponent<TweenScale>();
			ts.to = new Vector3(1.3f, 1.3f, 1.3f);
			
			cs = Time.realtimeSinceStartup + 1f;
			
			isStart = true;
		}
	}
}
