/*
 * Sets the ok and changeCamp labels once, in Start, from UI text table entries.
 */
using UnityEngine;

public class choice_camp_pop : MonoBehaviour {
	
	public UILabel changeCamp;
	public UILabel ok;
	
	public void Start()
	{
		ok.text = TableMgr.Text_UIGetText( 82 );
		changeCamp.text = TableMgr.Text_UIGetText( 124 );
	}
}
