// Stand-in for UnityEngine: AudioSource, AudioClip and AudioListener keeping play state only (no sound).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip() { length = 1f; }
		public float length { get; set; }
		public int samples { get { return (int)(length * frequency); } }
		public int frequency { get { return 44100; } }
		public int channels { get { return 2; } }
	}

	public class AudioSource : Behaviour
	{
		double startedAt, pausedAt = -1;
		bool playing;

		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float spatialBlend;
		public int priority = 128;
		public bool ignoreListenerVolume;

		public bool isPlaying
		{
			get
			{
				if (!playing || pausedAt >= 0) return false;
				if (loop) return true;
				float len = clip != null ? clip.length : 0f;
				if (Time.unscaledD - startedAt >= len / (pitch == 0f ? 1f : System.Math.Abs(pitch))) playing = false;
				return playing;
			}
		}
		public float time
		{
			get { return playing ? (float)((pausedAt >= 0 ? pausedAt : Time.unscaledD) - startedAt) * System.Math.Abs(pitch) : 0f; }
			set { startedAt = Time.unscaledD - value; }
		}

		public void Play()
		{
			if (clip == null || !isActiveAndEnabled) return;
			playing = true;
			pausedAt = -1;
			startedAt = Time.unscaledD;
		}
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); startedAt += delay; }
		public void Stop() { playing = false; pausedAt = -1; }
		public void Pause() { if (playing && pausedAt < 0) pausedAt = Time.unscaledD; }
		public void UnPause() { if (pausedAt >= 0) { startedAt += Time.unscaledD - pausedAt; pausedAt = -1; } }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }

		internal override void EngineMessage(string msg)
		{
			if (msg == "OnEnable" && playOnAwake) Play();
			else if (msg == "OnDisable") Stop();
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
