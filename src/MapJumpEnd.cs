/*
 * On Start, places one random pickup at the left, centre or right point of a jump map. On the
 * first airplane contact, it destroys the current jump map, ends the airplane's super jump and
 * loads a fresh jump map.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MapJumpEnd : MonoBehaviour
{

	public Transform left;
	public Transform center;
	public Transform right;
	private bool isLoadingStart;



	void Start()
	{
		int rnd = Random.Range(0, 99);
		int rnd2 = Random.Range(0, 99);

		// rnd is 0..98, so each third gets 33 values and the last branch always matches. rnd2 then
		// picks the type: 0..19 gives 20, 20..39 gives 21, and 80..98 gives 26.
		if (rnd < 33)
		{
			CreateItem(rnd2, left);
		}
		else if (rnd < 66)
		{
			CreateItem(rnd2, center);
		}
		else if (rnd < 99)
		{
			CreateItem(rnd2, right);
		}
	}

	void CreateItem(int i, Transform p)
	{
		GameObject o;
		if (i < 20)
			o = TagMgr.BulletMgr.Create(20, p.position, p.rotation);
		else if (i < 40)
			o = TagMgr.BulletMgr.Create(21, p.position, p.rotation);
		else if (i < 60)
			o = TagMgr.BulletMgr.Create(22, p.position, p.rotation);
		else if (i < 80)
			o = TagMgr.BulletMgr.Create(23, p.position, p.rotation);
		else
			o = TagMgr.BulletMgr.Create(26, p.position, p.rotation);

		o.transform.parent = p;
	}

	void OnTriggerEnter(Collider collider)
	{
		if (isLoadingStart)
			return;

		if (TagMgr.isAirplane(collider.tag))
		{
			isLoadingStart = true;

			DestroyObject(MapMgr.nowMapJump.gameObject);
			MapMgr.nowMapJump = null;
			TagMgr.AirplaneCtl.SetSuperJump(false);

			// The coroutine is started on the airplane, so it keeps running after the jump map is
			// destroyed.
			TagMgr.AirplaneCtl.StartCoroutine(MapMgr.Instance.LoadJumpMap());
		}
	}

}
