/*
 * Shows health as the fill of sprite f, e.g. 30 of 120 gives 0.25; SetColor only logs that fill in
 * debug builds.
 */
using UnityEngine;

public class NpcHpBar : MonoBehaviour
{
	public UISprite f;
	public UISprite b;

	public void SetBar(float curhp, float maxhp)
	{
	    f.fillAmount = curhp / maxhp * 1f;
	}
	
	public void SetColor()
	{
		if (Debug.isDebugBuild)
		{
			Debug.Log("fillAmount : " + f.fillAmount);
		}
	}
}
