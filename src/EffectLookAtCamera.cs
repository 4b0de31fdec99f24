/*
 * Each frame after movement, turns this object to face the main camera, when one exists.
 */
using UnityEngine;

public class EffectLookAtCamera : MonoBehaviour
{
    private void LateUpdate()
    {
        Camera main = Camera.main;
        if (main != null)
        {
            base.transform.LookAt(Camera.main.transform.position);
        }
    }
}
