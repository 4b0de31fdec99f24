/*
 * Holds the ground of a tile set and registers it in TagMgr on Start. ChangeColor tints every
 * child renderer and remembers the colour. SetStartMap re-enables the two start pieces and applies
 * that remembered colour to them.
 */
using UnityEngine;

public class GroundCtl : MonoBehaviour {
	[System.NonSerialized]
	private Renderer[] rend;
	private Color colorbackup;

	void Start ()
	{
		TagMgr.GroundCtl = this;
	}
	public void SetStartMap()
	{
		Transform obj = this.transform.FindChild("w1_w00_1");
		
		if(obj != null)
		{
			obj.gameObject.SetActive(true);
			Renderer  r1 = obj.gameObject.GetComponent<Renderer>();
			r1.material.SetColor("_Color", colorbackup);
		}
		else
		{
			Debug.Log("ground w1_w00_1 actice error!!");
		}
		
		obj = this.transform.FindChild("w1_w00_0");
		if(obj != null)
		{
			obj.gameObject.SetActive(true);
			Renderer  r = obj.gameObject.GetComponent<Renderer>();
			r.material.SetColor("_Color", colorbackup);
		}
		else
		{
			Debug.Log("ground w1_w00_0 actice error!!");
		}
		
	}
	
	public void ChangeColor(Color color)
	{
		// The renderer list is cached on the first call, so children added later are not tinted.
		if(rend == null)
			rend = gameObject.GetComponentsInChildren<Renderer>();
		
		colorbackup = color;
		
		for(int i = 0 ; i < rend.Length ; i++)
		{
			rend[i].material.SetColor("_Color", color);
		}
	}
}
