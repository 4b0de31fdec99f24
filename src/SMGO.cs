/*
 * Each frame after updates, copies the user's BP, M and gold from Constant.Instance into three
 * labels.
 */
using UnityEngine;
using AssemblyCSharp;

public class SMGO : MonoBehaviour
{
    public UILabel bp;
    public UILabel m;
    public UILabel gold;

    void LateUpdate()
    {
        int value = Constant.Instance.UserGetBP();

        // Zero and below use plain ToString because "#,###" renders zero as an empty string.
        // Positive values get group separators, so 12345 shows as 12,345.
        if (0 >= value)
        {
            bp.text = value.ToString();
        }
        else
        {
            bp.text = value.ToString("#,###");
        }

        value = Constant.Instance.UserGetM();

        if (0 >= value)
        {
            m.text = value.ToString();
        }
        else
        {
            m.text = value.ToString("#,###");
        }

        value = Constant.Instance.UserGetGold();

        if (0 >= value)
        {
            gold.text = value.ToString();
        }
        else
        {
            gold.text = value.ToString("#,###");
        }
    }
}
