// Stand-in for UnityEngine: AudioSource and AudioClip keeping play state only (no sound).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>
		/// New clips last one second here, while Unity's length is read-only and comes from the
		/// audio data.
		/// </summary>
		public AudioClip() { length = 1f; }
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		double startedAt, pausedAt = -1;
		bool playing;

		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool playOnAwake = true;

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

		public void Play()
		{
			if (clip == null || !isActiveAndEnabled) return;
			playing = true;
			pausedAt = -1;
			startedAt = Time.unscaledD;
		}
		public void Stop() { playing = false; pausedAt = -1; }

		internal override void EngineMessage(string msg)
		{
			if (msg == "OnEnable" && playOnAwake) Play();
			else if (msg == "OnDisable") Stop();
		}
	}
}
