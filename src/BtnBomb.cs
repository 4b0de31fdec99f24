/*
 * A bomb button whose timer sprite drains as the cooldown counts down. It registers itself, shows
 * the plane's bomb count and starts hidden. isReay passes only after LateUpdate has seen the
 * cooldown run out.
 */
using UnityEngine;

public class BtnBomb : MonoBehaviour
{
    private float coolTimeCur;
    private float coolTimeMax;
    public UISprite timer;
    public UILabel cnt;
    public bool isTrue =false;

    void Start()
    {
        TagMgr.BtnBomb = this;
        Init();
        this.gameObject.SetActive(false);
    }

    public void Init()
    {
        cnt.text = TagMgr.AirplaneCtl.bombCnt.ToString();
    }

    /// <summary>
    /// Records the max but zeroes the current time, so the button is ready at once and later fill
    /// math still has a divisor.
    /// </summary>
    public void FirstSetCoolTime(float cooltime)
    {
        coolTimeCur = coolTimeMax = cooltime;
        coolTimeCur = 0;
        cnt.text = TagMgr.AirplaneCtl.bombCnt.ToString();
    }

    public void SetCoolTime(float cooltime)
    {
        coolTimeCur = coolTimeMax = cooltime;
        cnt.text = TagMgr.AirplaneCtl.bombCnt.ToString();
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
            // Fill falls from 1 to 0, e.g. 3 of 6 seconds left gives 0.5.
            timer.fillAmount = ((coolTimeCur / coolTimeMax) * 1.0f);
            isTrue = false;
        }else{
            timer.fillAmount = 0.0f;
            isTrue = true;
        }
    }
}
