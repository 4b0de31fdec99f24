/*
 * After movement each frame, eases this UI object toward the fire point's screen position,
 * projected through the game UI camera.
 */
using UnityEngine;

public class Ami : MonoBehaviour
{
    private float damping = 1.0f;

    void Start()
    {
        TagMgr.Ami = this;
    }

    void LateUpdate()
    {
        Vector3 pos =  TagMgr.GameUICam.WorldToScreenPoint(TagMgr.AirplaneCtl.w1_plane_dy_fire01.position);
        Debug.Log(pos);
        // Measures Y from the top edge, e.g. pos.y 600 on a 720-high screen gives -120.
        pos = new Vector3(pos.x, -(Screen.height - pos.y), 0);
        transform.localPosition = Vector3.Lerp(transform.localPosition, pos, Time.deltaTime * damping);
    }
}
