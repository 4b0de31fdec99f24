/*
 * Keeps the camera trailing the object tagged AirplaneCtl and layers three short shake patterns
 * onto that view. On each LateUpdate, ViewUpdate eases field of view, yaw, pitch, height, distance
 * and the screen-width offset toward their targets, then places the camera behind the target. The
 * Zoom, Shake, RotationAngle and SetScreen calls only change targets or restart counters, and the
 * next ViewUpdate applies them. Start must run before Zoom, ZoomDistance, ZoomHeight or Shake,
 * because those scale the DISTANCE and HEIGHT values that Start captures.
 */
using System;
using UnityEngine;

public class CameraMgr : MonoBehaviour
{
    public float disShake;

    /// <summary>
    /// Step counter for the distance shake. It runs from 0 to 5, Shake resets it to 0, and it keeps
    /// looping while disShake stays above 0.02.
    /// </summary>
    private int disShakeZoomInDefaultOut;

    [NonSerialized]
    public float distance = 5f;

    public float distanceBackup = 5f;

    public float distanceDamping = 10f;

    [NonSerialized]
    public float disShake_H = 0.1f;

    [NonSerialized]
    public int disShake_H_LeftDefaultRight = 4;

    [NonSerialized]
    public float disShake_V = 0.1f;

    [NonSerialized]
    public int disShake_V_UpDefaultDown = 4;

    public float flv = 45f;

    public float flvDamping = 0.5f;

    public float height = 1f;

    public float heightDamping = 10f;

    public float width;

    public float widthDamping = 0.5f;

    public float wantedRotationAngleY;

    private float StartRotationAngleY;

    public float wantedRotationAngleX;

    private float StartRotationAngleX;

    public float rotationDamping = 10f;

    public GameObject target;

    /// <summary>
    /// Baseline distance and height captured in Start. The zoom and distance-shake methods scale
    /// these rather than the current values, so repeated calls don't compound.
    /// </summary>
    private float DISTANCE;

    private float HEIGHT;

    public float camChangeHeightDamping = 2f;

    public float camChangeHeightDampingTime;

    private float currentWidth;

    private void Start()
    {
        this.SetTarget();
        Vector3 eulerAngles = base.transform.eulerAngles;
        this.StartRotationAngleY = (this.wantedRotationAngleY = eulerAngles.y);
        this.StartRotationAngleX = (this.wantedRotationAngleX = base.transform.eulerAngles.x);
        this.DISTANCE = this.distanceBackup;
        this.HEIGHT = this.height;
    }

