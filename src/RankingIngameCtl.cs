/*
 * Builds a fixed column of ranking rows under this object and blanks the player's own row. Start
 * registers the instance in TagMgr, clears the labels, hides the level sprite, then spawns the
 * rows. InitRankOnClick later resets each row's click handler.
 */
using UnityEngine;
using System.Collections.Generic;
using App42.Common;
using App42.Service.Game;
using P31RestKit;

public class RankingIngameCtl : MonoBehaviour
{
    public GameObject rank_slot;
    public UILabel myNickName;
    public UILabel myRank;
    public UILabel myScore;
    public UILabel myLevelLabel;
    public UISprite myLevelSprite;
    private List<GameObject> objs = new List<GameObject>();
    public List<RankOnClick> rankOnClick = new List<RankOnClick>();
    public float posY = 435;
    public float Height = 48;

    void Start()
    {
        TagMgr.RankingIngameCtl = this;

        myNickName.text = string.Empty;
        myRank.text = string.Empty;
        myScore.text = string.Empty;
        myLevelLabel.text = string.Empty;
        myLevelSprite.enabled = false;

        Init();
    }

    private void Init()
    {
        // Spawns 50 rows from rank_slot and keeps each row's RankOnClick at the same index as its
        // object in objs.
        for (int i = 0; i < 50; ++i)
        {
            objs.Add(Instantiate(rank_slot, Vector3.zero, Quaternion.identity) as GameObject);
            objs[i].transform.parent = transform;
            objs[i].transform.localScale = Vector3.one;
            // Rows step down from posY by Height. With the defaults, row 0 sits at 435 and row 2
            // at 435 - 2*48 = 339.
            objs[i].transform.localPosition = new Vector3(0, posY - (i * Height), 0);
            rankOnClick.Add(objs[i].GetComponent<RankOnClick>());
        }
    }

    public void InitRankOnClick()
    {
        for (int i = 0; i < rankOnClick.Count; ++i)
        {
            rankOnClick[i].Init();
        }
    }
}
