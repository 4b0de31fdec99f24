/*
 * Shows up to three mission goal lines with progress, check marks and a pulse on change. Init
 * copies which goal kinds are on from NPCMgr and calls MissionUpdate. MissionUpdate reads the
 * label texts from the mission table, packs the enabled goals' targets and counters into slots,
 * and formats, colours and checks each line. When a line's value changes it calls EnableMission to
 * start that line's TweenScale, and LateUpdate times the tween and stops it.
 */
using UnityEngine;

public class MissionClear : MonoBehaviour
{
	public UILabel clear1;
	public UILabel clear2;
	public UILabel clear3;

	public UISprite check1;
	public UISprite check2;
	public UISprite check3;

	[System.NonSerialized]
	public bool	Move_OnOff;
	[System.NonSerialized]
	public bool	Kill_OnOff;
	[System.NonSerialized]
	public bool	Score_OnOff;
	[System.NonSerialized]
	public bool	Protect_OnOff;
	
	private Color color;
	/// <summary>
	/// Colour for a met goal. The color field holds clear1's inspector colour, taken in Start, for
	/// unmet goals.
	/// </summary>
	private Color color1 = new Color32(237, 93, 64, 255);
	
	/// <summary>
	/// Progress values from the last MissionUpdate, used to pulse a line only when its number
	/// changes. Init resets them to zero.
	/// </summary>
	private int[] cur2 = new int[10];
	
	public TweenScale scale1;
	public TweenScale scale2;
	public TweenScale scale3;

	float duration1;
	float duration2;
	float duration3;

	void Awake()
	{
		// Check marks and pulse tweens start off; MissionUpdate and EnableMission turn them on.
		check1.enabled = check2.enabled = check3.enabled = false;
		scale1.enabled = scale2.enabled = scale3.enabled = false;
	}

	void Start()
	{
		TagMgr.MissionClear = this;
		color = clear1.color;
		Init();
	}

	/// <summary>
	/// Reads the mission's goals afresh, with no check marks and every line shown: at the first
	/// Start and, from MapMgr.GameStart, at each run's start.
	/// </summary>
	public void Init()
	{
		check1.enabled = check2.enabled = check3.enabled = false;
		clear1.gameObject.SetActive(true);
		clear2.gameObject.SetActive(true);
		clear3.gameObject.SetActive(true);
		cur2 = new int[10];

		// 메모리나 이런거 줄이기 위해서 start 에 설정값들을 초기화
		Move_OnOff = TagMgr.NPCMgr.Move_OnOff;
		Kill_OnOff = TagMgr.NPCMgr.Kill_OnOff;
		Score_OnOff = TagMgr.NPCMgr.Score_OnOff;
		Protect_OnOff = TagMgr.NPCMgr.Protect_OnOff;

		// 최초 텍스트 세팅하기
		MissionUpdate();
	}



	/// <summary>
	/// Pulses line num (0 to 2) by enabling its TweenScale, but only while that goal is unmet. A
	/// met goal, or a num outside 0 to 2, does nothing. LateUpdate turns the tween off again.
	/// </summary>
	public void EnableMission(bool isOK, int num)
	{
	    if (isOK == false)
	    {
		    if (num == 0)
			{
				if (scale1.enabled == false)
			    {
			        scale1.enabled = true;
			    }
			}
			else if (num == 1)
	 		{
				if (scale2.enabled == false)
		        {
		            scale2.enabled = true;
		        }
			}
			else if (num == 2)
 			{
	 			if (scale3.enabled == false)
		        {
		            scale3.enabled = true;
		        }
			}
		}
	}




