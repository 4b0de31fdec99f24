using UnityEngine;

public class MissionTimer : MonoBehaviour
{
	public UILabel label;
	public Color color;

	private TweenScale tween;
	private Color colorBackup;
	
	// The label's normal colour, taken once: a later run's Start may find it still red.
	void Awake()
	{
		colorBackup = label.color;
	}

	public void Start()
	{
		TagMgr.MissionTimer = this;
		
		tween = gameObject.GetComponent<TweenScale>();
		tween.enabled = false;

		int missionTableIdx = EpisodeCtl.CurrentMissionIdx();
        TagMgr.SpotCtl.LimitedTime = TableMgr.mission[missionTableIdx].LimitedTime;

		if (TagMgr.SpotCtl.LimitedTime > 0f)
		{
			Init();
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
		
		label.color = colorBackup;
		transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Formats the starting time as minutes and seconds, as LateUpdate does. Example: 125 seconds
	/// gives "02 : 05".
	/// </summary>
	public void Init()
	{
		label.text = ((int)(TagMgr.SpotCtl.LimitedTime / 60f)).ToString("00") + " : " + ((int)(TagMgr.SpotCtl.LimitedTime % 60f)).ToString("00");
	}

	void LateUpdate()
	{
		if (TagMgr.GameMgr.isPause) return;

		// 제한시간 1분 남았을 때 시계모양 흔들리는 애니메이션
		if (TagMgr.SpotCtl.LimitedTime < 60f)
		{
			tween.enabled = true;
			label.color = color;
		}
		else
		{
			// tween 을 켜져 있을 때만 다시 원상태로 돌리고 싶음.
			if (tween.enabled)
			{
				label.color = colorBackup;
				transform.localScale = Vector3.one;
				tween.enabled = false;
			}
		}
		
		if (TagMgr.SpotCtl.LimitedTime > 0f)
		{
			TagMgr.SpotCtl.LimitedTime -= Time.deltaTime;
			
			label.text = ((int)(TagMgr.SpotCtl.LimitedTime / 60)).ToString("00") + " : " + ((int)(TagMgr.SpotCtl.LimitedTime % 60)).ToString("00");
		
			// Time running out ends the mission. A protect-only mission counts as complete by
			// surviving, as does any mission whose touch-me prompt is showing.
			if (TagMgr.SpotCtl.LimitedTime <= 0f)
			{
				TagMgr.NPCMgr.CheckResult();
				
				if (TagMgr.NPCMgr.Protect_OnOff && !TagMgr.NPCMgr.Move_OnOff && !TagMgr.NPCMgr.Kill_OnOff && !TagMgr.NPCMgr.Score_OnOff || TagMgr.GameUIMgr.inGame_touchMe.activeSelf)
				{
					Landing.isComplete = true;
				}
				else
				{
					Landing.isComplete = false;
				}
				
				TagMgr.GameUIMgr.isResult = true;
				
				TagMgr.GameUIMgr.InGame_GoLanding();
			}
		}
	}
}