    public void ViewUpdate()
    {
        this.SetTarget();
        if (this.target == null)
        {
            return;
        }
        Vector3 position = this.target.transform.position;
        float wantedHeight = position.y + this.height;
        Vector3 eulerAngles = base.transform.eulerAngles;
        float currentRotationAngleY = eulerAngles.y;
        Vector3 eulerAngles2 = base.transform.eulerAngles;
        float currentRotationAngleX = eulerAngles2.x;
        Vector3 position2 = base.transform.position;
        float currentHeight = position2.y;
        Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, this.flv, this.flvDamping * Time.deltaTime);
        Vector3 shakeH = Vector3.zero;
        Vector3 shakeV = Vector3.zero;
        // Each of these lerps closes a share of the remaining gap per frame equal to damping times
        // delta time; damping 10 at 60 frames per second closes about 17 percent.
        currentRotationAngleY = Mathf.LerpAngle(currentRotationAngleY, this.wantedRotationAngleY, this.rotationDamping * Time.deltaTime);
        currentRotationAngleX = Mathf.LerpAngle(currentRotationAngleX, this.wantedRotationAngleX, this.rotationDamping * Time.deltaTime);
        // currentHeight starts from last frame's camera y, so any height offset carries into the
        // next frame and decays from there.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
        Quaternion currentRotation = Quaternion.Euler(currentRotationAngleX, currentRotationAngleY, 0f);
        base.transform.position = this.target.transform.position;
        // distance is kept between frames, so shake offsets added below decay back toward
        // distanceBackup instead of vanishing at once.
        this.distance = Mathf.Lerp(this.distance, this.distanceBackup, this.distanceDamping * Time.deltaTime);
        if (0.02f < this.disShake)
        {
            if (this.disShakeZoomInDefaultOut != 1 && this.disShakeZoomInDefaultOut != 4)
            {
                this.disShake /= 2f;
            }
            if (this.disShakeZoomInDefaultOut == 0)
            {
                this.distance -= this.disShake;
                currentHeight -= this.disShake;
            }
            else if (this.disShakeZoomInDefaultOut == 2)
            {
                this.distance += this.disShake;
                currentHeight += this.disShake;
            }
            else if (this.disShakeZoomInDefaultOut == 3)
            {
                this.distance -= this.disShake;
                currentHeight -= this.disShake;
            }
            else if (this.disShakeZoomInDefaultOut == 5)
            {
                this.distance += this.disShake;
                currentHeight += this.disShake;
            }
            if (++this.disShakeZoomInDefaultOut > 5)
            {
                this.disShakeZoomInDefaultOut = 0;
            }
        }
        // The pattern is left, right, right, left, so the offsets cross zero. Each frame's offset
        // is applied once and is not stored.
        if (this.disShake_H_LeftDefaultRight < 4)
        {
            if (this.disShake_H_LeftDefaultRight == 0)
            {
                // TransformDirection uses last frame's rotation, because the new rotation is only
                // assigned at the end of ViewUpdate.
                shakeH = base.transform.TransformDirection(Vector3.left) * this.disShake_H;
            }
            else if (this.disShake_H_LeftDefaultRight == 1)
            {
                shakeH = base.transform.TransformDirection(Vector3.right) * this.disShake_H;
            }
            else if (this.disShake_H_LeftDefaultRight == 2)
            {
                shakeH = base.transform.TransformDirection(Vector3.right) * this.disShake_H;
            }
            else if (this.disShake_H_LeftDefaultRight == 3)
            {
                shakeH = base.transform.TransformDirection(Vector3.left) * this.disShake_H;
            }
            this.disShake_H_LeftDefaultRight++;
        }
        if (this.disShake_V_UpDefaultDown < 4)
        {
            if (this.disShake_V_UpDefaultDown == 0)
            {
                shakeV = base.transform.TransformDirection(Vector3.up) * this.disShake_V;
            }
            else if (this.disShake_V_UpDefaultDown == 1)
            {
                shakeV = base.transform.TransformDirection(Vector3.down) * this.disShake_V;
            }
            else if (this.disShake_V_UpDefaultDown == 2)
            {
                shakeV = base.transform.TransformDirection(Vector3.down) * this.disShake_V;
            }
            else if (this.disShake_V_UpDefaultDown == 3)
            {
                shakeV = base.transform.TransformDirection(Vector3.up) * this.disShake_V;
            }
            this.disShake_V_UpDefaultDown++;
        }
        // The camera starts at the target's position (set above) and steps back along the new view
        // direction by distance.
        base.transform.position -= currentRotation * Vector3.forward * this.distance;
        // The width offset scales with aspect ratio; width 1 on a 1920 by 1080 screen targets
        // about 1.78 units.
        this.currentWidth = Mathf.Lerp(this.currentWidth, this.width * ((float)Camera.main.pixelWidth / Camera.main.pixelHeight), this.widthDamping * Time.deltaTime);
        // The width offset is added on world x, not along the camera's right axis. y is replaced
        // by the eased height before the shake offsets are added.
        base.transform.position = new Vector3(base.transform.position.x + this.currentWidth, currentHeight, base.transform.position.z) + shakeH + shakeV;
        base.transform.rotation = currentRotation;
    }

    private void SetTarget()
    {
        // Looks up the target only while none is set, and snaps the camera onto it so the first
        // easing starts near the target.
        if (this.target == null)
        {
            GameObject gameObject = GameObject.FindWithTag("AirplaneCtl");
            if (gameObject != null)
            {
                this.target = gameObject;
                base.transform.position = this.target.transform.position;
            }
        }
    }

    /// <summary>
    /// Runs after Update, so the camera places itself after the target has moved this frame.
    /// </summary>
    private void LateUpdate()
    {
        this.ViewUpdate();
    }

    /// <summary>
    /// Percent of the Start values: Zoom(50) with a baseline distance of 5 sets distanceBackup to
    /// 2.5, and distance then eases toward it.
    /// </summary>
    public void Zoom(int percent)
    {
        this.distanceBackup = this.DISTANCE * (float)percent / 100f;
        this.height = this.HEIGHT * (float)percent / 100f;
    }

    public void ZoomDistance(int percent)
    {
        this.distanceBackup = this.DISTANCE * (float)percent / 100f;
    }

    public void ZoomHeight(int percent)
    {
        this.height = this.HEIGHT * (float)percent / 100f;
    }

    public void Shake(int percent)
    {
        // Shake strength is a percent of the baseline distance, not of the current zoom.
        this.disShake = this.DISTANCE * (float)percent / 100f;
        this.disShakeZoomInDefaultOut = 0;
    }

    public void Shake_H(float move)
    {
        this.disShake_H = move;
        this.disShake_H_LeftDefaultRight = 0;
    }

    public void Shake_V(float move)
    {
        this.disShake_V = move;
        this.disShake_V_UpDefaultDown = 0;
    }

    /// <summary>
    /// The angle is an offset from the Start angle, not added to the current target, so calls don't
    /// accumulate.
    /// </summary>
    public void RotationAngleY(float angle)
    {
        if (angle == 0f)
        {
            this.wantedRotationAngleY = this.StartRotationAngleY;
        }
        else
        {
            this.wantedRotationAngleY = this.StartRotationAngleY + angle;
        }
    }

    public void RotationAngleX(float angle)
    {
        if (angle == 0f)
        {
            this.wantedRotationAngleX = this.StartRotationAngleX;
        }
        else
        {
            this.wantedRotationAngleX = this.StartRotationAngleX + angle;
        }
    }

    /// <summary>
    /// On the next frame, ViewUpdate reads this rotation as its starting angles and eases it back
    /// toward the wanted angles.
    /// </summary>
    public void SetRoataticon(Quaternion q)
    {
        base.transform.rotation = q;
    }

    public void SetScreenHeight(float h)
    {
        // Overrides the Zoom-scaled height directly. HEIGHT is untouched, so a later Zoom
        // recomputes from the baseline.
        this.height = h;
    }

    public void SetScreenWidth(float w)
    {
        this.width = w;
    }
}
