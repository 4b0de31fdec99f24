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

    // Each time the store is shown, so that a camp chosen since shows its own fighters.
    void OnEnable()
    {
        TagMgr.StoreCtl = this;
        Reset();        
    }

    /// <summary>
    /// Shows only the fighters of the player's camp (all of them while no camp is chosen).
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(0 == AssemblyCSharp.Constant.Instance.userCamp || TableMgr.shop_fighter[i].Group == AssemblyCSharp.Constant.Instance.userCamp);
        }
    }
}
