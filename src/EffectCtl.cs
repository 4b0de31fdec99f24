/*
 * Removes the first AudioSource found on this effect or its children when TableMgr.soundEffect is
 * 0, silencing the effect from creation.
 */
using System;
using UnityEngine;

public class EffectCtl : MonoBehaviour
{
    public int tableIndex = -1;

    private void Awake()
    {
        if (TableMgr.soundEffect == 0)
        {
            AudioSource componentInChildren = base.gameObject.GetComponentInChildren<AudioSource>();
            if (componentInChildren != null)
            {
                UnityEngine.Object.DestroyObject(componentInChildren);
            }
        }
    }
}
