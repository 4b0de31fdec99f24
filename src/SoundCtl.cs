/*
 * Destroys its object once its non-looping AudioSource stops playing, checked every LateUpdate
 * after fetching the source on first use.
 */
using UnityEngine;

[RequireComponent(typeof (AudioSource))]
public class SoundCtl : MonoBehaviour 
{
	public int tableIndex = -1;

	private AudioSource audioSou;

	void LateUpdate()
	{
		if (audioSou == null)
		{
			audioSou = GetComponent<AudioSource>();
		}

		if (audioSou.loop == false && audioSou.isPlaying == false)
		{
			DestroyObject(this.gameObject);
		}
	}

}
