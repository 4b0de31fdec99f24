/*
 * Shows a 3D model of the selected store fighter, which the player turns by dragging horizontally.
 * Start creates one model per shop_fighter row through TagMgr.AirplaneMgr, strips its gameplay
 * parts and parents it here. Only the selected model is left active. Each LateUpdate applies the
 * drag unless a store slot is pressed, then re-syncs which model is active. InitRot restores the
 * default yaw.
 */
using UnityEngine;

public class StorePivot : MonoBehaviour
{
    public GameObject pivot;

    private GameObject[] airplanes;
    private float startx;
    private float updatex;
    private float roatey;
    /// <summary>
    /// rot is the resting orientation; only its y changes, once per finished drag.
    /// </summary>
    Vector3 rot = new Vector3(-10, -130, 0);
    Vector3 pos = new Vector3(0, -0.5f, 3);


    void Start()
    {
        TagMgr.StorePivot = this;
        airplanes = new GameObject[TableMgr.shop_fighter.Length];

        for (int i = 0; i < airplanes.Length; i++)
        {
            int planeId = TableMgr.shop_fighter[i].FighterIndex;
            // Create may return null; those slots stay null and are skipped later.
            airplanes[i] = TagMgr.AirplaneMgr.Create(planeId, Vector3.zero, Quaternion.identity);
            if (null != airplanes[i])
            {
                AirplaneCtl airplaneCtl = airplanes[i].GetComponent<AirplaneCtl>();
                airplaneCtl.propeller.gameObject.SetActive(true);
                airplaneCtl.w1_plane_dy_fire01.gameObject.SetActive(false);
                airplaneCtl.w1_plane_dy_propeller.gameObject.SetActive(false);
                airplaneCtl.w1_plane_dy_L_trail01.gameObject.SetActive(false);
                airplaneCtl.w1_plane_dy_R_trail01.gameObject.SetActive(false);

                // Removing the controller, animation, physics body and collider leaves a static
                // display model.
                Destroy(airplaneCtl);
                Destroy(airplanes[i].GetComponent<Animation>());
                Destroy(airplanes[i].GetComponent<Rigidbody>());
                Destroy(airplanes[i].GetComponent<Collider>());
                airplanes[i].transform.parent = transform;
                airplanes[i].transform.localScale = Vector3.one;
                airplanes[i].transform.localPosition = pos;
                airplanes[i].transform.localRotation = Quaternion.Euler(rot);

                if (StoreCtl.selectidx != i)
                {
                    airplanes[i].SetActive(false);
                }
                else
                {
                    airplanes[i].SetActive(true);
                }
            }
        }
    }

    public void ReSet()
    {
    }

    /// <summary>
    /// Puts the resting yaw back to -130 and applies it at once to the selected model.
    /// </summary>
    public void InitRot()
    {
        rot.y = -130;
        if (airplanes[StoreCtl.selectidx] != null)
            airplanes[StoreCtl.selectidx].transform.localEulerAngles = new Vector3(rot.x, rot.y, rot.z);
    }

    void LateUpdate()
    {
        // Skipped while StoreCtl.isPress is set, so pressing a store slot does not also spin the
        // plane.
        if (!StoreCtl.isPress)
        {
            if (Input.GetMouseButtonDown(0))
            {
                startx = Input.mousePosition.x;
            }
            else if (Input.GetMouseButton(0))
            {
                updatex = Input.mousePosition.x;
                // Dragging left is positive. Going from x 300 to 200 gives roatey 100, so the
                // shown yaw is -130 + 100 = -30.
                roatey = startx - updatex;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                // On release, the drag offset folds into rot.y and resets, so the model stays
                // where it was left.
                rot.y = rot.y + roatey;
                startx = roatey = 0;
            }
            // Shows the resting yaw plus the live drag offset.
            if (airplanes[StoreCtl.selectidx] != null)
                airplanes[StoreCtl.selectidx].transform.localEulerAngles = new Vector3(rot.x, rot.y + roatey, rot.z);
        }

        // Visibility is rechecked every frame, so a click in the list swaps the shown model.
        for (int i = 0; i < airplanes.Length; i++)
        {
            if (airplanes[i] != null)
            {
                if (StoreCtl.selectidx != i)
                {
                    airplanes[i].SetActive(false);
                }
                else
                {
                    airplanes[i].SetActive(true);
                }
            }
        }
    }
}
