/*
 * Acts as one store slot for shop index idx. It shows the plane icon and purchase mark, flashes
 * only while selected, and on click makes itself the selection. It also tells the 3D preview which
 * fighter to show.
 */
using UnityEngine;
using AssemblyCSharp;

public class StoreOnClick : MonoBehaviour
{
    public int idx;

    UISprite sprite;
    Color color;
    TweenColor tweenColor;
    Color from;
    Color to;
    public UITexture plaen;
    public GameObject purch;

    void Awake()
    {
        sprite = gameObject.GetComponent<UISprite>();
        color = sprite.color;
        tweenColor = gameObject.GetComponent<TweenColor>();
        // The tween's own colors are saved so the flash can be restored whenever this slot becomes
        // selected.
        from = tweenColor.from;
        to = tweenColor.to;
    }

    // Use this for initialization
    void Start()
    {
        StoreUpdate();
    }

    void StoreUpdate()
    {
        plaen.mainTexture = TagMgr.Store.GetPlaneImg(idx);

        int shopCtlIdx = idx;
        if (Constant.Instance.userAirplaneIdx[shopCtlIdx] == 'O')
        {
            purch.SetActive(true);
        }
        else
        {
            purch.SetActive(false);
        }
    }

    void LateUpdate()
    {
        if (StoreCtl.selectidx == idx)
        {
            tweenColor.from = from;
            tweenColor.to = to;
        }
        else
        {
            // Setting both tween ends to the resting color stills the flash on unselected slots.
            tweenColor.from = color;
            tweenColor.to = color;
        }

        StoreUpdate();
    }

    void OnPress(bool isDown)
    {
        // The press state is shared through StoreCtl, so StorePivot stops turning the plane while
        // a slot is held.
        StoreCtl.isPress = isDown;
    }

    void OnClick()
    {
        if (StoreCtl.selectidx != idx)
        {

            StoreCtl.selectidx = idx;
            TagMgr.MainPivot.SetOnOff(StoreCtl.selectidx);
        }

        print("StoreCtl.selectidx : " + StoreCtl.selectidx);
    }
}
