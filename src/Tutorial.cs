/*
 * Drives the in-game tutorial as a state machine in tutorial_state. TouchTutorial moves from state
 * 0 to 1 and resumes time. LateUpdate shows tip02 when Move progress reaches 1 and tip03 at 5,
 * pausing time for each. Taps then step through tip03 and tip04 to state 5, which hides the object
 * and resumes time.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{
	public UILabel textIdx98;
	public UILabel textIdx99;

	public UILabel textIdx83;
	public UILabel textIdx101;
	public UILabel textIdx117;
	public UILabel textIdx118;

	public GameObject tutorial_tip01;
	public GameObject tutorial_tip02;
	public GameObject tutorial_tip03;
	public GameObject tutorial_tip04;

	private int tutorial_state;

	void Start()
	{
		textIdx98.text = TableMgr.Text_UIGetText(98);
		textIdx99.text = TableMgr.Text_UIGetText(99);
		
		textIdx83.text = TableMgr.Text_UIGetText(83);
		textIdx101.text = TableMgr.Text_UIGetText(101);
		textIdx117.text = TableMgr.Text_UIGetText(117);
		textIdx118.text = TableMgr.Text_UIGetText(118);

		tutorial_tip01.SetActive(true);
		tutorial_tip02.SetActive(false);
		tutorial_tip03.SetActive(false);
		tutorial_tip04.SetActive(false);

		// Starts hidden, with only tip01 set to show.
		gameObject.SetActive(false);
	}

	public bool isTutorialActive()
	{
		// The && operator binds tighter than ||, so isTutorial gates only tip01; tip02 to tip04
		// count as active in any mode.
		return MainUIMgr.isTutorial && tutorial_tip01.activeSelf ||
				tutorial_tip02.activeSelf ||
				tutorial_tip03.activeSelf ||
				tutorial_tip04.activeSelf;
	}

	public void LateUpdate()
	{
		if (tutorial_state == 1)
		{
			if (TagMgr.NPCMgr.Move_SucConditionCur == 1)
			{
				tutorial_tip02.SetActive(true);
				Time.timeScale = 0;
				tutorial_state = 2;
			}
		}
		else if (tutorial_state == 2)
		{
			if (tutorial_tip02.activeSelf)
			{
				// Taps are read in LateUpdate, which still runs while timeScale is 0.
				if (Input.GetMouseButtonDown(0))
				{
					tutorial_tip02.SetActive(false);
					Time.timeScale = 1;
				}
			}

			// Progress is compared for exact equality, so a count that moves past 5 without
			// equalling it does not reach state 3.
			if (TagMgr.NPCMgr.Move_SucConditionCur == 5)
			{
				tutorial_tip03.SetActive(true);
				Time.timeScale = 0;
				tutorial_state = 3;
			}
		}
		else if (tutorial_state == 3)
		{
			if (Input.GetMouseButtonDown(0))
			{
				tutorial_tip03.SetActive(false);
				tutorial_tip04.SetActive(true);
				tutorial_state = 4;
			}
		}
		else if (tutorial_state == 4)
		{
			if (Input.GetMouseButtonDown(0))
			{
				tutorial_tip04.SetActive(false);
				gameObject.SetActive(false);
				Time.timeScale = 1;
				tutorial_state = 5;
			}
		}
	}
	
	public void TouchTutorial()
	{
		if (tutorial_state == 0)
		{
			tutorial_tip01.SetActive(false);
			TagMgr.GameUIMgr.TouchScreen_GameStar();
			Time.timeScale = 1;
			tutorial_state = 1;
		}
	}
}
