/*
 * Builds the nation ranking view. Start registers itself in TagMgr, clears the player's row and
 * the three top entries, and sets the player's flag from the user language. It then spawns 47 rows
 * below them. InitRankOnClick resets each row's RankNationOnClick in spawn order.
 */
using UnityEngine;
using System.Collections.Generic;
using App42.Common;
using App42.Service.Game;
using P31RestKit;
using AssemblyCSharp;

public class RankingNationCtl : MonoBehaviour
{
    public GameObject rank_slot;
    public UILabel myNickName;
    public UISprite myNation;
    public UILabel myRank;
    public UILabel myScore;
    private List<GameObject> objs = new List<GameObject>();
    public List<RankNationOnClick> rankOnClick = new List<RankNationOnClick>();
    public float posY = 435;
    public float Height = 48;
    public UISprite[] nation = new UISprite[3];
    public UILabel[] name = new UILabel[3];
    public UILabel[] score = new UILabel[3];

    void Start()
    {
        TagMgr.RankingNationCtl = this;

        // myNickName is the only reference checked for null here. A missing myNation, myRank or
        // myScore throws.
        if (myNickName != null)
            myNickName.text = string.Empty;

        myNation.spriteName = Constant.Instance.userLan;

        myRank.text = string.Empty;
        myScore.text = string.Empty;

        // The loop runs to nation's length, so name and score need at least as many entries.
        for (int i = 0; i < nation.Length; ++i)
        {
            nation[i].spriteName = string.Empty;
            name[i].text = string.Empty;
            score[i].text = string.Empty;
        }

        Init();
    }

    private void Init()
    {
        // Each row's RankNationOnClick is kept at the same index as its object in objs.
        for (int i = 0; i < 47; ++i)
        {
            objs.Add(Instantiate(rank_slot, Vector3.zero, Quaternion.identity) as GameObject);
            objs[i].transform.parent = transform;
            objs[i].transform.localScale = Vector3.one;
            // Row 0 sits at posY and each next row sits Height lower. With the defaults, the last
            // row, index 46, lands at 435 - 46*48 = -1773.
            objs[i].transform.localPosition = new Vector3(0, posY - (i * Height), 0);
            rankOnClick.Add(objs[i].GetComponent<RankNationOnClick>());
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
