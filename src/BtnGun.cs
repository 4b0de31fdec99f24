/*
 * A gun button that tracks a row of gun icons and a cooldown. Each SetGunNext hides the next icon.
 * When the cooldown runs out, LateUpdate calls the plane's SetGun once if its gun count is below
 * the max. SetGunAction turns the icon's scale tween on or off.
 */
using UnityEngine;

public class BtnGun : MonoBehaviour
{
    private float coolTimeCur;
    private float coolTimeMax;
    public UISprite timer;
    public UILabel cnt;
    public UISprite gun;
    public UISprite[] guns;
    public TweenScale gunScale;
    public bool isTrue = false;

    int gunIndex = 0;

    void Start()
    {
        TagMgr.BtnGun = this;
        SetGunAction(false);
    }

    public void SetCoolTime(float cooltime)
    {
        coolTimeCur = coolTimeMax = cooltime;
    }

    public bool isReay()
    {
        return coolTimeCur <= 0 && isTrue;
    }

    public void SetGunAction(bool b)
    {
        if (b)
        {
            gunScale.enabled = true;
        }
        else
        {
            // Resets the scale before disabling the tween, so the icon does not stay at whatever
            // size the tween left it.
            gunScale.transform.localScale = Vector3.one;
            gunScale.enabled = false;
        }
    }

    public void SetGunNumOnOff(int gunNum, bool onoff)
    {
        guns[gunNum].gameObject.SetActive(onoff);
    }

    public void GunReSet()
    {
        for (int i = 0; i < guns.Length; i++)
        {
            SetGunNumOnOff(i, true);
        }
        gunIndex = 0;
        coolTimeCur = 0;
    }

    /// <summary>
    /// Advances the index, then hides that icon; wrapping past the end returns true. With 3 icons
    /// after GunReSet, the calls hide icon 1, then icon 2, then wrap to 0, hide icon 0 and report a
    /// full cycle.
    /// </summary>
    public bool SetGunNext()
    {
        bool isPerfect = false;
        gunIndex++;
        if (gunIndex >= guns.Length)
        {
            gunIndex = 0;
            isPerfect = true;
        }
        
        SetGunNumOnOff(gunIndex, false);
        return isPerfect;
    }

    void LateUpdate()
    {
        if (coolTimeCur > 0)
        {
            coolTimeCur -= Time.deltaTime;
            timer.fillAmount = ((coolTimeCur / coolTimeMax) * 1.0f);
            isTrue = false;
        }
        else
        {
            timer.fillAmount = 0.0f;

            // isTrue works as a one-shot latch, so SetGun runs once per cooldown expiry rather
            // than every frame.
            if (!isTrue)
            {
                if (TagMgr.AirplaneCtl.gunCntCur < TagMgr.AirplaneCtl.gunCntMax)
                {
                    TagMgr.AirplaneCtl.SetGun();
                }
                isTrue = true;
            }
        }
    }
}
