/*
 * Shows the player's health as a UI fill bar. Init reads the plane's current hp and the max HP
 * from the fighter table row at its tableIndex.
 */
using UnityEngine;

public class AirPlaneHP : MonoBehaviour
{
    public UISprite fBar;

    public void Start()
    {
        TagMgr.AirPlaneHP = this;
        Init();
    }

    public void Init()
    {
        if (TagMgr.AirplaneCtl)
        {
            SetBar(TagMgr.AirplaneCtl.hp, TableMgr.fighter[TagMgr.AirplaneCtl.tableIndex].HP);
        }
    }
    
    public void SetBar(float curhp, float maxhp)
    {
        // Fill is current over max, e.g. 30 of 120 gives 0.25.
        fBar.fillAmount = ((curhp / maxhp) * 1.0f);
    }

}