	public void MissionUpdate()
	{
		int missionTableIdx = TableMgr.mission[EpisodeCtl.CurrentMissionIdx()].Mission_Text;
		clear1.text = TableMgr.MissionText_MissClear1(missionTableIdx);
		clear2.text = TableMgr.MissionText_MissClear2(missionTableIdx);
		clear3.text = TableMgr.MissionText_MissClear3(missionTableIdx);
		
		if (Debug.isDebugBuild)
		{
			Debug.Log("missIdx : " + missionTableIdx);
			Debug.Log("clear1.text : " + clear1.text);
			Debug.Log("clear2.text : " + clear2.text);
			Debug.Log("clear3.text : " + clear3.text);
		}


		// Goals fill slots in a fixed order: Move, Kill 1 to 3, Score, then Protect 1 to 3. Goals
		// that are switched off are skipped, as are Kill or Protect goals of zero or less. Slot 0
		// feeds clear1, slot 1 clear2 and slot 2 clear3; later slots are filled but not shown.
		int[] success   = new int[10];
		int[] cur       = new int[10];
		bool[] complete = new bool[10];
		int i = 0;
		
		if (Move_OnOff)
		{
			// A met goal has its NPCMgr counter written back, clamped to the target, so the line
			// never shows more than the goal.
			if (TagMgr.NPCMgr.Move_SucCondition <= TagMgr.NPCMgr.Move_SucConditionCur)
			{
				TagMgr.NPCMgr.Move_SucConditionCur = TagMgr.NPCMgr.Move_SucCondition;
				complete[i] = true;
			}
			success[i] = TagMgr.NPCMgr.Move_SucCondition;
			cur[i] = TagMgr.NPCMgr.Move_SucConditionCur;
			i++;
		}
		
		if (Kill_OnOff)
		{
			if (TagMgr.NPCMgr.Kill_SucCondition1 > 0)
			{
				// Example: a kill target of 5 with a counter of 7 sets the counter to 5 and marks
				// the slot complete.
				if (TagMgr.NPCMgr.Kill_SucCondition1 <= TagMgr.NPCMgr.Kill_SucCondition1Cur)
				{
					TagMgr.NPCMgr.Kill_SucCondition1Cur = TagMgr.NPCMgr.Kill_SucCondition1;
					complete[i] = true;
				}
				success[i] = TagMgr.NPCMgr.Kill_SucCondition1;
				cur[i] = TagMgr.NPCMgr.Kill_SucCondition1Cur;
				i++;
			}
			
			if (TagMgr.NPCMgr.Kill_SucCondition2 > 0)
			{
				if (TagMgr.NPCMgr.Kill_SucCondition2 <= TagMgr.NPCMgr.Kill_SucCondition2Cur)
				{
					TagMgr.NPCMgr.Kill_SucCondition2Cur = TagMgr.NPCMgr.Kill_SucCondition2;
					complete[i] = true;
				}
				success[i] = TagMgr.NPCMgr.Kill_SucCondition2;
				cur[i] = TagMgr.NPCMgr.Kill_SucCondition2Cur;
				i++;
			}
			
			if (TagMgr.NPCMgr.Kill_SucCondition3 > 0)
			{
				if (TagMgr.NPCMgr.Kill_SucCondition3 <= TagMgr.NPCMgr.Kill_SucCondition3Cur)
				{
					TagMgr.NPCMgr.Kill_SucCondition3Cur = TagMgr.NPCMgr.Kill_SucCondition3;
					complete[i] = true;
				}
				success[i] = TagMgr.NPCMgr.Kill_SucCondition3;
				cur[i] = TagMgr.NPCMgr.Kill_SucCondition3Cur;
				i++;
			}
		}
		
		if (Score_OnOff)
		{
			if (TagMgr.NPCMgr.Score_SucCondition <= TagMgr.NPCMgr.Score_SucConditionCur)
			{
				TagMgr.NPCMgr.Score_SucConditionCur = TagMgr.NPCMgr.Score_SucCondition;
				complete[i] = true;
			}
			success[i] = TagMgr.NPCMgr.Score_SucCondition;
			cur[i] = TagMgr.NPCMgr.Score_SucConditionCur;
			i++;
		}
		
		if (Protect_OnOff)
		{
			if (TagMgr.NPCMgr.Protect_SucCondition1 > 0)
			{
				if (TagMgr.NPCMgr.Protect_SucCondition1 <= TagMgr.NPCMgr.Protect_SucCondition1Cur)
				{
					TagMgr.NPCMgr.Protect_SucCondition1Cur = TagMgr.NPCMgr.Protect_SucCondition1;
					complete[i] = true;
				}
				success[i] = TagMgr.NPCMgr.Protect_SucCondition1;
				cur[i] = TagMgr.NPCMgr.Protect_SucCondition1Cur;
				i++;
			}
			
			if (TagMgr.NPCMgr.Protect_SucCondition2 > 0)
			{
				if (TagMgr.NPCMgr.Protect_SucCondition2 <= TagMgr.NPCMgr.Protect_SucCondition2Cur)
				{
					TagMgr.NPCMgr.Protect_SucCondition2Cur = TagMgr.NPCMgr.Protect_SucCondition2;
					complete[i] = true;
				}
				success[i] = TagMgr.NPCMgr.Protect_SucCondition2;
				cur[i] = TagMgr.NPCMgr.Protect_SucCondition2Cur;
				i++;
			}
			
			if (TagMgr.NPCMgr.Protect_SucCondition3 > 0)
			{
				if (TagMgr.NPCMgr.Protect_SucCondition3 <= TagMgr.NPCMgr.Protect_SucCondition3Cur)
				{
					TagMgr.NPCMgr.Protect_SucCondition3Cur = TagMgr.NPCMgr.Protect_SucCondition3;
					complete[i] = true;
				}
				success[i] = TagMgr.NPCMgr.Protect_SucCondition3;
				cur[i] = TagMgr.NPCMgr.Protect_SucCondition3Cur;
				i++;
			}
		}
		
		// An empty table text hides the line. Otherwise the text is used as a format string with
		// {0} as the current count and {1} as the goal, e.g. "{0}/{1}" with 3 and 5 gives "3/5".
		if (clear1.text == string.Empty)
		{
			clear1.gameObject.SetActive(false);
		}
		else
		{
			if (complete[0])
			{
				// The check mark is only ever turned on here; Init is what clears it.
				check1.enabled = true;
				clear1.color = color1;
			}
			else
			{
				clear1.color = color;
			}
			
			clear1.text = string.Format(clear1.text, cur[0], success[0]);
		}
		
		if (clear2.text == string.Empty)
		{
			clear2.gameObject.SetActive(false);
		}
		else
		{
			if (complete[1])
			{
				check2.enabled = true;
				clear2.color = color1;
			}
			else
			{
				clear2.color = color;
			}
			clear2.text = string.Format(clear2.text, cur[1], success[1]);
		}

		if (clear3.text == string.Empty)
		{
			clear3.gameObject.SetActive(false);
		}
		else
		{
			if (complete[2])
			{
				check3.enabled = true;
				clear3.color = color1;
			}
			else
			{
				clear3.color = color;
			}
			
			clear3.text = string.Format(clear3.text, cur[2], success[2]);
		}
		
		// A change since the last call pulses the line. Because cur2 starts at zero after Init,
		// the first call pulses any line already above zero.
		if (cur2[0] != cur[0])
		{
			EnableMission(complete[0], 0);
			cur2[0] = cur[0];
		}
		
		if (cur2[1] != cur[1])
		{
			EnableMission(complete[1], 1);
			cur2[1] = cur[1];
		}
		
		if (cur2[2] != cur[2])
		{
			EnableMission(complete[2], 2);
			cur2[2] = cur[2];
		}
	}



	/// <summary>
	/// Each enabled tween is timed with scaled deltaTime. Once past its duration, the label is set
	/// back to unit scale and the tween is stopped, so EnableMission can enable it again.
	/// </summary>
	void LateUpdate()
	{
		if (scale1.enabled)
		{
			duration1 += Time.deltaTime;
			if (duration1 > scale1.duration)
			{
				clear1.gameObject.transform.localScale = Vector3.one;
				duration1 = 0;
				scale1.enabled = false;
			}
		}

		if (scale2.enabled)
		{
			duration2 += Time.deltaTime;
			if (duration2 > scale2.duration)
			{
				clear2.gameObject.transform.localScale = Vector3.one;
				duration2 = 0;
				scale2.enabled = false;
			}
		}

		if (scale3.enabled)
		{
			duration3 += Time.deltaTime;
			if (duration3 > scale3.duration)
			{
				clear3.gameObject.transform.localScale = Vector3.one;
				duration3 = 0;
				scale3.enabled = false;
			}
		}

	}
}
