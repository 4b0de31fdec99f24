/*
 * A prefab factory kept alive across scene loads. Create instantiates Objects[index], optionally
 * at a given position and rotation, and logs and returns null for out-of-range indices.
 */
using UnityEngine;

public class TerrainMgr : MonoBehaviour
{

    public GameObject[] Objects; 

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public GameObject Create(int objectIdx, Vector3 pos, Quaternion rot)
    {
        // Valid indices run from 0 to Length - 1, e.g. 0 through 3 for four prefabs.
        if (objectIdx < Objects.Length && objectIdx > -1)
        {
            // In this overload, an empty slot is treated like a bad index and returns null.
            if (Objects[objectIdx] != null)
            {
                GameObject go = Instantiate(Objects[objectIdx], pos, rot) as GameObject;
                return go;
            }
        }
        Debug.Log("TerrainMgr Create Idx Error!:: " + objectIdx);
        return null;
    }

    public GameObject Create(int objectIdx)
    {
        if (objectIdx < Objects.Length && objectIdx > -1)
        {
            GameObject go = Instantiate(Objects[objectIdx]);
            return go;   
        }
        Debug.Log("TerrainMgr Create Idx Error!:: " + objectIdx);
        return null;
    }
  
}
