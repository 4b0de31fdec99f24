/*
 * Drives one pickup in the scene: it registers in the shared DropItemMgr list, drifts toward the
 * plane under magnet, and applies its effect on contact. Trigger and collision hits both go
 * through CollisionEnter, which picks the effect from tableIndex, adds to the plane's counters and
 * destroys the pickup. Hitting an object tagged as fly collision only deactivates the pickup, and
 * DropItemMgr may activate it again when it comes back into range.
 */
using System;
using UnityEngine;

public class DropItemCtl : MonoBehaviour
{
    public GameObject mark;

    public int tableIndex = -1;

    public int AddPlayerHP = 100;

    public int AddMmoney = 1;

    public float MagnetTime = 15f;

    public float AvoidabilityTime = 30f;

    private float distance = 60f;

    /// <summary>
    /// Shared by all pickups, so the pickup sound plays at most once per 0.1 seconds however many
    /// are collected in the same moment.
    /// </summary>
    private static float mmoneyPlaySoundTime = 0f;

    private void Start()
    {
        // Removed again in OnDestroy. If DropItemMgr.Init replaces the list in between, this
        // pickup is no longer tracked.
        TagMgr.DropItemMgr.dropItem.Add(this);
    }

    public void OnDestroy()
    {
        TagMgr.DropItemMgr.dropItem.Remove(this);
    }

    public void LateUpdate()
    {
        // Only table indexes 23 to 25 are pulled, and not while super jump or super fly is active.
        if (TagMgr.AirplaneCtl != null && TagMgr.AirplaneCtl.isMagnet && !TagMgr.AirplaneCtl.isSuperJump && !TagMgr.AirplaneCtl.isSuperFly && (this.tableIndex == 23 || this.tableIndex == 24 || this.tableIndex == 25))
        {
            // Pulled only within 60 units, at 1.5 times the plane's speed so it can catch up;
            // MoveTowards never overshoots the plane.
            if (this.distance > Vector3.Distance(TagMgr.AirplaneCtl.transform.position, base.transform.position))
            {
                base.transform.position = Vector3.MoveTowards(base.transform.position, TagMgr.AirplaneCtl.transform.position, Time.deltaTime * TagMgr.AirplaneCtl.speed * 1.5f);
            }
        }
    }

    protected void CollisionEnter(string name, GameObject o)
    {
        if (TagMgr.isAirplane(name))
        {
            if (this.tableIndex == 23 || this.tableIndex == 24 || this.tableIndex == 25)
            {
                // These indexes add to Mmoney and update the mission display; indexes 30 to 38 add
                // to MmoneyItem instead.
                TagMgr.AirplaneCtl.Mmoney += this.AddMmoney;
                TagMgr.UIGame.SetMissionMoney(TagMgr.AirplaneCtl.Mmoney);
                if (DropItemCtl.mmoneyPlaySoundTime < Time.time)
                {
                    TagMgr.SoundMgr.PlaySoundEff(75);
                    DropItemCtl.mmoneyPlaySoundTime = Time.time + 0.1f;
                }
            }
            else if (this.tableIndex == 30)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetSpeedUp();
            }
            else if (this.tableIndex == 31)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetMagnet(this.MagnetTime);
            }
            else if (this.tableIndex == 32)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetGun();
                if (Debug.isDebugBuild)
                {
                    Debug.Log("BulletDPower : " + TagMgr.AirplaneCtl.BulletDPower);
                }
            }
            else if (this.tableIndex == 33)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetAvoidability(this.AvoidabilityTime, true);
            }
            else if (this.tableIndex == 34)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetSuperJump(true);
            }
            else if (this.tableIndex == 35)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetSuperFly(true);
            }
            else if (this.tableIndex == 36)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetMissile(false);
            }
            else if (this.tableIndex == 37)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetBomb();
            }
            else if (this.tableIndex == 38)
            {
                TagMgr.AirplaneCtl.MmoneyItem += this.AddMmoney;
                TagMgr.AirplaneCtl.SetHP(this.AddPlayerHP);
            }
            // Every plane contact ends here, including indexes not listed above, which are removed
            // without any effect.
            UnityEngine.Object.DestroyObject(base.gameObject);
            return;
        }
        else if (this.tableIndex <= 38 && this.tableIndex >= 30 && TagMgr.isNPC(name))
        {
            NPCCtl component = o.GetComponent<NPCCtl>();
            component.CheckHP(100000, -1, false);
            return;
        }
        else if (TagMgr.isFlyCol(name))
        {
            base.gameObject.SetActive(false);
        }
    }

    protected void OnTriggerEnter(Collider other)
    {
        this.CollisionEnter(other.transform.tag, other.transform.gameObject);
    }

    protected void OnCollisionEnter(Collision other)
    {
        this.CollisionEnter(other.transform.tag, other.transform.gameObject);
    }
}
