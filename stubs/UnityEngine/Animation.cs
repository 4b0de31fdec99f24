// Stand-in for UnityEngine: legacy Animation and Animator keeping the current clip or state on game time (no poses).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum PlayMode { StopSameLayer = 0 }

	public class AnimationClip : Object
	{
		/// <summary>
		/// A new clip lasts one second here and its length can be set, while Unity's clip length is
		/// read-only and comes from its keyframes.
		/// </summary>
		public AnimationClip() { length = 1f; }
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class AnimationState
	{
		internal Animation owner;
		internal bool playing;
		internal double startedAt;

		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip != null ? clip.length : 1f; } }

		internal WrapMode Mode { get { return wrapMode != WrapMode.Default ? wrapMode : owner.wrapMode; } }
		internal double EndTime
		{
			get
			{
				WrapMode m = Mode;
				if (m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever || speed == 0f) return double.MaxValue;
				return startedAt + length / Math.Abs(speed);
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly List<string> queue = new List<string>();

		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode = WrapMode.Default;

		/// <summary>
		/// Unity's indexer gives null for a name without a clip, but here any name gets a state on
		/// first use, so Play with an unknown name also succeeds.
		/// </summary>
		public AnimationState this[string name] { get { return State(name); } }

		AnimationState State(string name)
		{
			AnimationState s;
			if (!states.TryGetValue(name, out s))
			{
				AnimationClip c = clip != null && clip.name == name ? clip : new AnimationClip { name = name };
				states[name] = s = new AnimationState { owner = this, name = name, clip = c, wrapMode = c.wrapMode };
			}
			return s;
		}

		// Ends finished clips and starts a queued one at the moment the others ended.
		void Advance()
		{
			double lastEnd = 0;
			bool any = false;
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				double e = s.EndTime;
				if (Time.timeD >= e) { s.playing = false; lastEnd = Math.Max(lastEnd, e); }
				else any = true;
			}
			while (!any && queue.Count > 0)
			{
				AnimationState n = State(queue[0]);
				queue.RemoveAt(0);
				n.playing = true;
				n.startedAt = lastEnd > 0 ? lastEnd : Time.timeD;
				if (Time.timeD >= n.EndTime) { n.playing = false; lastEnd = n.EndTime; }
				else any = true;
			}
		}

		public bool isPlaying { get { Advance(); foreach (AnimationState s in states.Values) if (s.playing) return true; return false; } }
		public bool IsPlaying(string name) { Advance(); AnimationState s; return states.TryGetValue(name, out s) && s.playing; }

		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
		public bool Play(string animation, PlayMode mode)
		{
			if (animation == null || !isActiveAndEnabled) return false;
			foreach (AnimationState s in states.Values) s.playing = false;
			queue.Clear();
			AnimationState st = State(animation);
			st.playing = true;
			st.startedAt = Time.timeD;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		/// <summary>
		/// There is no blending here: fadeLength is ignored and the clip plays at once, unlike
		/// Unity, which fades over it.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }
		public AnimationState PlayQueued(string animation, QueueMode queueMode, PlayMode mode)
		{
			if (queueMode == QueueMode.PlayNow) { Play(animation, mode); return State(animation); }
			Advance();
			queue.Add(animation);
			Advance();
			return State(animation);
		}
		public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }

		internal override void EngineMessage(string msg)
		{
			if (msg == "OnEnable" && playAutomatically && clip != null && !isPlaying) Play();
		}
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		internal double startedAt;
		internal float speed;

		public bool IsName(string name) { return stateName == name || (stateName != null && stateName.EndsWith("." + name)) || (name != null && name.EndsWith("." + stateName)); }
		public float normalizedTime { get { return (float)(Time.timeD - startedAt) * speed / length; } }
		/// <summary>
		/// This is always one second here, so normalizedTime counts seconds times speed; in Unity
		/// it is the state's clip length.
		/// </summary>
		public float length { get { return 1f; } }
	}

	public class Animator : Behaviour
	{
		string stateName = "";
		double startedAt;

		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public bool isHuman { get { return false; } }

		void Enter(string state) { stateName = state; startedAt = Time.timeD; }

		public void Play(string stateName) { Enter(stateName); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			Enter(stateName);
			if (!float.IsNegativeInfinity(normalizedTime) && speed != 0f) startedAt = Time.timeD - normalizedTime / speed;
		}
		public void CrossFade(string stateName, float transitionDuration, int layer) { Enter(stateName); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { stateName = stateName, startedAt = startedAt, speed = speed };
		}
	}
}
