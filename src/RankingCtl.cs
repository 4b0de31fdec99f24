/*
 * Builds the main ranking list. Start registers the controller in TagMgr.RankingCtl, blanks the
 * player's own row and its level icon, and creates 50 rows from rank_slot. InitRankOnClick clears
 * every row so a new result set starts empty.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharp;

public class RankingCtl : MonoBehaviour {
	////////////////////////////////////////////////////////////////////////////////
	public GameObject rank_slot;

	public UILabel myNickName;
	public UILabel myRank;
	public UILabel myScore;
	public UILabel myLevelLabel;
	public UISprite myLevelSprite;

	List<GameObject> objs = new List<GameObject>();

	[HideInInspector]
	public List<RankOnClick> rankOnClick = new List<RankOnClick>();

	public float posY = 435;
	public float Height = 48;
	////////////////////////////////////////////////////////////////////////////////
	void Start() {
		TagMgr.RankingCtl = this;
		myNickName.text = string.Empty;
		myRank.text = string.Empty;
		myScore.text = string.Empty;
		myLevelLabel.text = string.Empty;
		myLevelSprite.enabled = false;
		Init();
	}
	////////////////////////////////////////////////////////////////////////////////
	void Init() {
		for (int i = 0; i < 50; ++i) {
			objs.Add(Instantiate(rank_slot, Vector3.zero, Quaternion.identity) as GameObject);
			// Setting transform.parent keeps the world transform, so scale and local position are
			// set afterwards. With the defaults, row i sits at 435 - i*48: row 0 at 435, row 1 at
			// 387, row 49 at -1917.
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
