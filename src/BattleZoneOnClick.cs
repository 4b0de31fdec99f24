/*
 * A selectable zone entry on the pause screen. It shows the consumable's price with a gold or
 * mission icon and flashes its color tween only while Pause.idx matches its own idx. Clicking it
 * claims Pause.idx.
 */
using UnityEngine;

public class BattleZoneOnClick : MonoBehaviour
{
    public int idx;
    public UISprite gmImg;
    public UILabel gmValue;
    private UISprite sprite;
    private Color color;
    private TweenColor tweenColor;
    private Color from;
    private Color to;

    /// <summary>
    /// Stores the sprite color and the tween endpoints so LateUpdate can swap between the selected
    /// and unselected looks.
    /// </summary>
    void Start()
    {
        sprite = gameObject.GetComponent<UISprite>();
        color = sprite.color;
        tweenColor = gameObject.GetComponent<TweenColor>();
        from = tweenColor.from;
        to = tweenColor.to;

        // Mission Price Scale Settings Start
        string gmGold = "CM_img_cash";
        string gmMission = "CM_img_mission";
        // A positive gold price is shown first; otherwise the mission price is used. "#,###"
        // renders 1500 as 1,500.
        if (TableMgr.item_consumable[idx].PriceGold > 0)
        {
            gmValue.text = TableMgr.item_consumable[idx].PriceGold.ToString("#,###");
            gmImg.spriteName = gmGold;
        }
        else
        {
            gmValue.text = TableMgr.item_consumable[idx].PriceM.ToString("#,###");
            gmImg.spriteName = gmMission;
        }
        // Mission Price Scale Settings End
    }

    void LateUpdate()
    {
        if (Pause.idx == idx)
        {
            tweenColor.from = from;
            tweenColor.to = to;
        }
        else
        {
            // Setting both ends to the original color keeps the tween running but makes its effect
            // invisible.
            tweenColor.from = color;
            tweenColor.to = color;
        }
    }

    void OnClick()
    {
        // Selection moves through this shared static index, and every zone checks it again on its
        // next LateUpdate.
        Pause.idx = idx;
        TagMgr.Pause.TextUpdate();
        Debug.Log("Pause.idx : " + Pause.idx);
    }
}
