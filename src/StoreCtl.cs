using UnityEngine;

/// <summary>
/// Holds shared shop selection state as statics, so every shop item and the pivot read the same
/// selectidx.
/// </summary>
public class StoreCtl : MonoBehaviour
{

    public GameObject[] objects;
    public static int selectidx = 0;
    /// <summary>
    /// Set while a shop item is pressed so that StorePivot does not treat that touch as a drag to
    /// rotate.
    /// </summary>
    public static bool isPress;

    void Awake()
    {
        TagMgr.StoreCtl = this;
        Reset();        
    }

    public void Reset()
    {
    }
}
