/*
 * A floating label for a dropped item that destroys its own GameObject once deleteTime, 1.5
 * seconds by default, runs out.
 */
using UnityEngine;

public class DropItemText : MonoBehaviour
{
    public UILabel text;
    public float deleteTime = 1.5f;

    public void SetText(string t)
    {
        text.text = t;
    }

    void LateUpdate()
    {
        deleteTime -= Time.deltaTime;
        if (deleteTime < 0)
        {
            DestroyObject(this.gameObject);
        }
    }
}
