/*
 * Applies one skybox material with its matching fog and terrain colors, chosen by the local clock
 * hour. Start keeps the object across scene loads, and objIdx stops the same skybox from being set
 * again.
 */
using UnityEngine;
using System;

public class SkyBoxMgr : MonoBehaviour 
{
	public Material[]		Objects;
	public Color[]			FogColors;
	public Color[]			TerrainColors;	



	int objIdx = -1;

	void Start () 
	{
		DontDestroyOnLoad(this.gameObject);
	}

	public void	Init()
	{
		objIdx = -1;
	}

	public void	Create(int objectIdx)
	{
		// The objectIdx argument is replaced by the hour: 7–18 gives 0, 19–23 gives 1 (Hour never
		// reaches 24), and 0–6 gives 2; 21:00, for example, gives 1.
		if(DateTime.Now.Hour >= 7 && DateTime.Now.Hour <= 18)
		{
			objectIdx =0;
		}
		else if(DateTime.Now.Hour >= 19 && DateTime.Now.Hour <= 24)
		{
			objectIdx =1;
		}
		else
		{
			objectIdx =2;
		}

		if (objectIdx < Objects.Length && objectIdx > -1)
		{
			if(objectIdx != objIdx)
			{
				RenderSettings.skybox = Objects[objectIdx];
				RenderSettings.fogColor = FogColors[objectIdx];

				objIdx = objectIdx;
			}

			if(TagMgr.GroundCtl != null)
			{
				TagMgr.GroundCtl.ChangeColor(TerrainColors[objectIdx]);
			}
			else
			{
				Debug.Log("ERROR!! TERRAIN COLOR CHANGE");
			}
		}
		else
		{
			Debug.Log("SkyBoxMgr Create Idx Error!:: " + objectIdx);
		}
	}
}
