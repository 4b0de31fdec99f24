/*
 * Persists across scenes as the registry of live pickups and the tally of what the run collected.
 * Pickups add themselves to dropItem, and every tenth frame FixedUpdate shows only those within a
 * band along z around the plane. AddCnt counts an item by index, adds its table values to both the
 * manager's totals and the plane's, and may advance the NPCMgr move mission. Init zeroes the
 * tallies and starts a new list, and Create spawns prefabs by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DropItemMgr : MonoBehaviour
{
    public GameObject[] Objects;

    /// <summary>
    /// One count per Objects entry, sized in Start, so Init and AddCnt need Start to have run
    /// first.
    /// </summary>
    [NonSerialized]
    public int[] cnt;

    [NonSerialized]
    public int gold;

    [NonSerialized]
    public int Mmoney;

    [NonSerialized]
    public int BP;

    public List<DropItemCtl> dropItem;

    public const int MOVE_POINT_IDX = 0;

    private void Start()
    {
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        this.cnt = new int[this.Objects.Length];
        this.dropItem = new List<DropItemCtl>();
    }

    public void FixedUpdate()
    {
        if (Time.frameCount % 10 == 0 && TagMgr.AirplaneCtl != null)
        {
            for (int i = 0; i < this.dropItem.Count; i++)
            {
                // Destroyed entries compare equal to null and are skipped.
                if (!(this.dropItem[i] == null))
                {
                    // A positive value means ahead of the plane on z. Items from 100 behind to 500
                    // ahead are active; all others are hidden.
                    float num = this.dropItem[i].transform.position.z - TagMgr.AirplaneCtl.transform.position.z;
                    if (num > -100f && num < 500f)
                    {
                        if (!this.dropItem[i].gameObject.activeSelf)
                        {
                            this.dropItem[i].gameObject.SetActive(true);
                        }
                    }
                    else if (this.dropItem[i].gameObject.activeSelf)
                    {
                        this.dropItem[i].gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void Init()
    {
        for (int i = 0; i < this.Objects.Length; i++)
        {
            this.cnt[i] = 0;
        }
        this.gold = (this.Mmoney = (this.BP = 0));
        for (int i = 0; i < this.dropItem.Count; i++)
        {
            this.dropItem.RemoveAt(i);
        }
        this.dropItem = null;
        this.dropItem = new List<DropItemCtl>();
    }

    public void AddCnt(int idx)
    {
        // idx must be valid for both cnt and TableMgr.item_consumable, which share the same
        // indexing.
        this.cnt[idx]++;
        this.gold += TableMgr.item_consumable[idx].Gold;
        this.Mmoney += TableMgr.item_consumable[idx].Mmoney;
        this.BP += TableMgr.item_consumable[idx].BP;
        // The loot's gold and M reach the plane's run totals, which the landing pays out.
        TagMgr.AirplaneCtl.gold += TableMgr.item_consumable[idx].Gold;
        TagMgr.AirplaneCtl.MmoneyItem += TableMgr.item_consumable[idx].Mmoney;
        // Only index 0 counts toward the move mission, and only while that mission is on.
        if (TagMgr.NPCMgr.Move_OnOff && idx == 0)
        {
            TagMgr.NPCMgr.Move_SucConditionCur++;
            TagMgr.NPCMgr.CheckResult();
        }
        if (Debug.isDebugBuild)
        {
            Debug.Log("gold : " + this.gold);
            Debug.Log("Mmoney : " + this.Mmoney);
            Debug.Log("BP : " + this.BP);
        }
    }

    public GameObject Create(int objectIdx, Vector3 pos, Quaternion rot)
    {
        // An out-of-range index or empty slot logs the index and returns null, so callers must
        // check the result.
        if (objectIdx < this.Objects.Length && objectIdx > -1 && this.Objects[objectIdx] != null)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(this.Objects[objectIdx], pos, rot) as GameObject;
            return gameObject;
        }
        Debug.Log("DropItemMgr Create Idx Error!:: " + objectIdx);
        return null;
    }

    public GameObject Create(int objectIdx)
    {
        if (objectIdx < this.Objects.Length && objectIdx > -1 && this.Objects[objectIdx] != null)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.Objects[objectIdx]);
            return gameObject;
        }
        Debug.Log("DropItemMgr Create Idx Error!:: " + objectIdx);
        return null;
    }
}
