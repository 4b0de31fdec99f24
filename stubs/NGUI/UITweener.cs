// Stand-in for NGUI: the tween base; while enabled it moves its factor from 0 to 1 over duration on unscaled time (NGUI ignores timeScale), applies the value each Update, and turns itself off at the end.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	float mFactor;
	float mLast = -1f;

	protected abstract void OnUpdate(float factor);

	void OnEnable()
	{
		mLast = -1f;
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		float delta = mLast < 0f ? 0f : now - mLast;
		mLast = now;
		mFactor = duration > 0f ? mFactor + delta / duration : 1f;
		if (mFactor >= 1f)
		{
			mFactor = 1f;
			OnUpdate(1f);
			enabled = false;
		}
		else
		{
			OnUpdate(mFactor);
		}
	}
}
