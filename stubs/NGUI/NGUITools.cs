// Stand-in for NGUI: the helpers called; the UI sound volume is kept in PlayerPrefs "Sound" as NGUI keeps it; no sound plays.
using UnityEngine;

public static class NGUITools
{
	public static float soundVolume
	{
		get { return PlayerPrefs.GetFloat("Sound", 1f); }
		set { PlayerPrefs.SetFloat("Sound", value); }
	}

	public static void PlaySound(AudioClip clip)
	{
		PlaySound(clip, 1f, 1f);
	}

	public static void PlaySound(AudioClip clip, float volume, float pitch)
	{
		// No sound output.
	}
}
