// Stand-in for NGUI: the widget base (UILabel, UISprite, UITexture), keeping colour and alpha; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}
