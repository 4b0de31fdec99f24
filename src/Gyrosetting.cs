/*
 * Each LateUpdate, shows the shared static replayCnt value in the gold label.
 */
using UnityEngine;

public class Gyrosetting : MonoBehaviour {

	public UILabel settingLable;
	public static int replayCnt = 1;

	public UILabel gold;
	void LateUpdate(){
		gold.text = replayCnt.ToString ();
	}
	
	
}
