/*
 * A timed text label that fills itself from the message or UI text table using TextIdx, and hides
 * its GameObject once DeleteTime runs out. A negative TextIdx leaves the label text unchanged.
 */
using UnityEngine;

public class GameText : MonoBehaviour
{
    public float DeleteTime = 3.0f;
    float DeleteTimeBackup = 0.0f;
    public UILabel textLable;
    public int TextIdx = 111;
    public bool isTexMessage = false;

    void Awake()
    {
        // The backup restores the full time when the label hides, so reactivating it shows it for
        // the same span.
        DeleteTimeBackup = DeleteTime;
        if (-1 < TextIdx)
        {
            if (isTexMessage)
            {
                textLable.text = TableMgr.Text_MessageGetText(TextIdx);
            }
            else
            {
                textLable.text = TableMgr.Text_UIGetText(TextIdx);
            }
        }
    }
    public void SetText(int mmoney)
    {
        if (-1 < TextIdx)
        {
            if (isTexMessage)
            {
                // Appends the amount with thousands separators, e.g. 25000 becomes the text
                // followed by 25,000.
                textLable.text = TableMgr.Text_MessageGetText(TextIdx) + " " + mmoney.ToString("#,###");
            }
            else
            {
                textLable.text = TableMgr.Text_UIGetText(TextIdx) + " " + mmoney.ToString("#,###");
            }
        }
    }
    void LateUpdate()
    {
        DeleteTime -= Time.deltaTime;
        if (DeleteTime < 0)
        {
            DeleteTime = DeleteTimeBackup;
            gameObject.SetActive(false);
        }
    }
}
