/*
 * A trigger callback on the terrain that only logs the entering collider's name and tag in debug
 * builds.
 */
using UnityEngine;

public class Terrain : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if (Debug.isDebugBuild)
        {
            Debug.Log("OK Terrain COllison Name:" + other.transform.name);
            Debug.Log("OK Terrain COllison Tag:" + other.transform.tag);
        }
    }
}
