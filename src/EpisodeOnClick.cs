/*
 * Shows one episode button from the saved progress byte of the current fighter group, refreshed
 * every LateUpdate: a medal for states 1 to 3, a lock for state 0, and the episode name at the
 * group's offset. Clicking an unlocked episode resets the difficulty, selects the episode,
 * rebuilds the mission list and opens the mission info screen.
 */
using UnityEngine;
using AssemblyCSharp;

[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]

public class EpisodeOnClick : MonoBehaviour {

    public int epIndex;

    private byte state; // 0(Close), 1(Open), 2(Silver), 3(Gold)
	private string MD_img_medal01 = "MD_img_medal01"; // M_b_GOLD 설명
	private string MD_img_medal02 = "MD_img_medal02"; // M_b_SILVER 설명
	private string MD_img_medal03 = "MD_img_medal03"; // M_b_NORMAL 설명

	public UILabel LabelClear; 	// Clear
	public UILabel LabelName; 	// name

	public UISprite medal_s; 	// 메달 아이콘
    public GameObject img_lock; 	// 락 아이콘


	void Start () {

		LabelClear.enabled = false;

	}

	void SetEpisode()
	{
		int group = EpisodeCtl.GetGroup();
		if(group == 1){
			// Group 1 reads saveData1 and every other group reads saveData2, each indexed by
			// epIndex.
			state = Constant.Instance.saveData1[epIndex];
		}
		else
		{
			state = Constant.Instance.saveData2[epIndex];
		}


		// 상태 아이콘 표시
		if(state == 3){
			medal_s.spriteName = MD_img_medal01;
			medal_s.enabled = true;
		}
		else if(state == 2){
			medal_s.spriteName = MD_img_medal02;
			medal_s.enabled = true;
		}
		else if(state == 1){
			medal_s.spriteName = MD_img_medal03;
			medal_s.enabled = true;
		}else{
			medal_s.enabled = false;
		}


		// 락상태
		if(state == 0){
			img_lock.SetActive(true);
        }else{
			img_lock.SetActive(false);
        }

		int idx = EpisodeCtl.GetGroupToEniIdx() + epIndex;
		LabelName.text = TableMgr.EpisodeGetText(idx);
	}

	void LateUpdate ()
    {
        SetEpisode();
	}

	void OnClick()
	{
        if (state == 0)
        {
            return;
        }
        DifficultyBtn.DifficultyLevel = 0;
        // selectIdx is set first because SetMissionUpdate reads it.
        EpisodeCtl.selectIdx = epIndex;
        EpisodeCtl.SetMissionUpdate();
        TagMgr.MainUIMgr.MissionEp_GoMissionInfo();
	}
}
