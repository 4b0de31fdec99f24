/*
 * A booster button cooldown that freezes while the plane is in super jump or super fly. Its timer
 * fills from 0 to 1 instead of draining.
 */
using UnityEngine;

public class BtnBoosterUp : MonoBehaviour
{
    private float coolTimeCur;
    private float coolTimeMax;
    public UISprite timer;
    public bool isTrue = false;

    void Start()
    {
        TagMgr.BtnBoosterUp = this;
        this.gameObject.SetActive(false);
    }

    public void SetCoolTime(float cooltime)
    {
        coolTimeCur = coolTimeMax = cooltime;
    }

    public bool isReay()
    {
        return coolTimeCur <= 0 && isTrue;
    }

    void LateUpdate()
    {
        if (TagMgr.AirplaneCtl.isSuperJump || TagMgr.AirplaneCtl.isSuperFly)
            return;

        if (coolTimeCur > 0)
        {
            coolTimeCur -= Time.deltaTime;
            // For example, 2 of 8 seconds left gives 0.75. At zero the fill is left as it is, and
            // isTrue lets isReay pass.
            timer.fillAmount = 1.0f - ((coolTimeCur / coolTimeMax) * 1.0f);
            isTrue = false;
        }
        else {
            isTrue = true;
        }
    }
}
