/*
 * Shows label only while Constant reports a connection and isUserUp(idx) is false, rechecked each
 * frame.
 */
using UnityEngine;

public class TexCheckOnOff : MonoBehaviour {
	
	public int idx = 0;
	public UILabel label;
	
	void LateUpdate ()
	{
		if( AssemblyCSharp.Constant.Instance.isConnect && !AssemblyCSharp.Constant.Instance.isUserUp(idx) )
		{
			if( !label.enabled ) label.enabled = true;
		}
		else 
		{
			if( label.enabled ) label.enabled = false;
		}
	}
}
