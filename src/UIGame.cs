/*
 * Game HUD for battle points and mission money; it registers itself in TagMgr on start, then asks
 * the camera control to change the camera type.
 */
using UnityEngine;

public class UIGame : MonoBehaviour {

	public UILabel battlePoint;
	public UILabel missionMoney;

	public UISprite WM;
	public UISprite Multx7;


	// Use this for initialization
	void Start () {
		SetBattlePoint(0);
		SetMissionMoney(0);

		TagMgr.UIGame = this;

		TagMgr.CameraCtl.ChangeCameraType();
	}
	
	public void SetBattlePoint (int b) {
		// Zero and negative values show "0", since "#,###" formats 0 as an empty string; 12345
		// shows as "12,345".
		if (b > 0)
		{
			battlePoint.text = b.ToString("#,###");
		}
		else
		{
			battlePoint.text = "0";
		}
	}

	public void SetMissionMoney (int m) {
		if (m > 0)
		{
			missionMoney.text = m.ToString("#,###");
		}
		else
		{
			missionMoney.text = "0";
		}
	}

	public void ChangeUIType(int type) {
		// Only types 0 and 1 move the two sprites; any other type leaves them where they are.
		if (type == 0)
		{
			WM.transform.localPosition = new Vector3(945.4f, -39, 0);
			Multx7.transform.localPosition = new Vector3(1098.8f, -39, 0);
		}
		else if (type == 1)
		{
			WM.transform.localPosition = new Vector3(521.1f, -39, 0);
			Multx7.transform.localPosition = new Vector3(671.3f, -39, 0);
		}
	}
}
