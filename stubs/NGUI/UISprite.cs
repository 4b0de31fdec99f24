// Stand-in for NGUI: a sprite, keeping its sprite name and fill amount.
public class UISprite : UIWidget
{
	public string spriteName;

	float mFill = 1f;

	public float fillAmount
	{
		get { return mFill; }
		set { mFill = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
