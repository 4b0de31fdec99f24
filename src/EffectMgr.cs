using UnityEngine;

public class EffectMgr : MonoBehaviour
{
	/// <summary>
	/// Effect prefabs indexed by the effect index the callers pass.
	/// </summary>
	public GameObject[] Objects;

	/// <summary>
	/// Seconds an effect made by Create lives before it is removed.
	/// </summary>
	public float deleteTime = 3f;

	/// <summary>
	/// Survives scene loads, as the other managers do; GameMgr loads its scene only once.
	/// </summary>
	void Start()
	{
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// An effect that removes itself after deleteTime. Out-of-range or empty slots log and return
	/// null.
	/// </summary>
	public GameObject Create(int objectIdx, Vector3 pos)
	{
		GameObject go = CreateDontDelete(objectIdx, pos);
		if (go != null)
		{
			Destroy(go, deleteTime);
		}
		return go;
	}

	/// <summary>
	/// An effect that stays until the caller destroys it.
	/// </summary>
	public GameObject CreateDontDelete(int objectIdx, Vector3 pos)
	{
		if (objectIdx < Objects.Length && objectIdx > -1 && Objects[objectIdx] != null)
		{
			return Instantiate(Objects[objectIdx], pos, Quaternion.identity) as GameObject;
		}

		Debug.Log("EffectMgr Create Idx Error!:: " + objectIdx);

		return null;
	}
}
