/*
 * Builds a display-only copy of every airplane that TagMgr.AirplaneMgr can create, parents each
 * under this object and keeps them hidden so SetOnOff can show one at a time. The chosen index
 * lives in the static selectIdx, is read from and saved to the "Fighter" PlayerPrefs key, and
 * Change swaps the playable airplane held in TagMgr.AirplaneCtl.
 */
using UnityEngine;
using AssemblyCSharp;

public class MainPivot : MonoBehaviour {
    GameObject[] airplanes;
    /// <summary>
    /// Static, so every instance and GetTableIdx share one selection.
    /// </summary>
    public static int selectIdx = 0;
    public int GetTableIdx() { return selectIdx; }
	void Start () {
        TagMgr.MainPivot = this;
        Init();
	}
	public void Init () {
        // Without a registered manager nothing is built and airplanes stays unassigned.
        if (TagMgr.AirplaneMgr == null) return;
        selectIdx = PlayerPrefs.GetInt("Fighter");
        // A saved index whose userAirplaneIdx entry is not 'O' resets to 0.
        if (Constant.Instance.userAirplaneIdx[selectIdx] != 'O')
            selectIdx = 0;
        airplanes = new GameObject[TagMgr.AirplaneMgr.Objects.Length];
        for (int i = 0; i < airplanes.Length; i++) {
            airplanes[i] = TagMgr.AirplaneMgr.Create(i, GameMgr.startPoint.position, GameMgr.startPoint.rotation);
            if (null != airplanes[i]) {
                airplanes[i].SetActive(false);
                AirplaneCtl airplaneCtls = airplanes[i].GetComponent<AirplaneCtl>();
                airplaneCtls.w1_plane_dy_fire01.gameObject.SetActive(false);
                airplaneCtls.w1_plane_dy_L_trail01.gameObject.SetActive(false);
                airplaneCtls.w1_plane_dy_R_trail01.gameObject.SetActive(false);
                // Stripping control, animation, physics and collision leaves each copy as a static
                // model.
                Destroy(airplaneCtls);
                Destroy(airplanes[i].GetComponent<Animation>());
                Destroy(airplanes[i].GetComponent<Rigidbody>());
                Destroy(airplanes[i].GetComponent<Collider>());
                airplanes[i].transform.parent = this.transform;
            }
        }
	}
    public void SetOnOff(int activeIdx) {
        for (int i = 0; i < airplanes.Length; i++) {
            if (airplanes[i] != null) {
                // Each airplane except activeIdx is hidden; null slots are skipped.
                if (activeIdx == i) airplanes[i].SetActive(true);
                else airplanes[i].SetActive(false);
            }
        }
    }
    public void Change(int idx) {
        if (selectIdx != idx) {
            selectIdx = idx;
            // Replaces the playable airplane only when the index changes, creating the new one
            // inactive and saving the choice.
            DestroyObject(TagMgr.AirplaneCtl.gameObject);
            GameObject gb = TagMgr.AirplaneMgr.Create(selectIdx, GameMgr.startPoint.position, GameMgr.startPoint.rotation);
            TagMgr.AirplaneCtl = gb.GetComponent<AirplaneCtl>();
            gb.SetActive(false);
            PlayerPrefs.SetInt("Fighter", selectIdx);
            PlayerPrefs.Save();
        }
    }
}
