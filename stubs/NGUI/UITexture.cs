// Stand-in for NGUI: a widget showing a texture, keeping which one.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
}
