/*
 * Refreshes seven main-menu labels from the UI text table on every frame, so any change in what
 * TableMgr.Text_UIGetText returns shows on the next frame.
 */
using UnityEngine;

public class Main : MonoBehaviour {

	public UILabel tutorialLable;
	public UILabel profileLable;
	public UILabel rankingLable;
	public UILabel storeLable;
	public UILabel techLabLable;
	public UILabel luckyboxLable;
	public UILabel missionLable;

	void LateUpdate() {
	
		// Each number is a row index into that text table.
		tutorialLable.text = TableMgr.Text_UIGetText(103);
		profileLable.text = TableMgr.Text_UIGetText(6);
		rankingLable.text = TableMgr.Text_UIGetText(37);
		storeLable.text = TableMgr.Text_UIGetText(5);
		techLabLable.text = TableMgr.Text_UIGetText(4);
		luckyboxLable.text = TableMgr.Text_UIGetText(7);
		missionLable.text = TableMgr.Text_UIGetText(15);
	
	}

}
