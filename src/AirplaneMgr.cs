using UnityEngine;

public class AirplaneMgr : MonoBehaviour
{
	/// <summary>
	/// Fighter prefabs, each carrying AirplaneCtl, indexed by the fighter table row.
	/// </summary>
	public GameObject[] Objects;

	/// <summary>
	/// Survives scene loads so the same prefab table stays available.
	/// </summary>
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	public GameObject Create(int objectIdx, Vector3 pos, Quaternion rot)
	{
		// Out-of-range or empty slots log and return null, so callers must handle null.
		if (objectIdx < Objects.Length && objectIdx > -1 && Objects[objectIdx] != null)
		{
			GameObject go = Instantiate(Objects[objectIdx], pos, rot) as GameObject;
			SetTableIndex(go, objectIdx);
			return go;
		}

		Debug.Log("AirplaneMgr Create Idx Error!:: " + objectIdx);

		return null;
	}

	public GameObject Create(int objectIdx)
	{
		if (objectIdx < Objects.Length && objectIdx > -1 && Objects[objectIdx] != null)
		{
			GameObject go = Instantiate(Objects[objectIdx]) as GameObject;
			SetTableIndex(go, objectIdx);
			return go;
		}

		Debug.Log("AirplaneMgr Create Idx Error!:: " + objectIdx);

		return null;
	}

	// The prefab index is the fighter table row (MainPivot.GetTableIdx returns the same index).
	void SetTableIndex(GameObject go, int objectIdx)
	{
		go.GetComponent<AirplaneCtl>().tableIndex = objectIdx;
	}
}
