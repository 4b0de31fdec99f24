/*
 * Sets the custom missions label from UI text 15 on each LateUpdate.
 */
using UnityEngine;

public class EpisodeCustomMissions : MonoBehaviour {

	public UILabel labelCustonMission;

	void LateUpdate ()
	{
		labelCustonMission.text = TableMgr.Text_UIGetText(15);
    }
}
