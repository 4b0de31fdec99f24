/*
 * Activates eps[idx] and deactivates every other entry; an out-of-range idx hides them all.
 */
using UnityEngine;

public class EPCtl : MonoBehaviour {

	public GameObject[] eps;

	public void ActiveEP(int idx)
	{
		for(int i=0; i< eps.Length; ++i)
		{
			if(idx == i)
			{
				eps[i].SetActive(true);
			}
			else
			{
				eps[i].SetActive(false);
			}
		}
	}
}
