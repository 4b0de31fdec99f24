/*
 * Pulses a warning sprite while the airplane's HP ratio is at or below 0.3, fading it in and out
 * along quadratic curves. Update polls the ratio each frame and SetActive switches the sprite on
 * or off at that threshold. Each pulse takes its length and peak alpha from the ratio, so lower HP
 * pulses faster and brighter.
 */
using UnityEngine;

public class HPWarning : MonoBehaviour {

	
	private UISprite warning;

	private float fadeTime;
	private float time;
	private float currentAlpha;
	private float currentMaxAlpha;
	private float cacheMaxAlpha;
	private bool showing;
	private bool fading = true;

	public float maxAlpha = 128;
	public float minAlpha = 64;
	public float maxFadeTime = 1f;
	public float minFadeTime = 0.5f;
	
	void Start ()
	{
		warning = gameObject.GetComponentInChildren<UISprite>();
	}

	void Update ()
	{

		if (TagMgr.AirplaneCtl != null)
		{
			float hpRatio = TagMgr.AirplaneCtl.GetHPRatio();
			SetActive(hpRatio);

			if (showing)
			{
				time += Time.deltaTime;

				if (fading)
				{
					if (time > fadeTime) 
					{
						time=0;
						fading=false;
						return;
					}
				}
				else
				{
					if (time > fadeTime) 
					{
						time=0;
						fading=true;
						// The pulse length and peak are recomputed only here and on activation, so
						// a falling phase and the rising phase after it share the same values.
						fadeTime = GetFadeTime (hpRatio);
						currentMaxAlpha = GetMaxAlpha (hpRatio);
						cacheMaxAlpha = currentMaxAlpha;
						return;
					}

				}

				float alpha = GetAlpha (time);
				warning.alpha = alpha;	
				
			}
		}
	}

	private float GetMaxAlpha (float ratio)
	{

		if (ratio >= 0.0f)
		{
			// Linear from maxAlpha at ratio 0 down to minAlpha at 0.3, since 3.3333 is about
			// 1/0.3; with the defaults, ratio 0.15 gives -64 * 0.5 + 128 = 96.
			return (3.3333f * (minAlpha - maxAlpha) * ratio + maxAlpha);
		}
		else
		{
			return (maxAlpha);
		}		
		
	}

	private float GetAlpha (float time)
	{
		if (fading)
		{
			// Falls from cacheMaxAlpha at time 0 to 0 at fadeTime; dividing by 255 maps the 0 to
			// 255 scale onto the 0 to 1 range.
			return  ((cacheMaxAlpha / ( fadeTime * fadeTime ) * ( time - fadeTime ) * ( time - fadeTime ) )/255);			
		}
		else
		{
			return  ((cacheMaxAlpha * time * time / ( fadeTime * fadeTime ))/255);		
		}
	}



	private float GetFadeTime (float hpRatio)
	{

		if (hpRatio >= 0.0f)
		{
			// With the defaults, ratio 0.15 gives 3.3333 * 0.5 * 0.15 + 0.5 = 0.75 seconds, and
			// ratio 0 gives 0.5.
			return (3.3333f * (maxFadeTime - minFadeTime) * hpRatio + minFadeTime);		
		}
		else
		{
			return (minFadeTime);
		}
	}

	private void SetActive (float hpRatio)
	{
		bool condition = hpRatio <= 0.3f;

		if (!showing && condition) 
		{
			warning.enabled=true;			
			showing=true;
			
			fading=true;
			
			fadeTime = GetFadeTime(hpRatio);
			currentMaxAlpha = GetMaxAlpha(hpRatio);
			cacheMaxAlpha = currentMaxAlpha;

			time=0;
		}
		else if (showing && !condition)
		{
			warning.enabled=false;
			showing=false;
			
			fading=false;
			
			fadeTime = GetFadeTime(hpRatio);
			currentMaxAlpha = GetMaxAlpha(hpRatio);
			cacheMaxAlpha = currentMaxAlpha;

			time=0;
		}
	}
	
}
