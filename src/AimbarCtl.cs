/*
 * Tints the aim bar's child renderers and enlarges it while aiming is active. Start registers it
 * in TagMgr, records the X scale as the base size and applies the active look once.
 */
using UnityEngine;

public class AimbarCtl : MonoBehaviour
{
    private Renderer[] rend;
    private float s;

    public Color startColor = new Color32(255, 255, 255, 196);
    public Color endColor = new Color32(255, 0, 0, 196);

    void Start()
    {
         TagMgr.AimbarCtl = this;
         s = this.transform.localScale.x;
         rend = this.gameObject.GetComponentsInChildren<Renderer>();
         SetAimColor(true);
    }


    public void SetAimColor(bool isActive)
    {

        if (rend == null)
        {
            rend = gameObject.GetComponentsInChildren<Renderer>();
        }

        for (int i = 0; i < rend.Length; i++)
        {
            rend[i].material.SetColor("_TintColor", isActive ? endColor : startColor);
        }

        if (isActive)
        {
            // Active grows every axis to 1.5 times the base, e.g. a base of 2 gives 3. Inactive
            // returns all three axes to the base.
            this.transform.localScale = new Vector3(s * 1.5f, s * 1.5f, s * 1.5f);
        }
        else
        {
            this.transform.localScale = new Vector3(s, s, s); 
        }

    }
}
