/*
 * A dummy button with a count label and a filling cooldown timer, paused during super jump or
 * super fly. Once the cooldown has been over for more than 4.2 seconds, the button hides itself.
 */
using UnityEngine;

public class BtnDummy : MonoBehaviour
{
    private float coolTimeCur;
    private float coolTimeMax;
    public UISprite timer;
    public UILabel cnt;

    void Start()
    {
        TagMgr.BtnDummy = this;
        Init();
        this.gameObject.SetActive(false);
    }

    public void Init()
    {
        cnt.text = TagMgr.AirplaneCtl.dummyCnt.ToString();
    }

    public void SetCnt(int c)
    {
        cnt.text = c.ToString();
    }
    public void SetCoolTime(float cooltime)
    {
        coolTimeCur = coolTimeMax = cooltime;
        cnt.text = TagMgr.AirplaneCtl.dummyCnt.ToString();
    }

    /// <summary>
    /// Unlike the other buttons, readiness depends only on the time left, with no flag set by
    /// LateUpdate.
    /// </summary>
    public bool isReay()
    {
        return coolTimeCur <= 0;
    }

    /// <summary>
    /// Lets callers shorten the remaining cooldown, and it can push the value below zero.
    /// </summary>
    public void SubCoolTime(float time)
    {
        coolTimeCur -= time;
    }

    void LateUpdate()
    {
        if (TagMgr.AirplaneCtl.isSuperJump || TagMgr.AirplaneCtl.isSuperFly)
            return;
        
        if (coolTimeCur > 0)
        {
            coolTimeCur -= Time.deltaTime;
            timer.fillAmount = 1.0f - ((coolTimeCur / coolTimeMax) * 1.0f);
        }else{
            timer.fillAmount = 1.0f;
            // Keeps counting below zero so the 4.2 second hide delay can be measured from the
            // moment the cooldown ends.
            coolTimeCur -= Time.deltaTime;
            if (coolTimeCur < -4.2f)
                TagMgr.BtnDummy.gameObject.SetActive(false);
        }
    }
}
