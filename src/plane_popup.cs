/*
 * Shows the fighter table row chosen by TagMgr.MainPivot: hp, speed and turn-rate gauges scaled by
 * fixed maxima, plus load counts prefixed "X ". Refreshes only on frames divisible by three;
 * unassigned targets are skipped, and nothing runs while MainPivot is null.
 */
using UnityEngine;

public class plane_popup : MonoBehaviour 
{
	private const float HP_MAX = 1200f;
	private const float TopSpeed_MAX = 30f;
	private const float TurnRate_MAX = 100f;

	public UILabel name;
	public UISprite hp;
	public UISprite speed;
	public UISprite turnRate;
	public UILabel bomb;
	public UILabel missile;
	public UILabel gun;
	
	void LateUpdate ()
	{
		if( Time.frameCount % 3 != 0 ) return;
		
		SetInfo();
	}
	
	public void SetInfo()
	{
		if( null != TagMgr.MainPivot) 
		{		
			int i = TagMgr.MainPivot.GetTableIdx();
			
			if( null != name ) name.text = TableMgr.fighter[i].Model;			
			
			// Example: HP 600 gives 600 / 1200 = 0.5 fill.
			if( null != hp ) hp.fillAmount = (float)TableMgr.fighter[i].HP / HP_MAX * (1f);
			if( null != speed) speed.fillAmount = (float)TableMgr.fighter[i].TopSpeed / TopSpeed_MAX * (1f);
			if( null != turnRate) turnRate.fillAmount = (float)TableMgr.fighter[i].TurnRate / TurnRate_MAX * (1f);
			if( null != bomb ) bomb.text = "X " + TableMgr.fighter[i].BombLoad;
			if( null != missile ) missile.text = "X " + TableMgr.fighter[i].RocketLoad;
			if( null != gun ) gun.text = "X " + TableMgr.fighter[i].BulletLoad;
		}

	}	
}
