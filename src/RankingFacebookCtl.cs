/*
 * Builds rows the same way as RankingCtl but without the level fields. Start registers in
 * TagMgr.RankingFacebookCtl, clears the player's own row and creates 50 rows from rank_slot, and
 * InitRankOnClick blanks them all.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankingFacebookCtl : MonoBehaviour {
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
		TagMgr.RankingFacebookCtl = this;
		myNickName.text = string.Empty;
		myRank.text = string.Empty;
		myScore.text = string.Empty;
		Init();
	}
	////////////////////////////////////////////////////////////////////////////////
	void Init() {
		for (int i = 0; i < 50; ++i) {
			objs.Add(Instantiate(rank_slot, Vector3.zero, Quaternion.identity) as GameObject);
			objs[i].transform.parent = transform;
			objs[i].transform.localScale = Vector3.one;

			objs[i].transform.localPosition = new Vector3(0, posY - (i * Height), 0);
			// rankOnClick keeps the same index as objs, so rankOnClick[i] is the row at posY -
			// i*Height. The slot prefab must carry a RankOnClick, because InitRankOnClick calls
			// Init on every entry.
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
