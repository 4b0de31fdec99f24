/*
 * Registers itself as the current terrain, combines its static child meshes for batching, and
 * tints child materials on request.
 */
using UnityEngine;

public class TerrainCtl : MonoBehaviour
{
    [System.NonSerialized]
    Renderer[] rend;

    public int tableIndex = -1;

    void Start()
    {
        TagMgr.TerrainCtl = this;	
        StaticBatchingUtility.Combine(gameObject);
    }

    public void ChangeColor(Color color)
    {

        if (rend == null)
        {
            // Renderers are fetched once, on the first ChangeColor call, so children added later
            // are not tinted.
            rend = gameObject.GetComponentsInChildren<Renderer>();
        }
     
        for (int i = 0; i < rend.Length; i++)
        {
            rend[i].material.SetColor("_Color", color);
        }
    }
}
