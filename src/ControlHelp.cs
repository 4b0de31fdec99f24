/*
 * At start, web builds get keyboard wording in the two help labels and show the web images; other
 * builds keep the labels as they are and show the touch images.
 */
using UnityEngine;
using AssemblyCSharp;

public class ControlHelp : MonoBehaviour {

	public UILabel moveLable;
	public UILabel shieldLable;

	public GameObject moveTexture;
	public GameObject shieldTexture;

	public GameObject webMoveTexture;
	public GameObject webshieldTexture;

	void Start () {
		if (Constant.isWeb)
		{
			moveLable.text = moveLable.text.Replace("Drag :", "Move :");
			shieldLable.text = shieldLable.text.Replace("Doubel Tap :", "Spacebar :");

			webMoveTexture.SetActive(true);
			webshieldTexture.SetActive(true);
		}
		else
		{
			moveTexture.SetActive(true);
			shieldTexture.SetActive(true);
		}
	}
}
