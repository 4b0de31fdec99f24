/*
 * One of several difficulty buttons that share the static DifficultyLevel. Each frame the selected
 * button keeps its tween's original colours, while the others get from and to both set to the
 * sprite's starting colour, so their tween shows no change. Select plays a sound, stores modeIdx
 * and refreshes the mission info.
 */
using UnityEngine;

public class DifficultyBtn : MonoBehaviour {
	
	public int modeIdx;

    private UISprite sprite;
    private Color color;

    private TweenColor tweenColor;
    private Color from;
    private Color to;

    public static int DifficultyLevel = 0;

    public AudioClip clip;

    void Awake()
    {
        sprite = gameObject.GetComponent<UISprite>();
        color = sprite.color;

        tweenColor = gameObject.GetComponent<TweenColor>();
        from = tweenColor.from;
        to = tweenColor.to;
        
    }

    // Update is called once per frame
    void LateUpdate () {
		if(DifficultyLevel == modeIdx)
		{
			tweenColor.from = from;
			tweenColor.to = to;
		}
		else
		{
			tweenColor.from = color;
			tweenColor.to = color;
		}
	}

	public void Select()
	{
        NGUITools.PlaySound(clip);

        DifficultyLevel = modeIdx;
		TagMgr.MissionInfoCtl.UpdateMission ();
	}
}
