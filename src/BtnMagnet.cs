/*
 * Registers itself and starts hidden. SetCoolTime starts a countdown that LateUpdate advances only
 * outside super jump and super fly, and isReay passes once the countdown has run out.
 */
using UnityEngine;

/// <summary>
/// Magnet button, using the same cooldown pattern as the booster; it has no count to show.
/// </summary>
public class BtnMagnet : MonoBehaviour
{
    private float coolTimeCur;
    private float coolTimeMax;
    public UISprite timer;
    public UILabel cnt;
    public bool isTrue = false;

    void Start()
    {
        TagMgr.BtnMagnet = this;
        Init();
        this.gameObject.SetActive(false);
    }

    public void Init()
    {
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
            // Fill rises toward 1, e.g. 1 of 4 seconds left gives 0.75, and it resets to empty
            // once the button is ready.
            timer.fillAmount = 1.0f - ((coolTimeCur / coolTimeMax) * 1.0f);
            isTrue = false;
        }
        else
        {
            timer.fillAmount = 0.0f;
            isTrue = true;
        }
    }
}
