/*
 * A missile button that mirrors the bomb button: a draining cooldown timer and a missile count
 * label. It registers and hides itself on Start and becomes ready once LateUpdate sees no time
 * left.
 */
using UnityEngine;

public class BtnMissile : MonoBehaviour
{
    private float coolTimeCur;
    private float coolTimeMax;
    public UISprite timer;
    public UILabel cnt;
    public bool isTrue = false;

    void Start()
    {
        TagMgr.BtnMissile = this;
        Init();
        this.gameObject.SetActive(false);
    }

    public void Init()
    {
        cnt.text = TagMgr.AirplaneCtl.missileCnt.ToString();
    }

    /// <summary>
    /// Sets the max for later fill math but leaves the button ready at once, and refreshes the
    /// count.
    /// </summary>
    public void FirstSetCoolTime(float cooltime)
    {
        coolTimeCur = coolTimeMax = cooltime;
        coolTimeCur = 0;
        cnt.text = TagMgr.AirplaneCtl.missileCnt.ToString();
    }

    public void SetCoolTime(float cooltime)
    {
        coolTimeCur = coolTimeMax = cooltime;
        cnt.text = TagMgr.AirplaneCtl.missileCnt.ToString();
    }

    public bool isReay()
    {
        return coolTimeCur <= 0 && isTrue;
    }

    void LateUpdate()
    {
        if (coolTimeCur > 0)
        {
            coolTimeCur -= Time.deltaTime;
            // For example, 1.5 of 3 seconds left gives a half fill.
            timer.fillAmount = ((coolTimeCur / coolTimeMax) * 1.0f);
            isTrue = false;
        }
        else
        {
            timer.fillAmount = 0.0f;
            isTrue = true;
        }
    }
}
