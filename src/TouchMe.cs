using UnityEngine;

public class TouchMe : MonoBehaviour
{
	public UILabel label;
    public GameObject Missioncomplete;
    /// <summary>
    /// Counts down only while the panel is shown and is never reset, so the panel auto-hides once
    /// per instance.
    /// </summary>
    public float MissioncompleteDeleteTime = 3f;
	// Use this for initialization
	void Start()
	{
		// Table text 94 is the prompt shown on this label.
		label.text = TableMgr.Text_UIGetText(94);
	}

	void LateUpdate()
    {
        // 미션수행 완료시 나오는 UI 가 살아 있으면
        if (Missioncomplete.activeSelf)
        {
            // 시간을 줄이고
            MissioncompleteDeleteTime -= Time.deltaTime;

            // 3초가 지나가면 미션수행 완료창 꺼주기
            if (MissioncompleteDeleteTime < 0f)
            {
                Missioncomplete.SetActive(false);
            }
        }
	}
}
