/*
 * Eases the camera toward a point above and behind the object tagged AirplaneCtl and keeps it
 * looking at that object. Frames without a target only search for one, so movement begins on the
 * frame after it is found.
 */
using UnityEngine;

public class ThirdPersonCamera : MonoBehaviour
{
    private GameObject hovercraft;

    public float distanceAway;

    public float distanceUp;

    public float smooth;

    private Vector3 targetPosition;

    private GameObject follow;

    private void LateUpdate()
    {
        if (this.follow == null)
        {
            this.follow = GameObject.FindWithTag("AirplaneCtl");
            return;
        }
        this.targetPosition = this.follow.transform.position + Vector3.up * this.distanceUp - this.follow.transform.forward * this.distanceAway;
        base.transform.position = Vector3.Lerp(base.transform.position, this.targetPosition, Time.deltaTime * this.smooth);
        base.transform.LookAt(this.follow.transform);
    }
}
