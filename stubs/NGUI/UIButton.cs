// Stand-in for NGUI: a button's normal colour, shown on the widget of its object; clicks come by SendMessage.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	bool mInit;
	Color mStart;
	Color mDefault;

	void Init()
	{
		if (mInit) return;
		mInit = true;
		UIWidget w = GetComponent<UIWidget>();
		mStart = mDefault = w != null ? w.color : new Color(1f, 1f, 1f, 1f);
	}

	public Color defaultColor
	{
		get { Init(); return mDefault; }
		set
		{
			Init();
			mDefault = value;
			UIWidget w = GetComponent<UIWidget>();
			if (w != null) w.color = value;
		}
	}

	// Back to the colour the widget had when the button first looked at it.
	public void ResetDefaultColor()
	{
		Init();
		defaultColor = mStart;
	}
}
