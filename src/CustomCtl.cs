/*
 * Builds the custom mission list for the fighter group of the selected fighter. Init rebuilds only
 * when that group differs from the last one built. It collects the mission table indices of the
 * group's episode, fills one row per index from two alternating prefabs, and passes each row its
 * index through CustomOnClick. Awake and Start both register the component in TagMgr.
 */
using UnityEngine;
using System.Collections.Generic;

public class CustomCtl : MonoBehaviour {

	public UILabel title;
	public UILabel level;
	public UILabel missionRe;

	public GameObject mission_01;
	public GameObject mission_02;


	public List<int> idxs;
	public List<GameObject> objs = new List<GameObject>();

	public float posY = 173;
	public float Height = 92;

	/// <summary>
	/// Group of the last rebuild; starting at -1 makes the first Init rebuild.
	/// </summary>
	int selectGroup = -1;
	// Use this for initialization
	void Awake () {
		TagMgr.CustomCtl = this;
	}
	void Start () {
		TagMgr.CustomCtl = this;
		Init();
	}

	public void Init()
	{
		int group = TableMgr.fighter[TagMgr.MainPivot.GetTableIdx()].Group;
		if(selectGroup != group)
		{
			selectGroup = group;
			int episodeNo = 0;
			// Group 2 lists episode 1 missions; any other group lists episode 0.
			if(selectGroup == 2) // C
			{
				episodeNo = 1;
			}

			for(int i=0; i < idxs.Count; ++i)
			{
				idxs.RemoveAt(i);
			}

			idxs = new List<int>();
			for(int i=0; i < TableMgr.mission.Length; ++i)
			{
				if(TableMgr.mission[i].EpisodeNo == episodeNo)
				{
					idxs.Add(i);
				}
			}


			// Rows are instantiated as the list first needs them; later rebuilds reuse objs by index
			// and hide the rows the new list does not use.
			for(int i=0; i < idxs.Count; ++i)
			{
				bool isNew = objs.Count <= i;
				if(isNew)
				{
					if(i %2 == 0)
					{
						objs.Add(Instantiate(mission_01, Vector3.zero, Quaternion.identity) as GameObject);
						objs[i].transform.parent = this.transform;
						objs[i].transform.localScale = Vector3.one;
						// Rows stack downward by Height from posY: with the defaults, row 2 sits
						// at 173 - 2 * 92 = -11.
						objs[i].transform.localPosition = new Vector3(0, posY - (i * Height), 0);	
					}else{
						objs.Add(Instantiate(mission_02, Vector3.zero, Quaternion.identity) as GameObject);
						objs[i].transform.parent = this.transform;
						objs[i].transform.localScale = Vector3.one;
						objs[i].transform.localPosition = new Vector3(0, posY - (i * Height), 0);	        
					}
				}



				// Reused rows may have been hidden by an earlier, shorter rebuild, so each row in
				// use is reactivated.
				objs[i].SetActive(true);
				CustomOnClick onCK = objs[i].GetComponent<CustomOnClick>();
				onCK.missionIdx = idxs[i];
				onCK.SetCustom(onCK.missionIdx);
                
				if(Debug.isDebugBuild) Debug.Log("CUSTOM IDX : " + idxs[i]);
			}
			for(int i=idxs.Count; i < objs.Count; ++i)
			{
				objs[i].SetActive(false);
			}


			title.text = TableMgr.Text_UIGetText(95);
			level.text = TableMgr.Text_UIGetText(96);
			missionRe.text = TableMgr.Text_UIGetText(20);
		}
	}
}
