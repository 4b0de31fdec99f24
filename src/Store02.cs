/*
 * Sets the store title label from UI text 5 every frame.
 */
using UnityEngine;

public class Store02 : MonoBehaviour
{
    public UILabel storeLable;

    void LateUpdate()
    {
        storeLable.text = TableMgr.Text_UIGetText(5);
    }
}
