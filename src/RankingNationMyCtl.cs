/*
 * Spawns a column of RankOnClick rows under this object and clears the player's own row. It does
 * this for the slot that TagMgr keeps as RankingNationMyCtl. InitRankOnClick resets every spawned
 * row's handler in order.
 */
using UnityEngine;
using System.Collections.Generic;
using App42.Common;
using App42.Service.Game;
using P31RestKit;

public class RankingNationMyCtl : MonoBehaviour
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
        TagMgr.RankingNationMyCtl = this;

        myNickName.text = string.Empty;
        myRank.text = string.Empty;
        myScore.text = string.Empty;
        myLevelLabel.text = string.Empty;
        myLevelSprite.enabled = false;

        Init();
    }

    private void Init()
    {
        // Spawns 50 rows, and rankOnClick receives the component of each one in spawn order.
        for (int i = 0; i < 50; ++i)
        {
            objs.Add(Instantiate(rank_slot, Vector3.zero, Quaternion.identity) as GameObject);
            objs[i].transform.parent = transform;
            objs[i].transform.localScale = Vector3.one;
            // The same spacing as the other ranking lists: row 1 sits at 435 - 48 = 387 with the
            // defaults.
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
