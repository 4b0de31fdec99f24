/*
 * Builds the in-game copy of the row list and registers it in TagMgr.RankingFacebookIngameCtl.
 * Start clears the player's own row and lays out 50 rows from rank_slot, and InitRankOnClick
 * resets them.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankingFacebookIngameCtl : MonoBehaviour {
	////////////////////////////////////////////////////////////////////////////////
	public GameObject rank_slot;
	
	public UILabel myNickName;
	public UILabel myRank;
	public UILabel myScore;
	
	List<GameObject> objs = new List<GameObject>();
	public List<RankOnClick> rankOnClick = new List<RankOnClick>();

	public float posY = 435;
	public float Height = 48;
	////////////////////////////////////////////////////////////////////////////////
	void Start() {
		TagMgr.RankingFacebookIngameCtl = this;
		myNickName.text = string.Empty;
		myRank.text = string.Empty;
		myScore.text = string.Empty;
		Init();
	}
	////////////////////////////////////////////////////////////////////////////////
	void Init() {
		// Exactly 50 rows are made each time Start runs. With the default posY 435 and Height 48,
		// the rows run from y 435 down to -1917, each one 48 lower than the last.
		for (int i = 0; i < 50; ++i) {
			objs.Add(Instantiate(rank_slot, Vector3.zero, Quaternion.identity) as GameObject);
			objs[i].transform.parent = transform;
			objs[i].transform.localScale = Vector3.one;

			objs[i].transform.localPosition = new Vector3(0, posY - (i * Height), 0);
			rankOnClick.Add(objs[i].GetComponent<RankOnClick>());
		}
	}
	////////////////////////////////////////////////////////////////////////////////
	public void InitRankOnClick() {
		for (int i = 0; i < rankOnClick.Count; ++i) {
			rankOnClick[i].Init();
		}
	}
	////////////////////////////////////////////////////////////////////////////////
}
