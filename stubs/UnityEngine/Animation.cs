// Stand-in for UnityEngine: legacy Animation and Animator keeping the current clip or state on game time (no poses).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }

	public class AnimationClip : Object
	{
		public AnimationClip() { length = 1f; }
		public float length { get; set; }
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; } = true;
	}

	public class AnimationState
	{
		internal Animation owner;
		internal bool playing;
		internal double startedAt;

		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1f;
		public float weight { get; set; } = 1f;
		public int layer { get; set; }
		public bool enabled { get { return owner.IsPlaying(name); } set { if (value) owner.Play(name); else owner.Stop(name); } }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public float length { get { return clip != null ? clip.length : 1f; } }
		public float time
		{
			get { return playing ? (float)(Time.timeD - startedAt) * speed : 0f; }
			set { startedAt = Time.timeD - (speed != 0f ? value / speed : 0f); }
		}
		public float normalizedTime { get { return time / length; } set { time = value * length; } }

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
		public bool animatePhysics;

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
		public bool Play(PlayMode mode) { return Play(); }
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
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }
		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queueMode, PlayMode mode)
		{
			if (queueMode == QueueMode.PlayNow) { Play(animation, mode); return State(animation); }
			Advance();
			queue.Add(animation);
			Advance();
			return State(animation);
		}
		public void Stop() { foreach (AnimationState s in states.Values) s.playing = false; queue.Clear(); }
		public void Stop(string name) { AnimationState s; if (states.TryGetValue(name, out s)) s.playing = false; }
		public void Rewind() { foreach (AnimationState s in states.Values) s.startedAt = Time.timeD; }
		public void Rewind(string name) { State(name).startedAt = Time.timeD; }
		public void Sample() { }
		public void AddClip(AnimationClip c, string newName)
		{
			AnimationState s = State(newName);
			s.clip = c;
		}
		public AnimationClip GetClip(string name) { AnimationState s; return states.TryGetValue(name, out s) ? s.clip : null; }
		public int GetClipCount() { return states.Count; }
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
		public float length { get { return 1f; } }
		public int shortNameHash { get { return Animator.StringToHash(stateName ?? ""); } }
		public int fullPathHash { get { return Animator.StringToHash("Base Layer." + stateName); } }
		public bool IsTag(string tag) { return false; }
		public bool loop { get { return false; } }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		string stateName = "";
		double startedAt;

		public float speed { get; set; } = 1f;
		public bool applyRootMotion { get; set; }
		public bool isHuman { get { return false; } }
		public bool isInitialized { get { return true; } }

		public static int StringToHash(string name) { return name.GetHashCode(); }

		void Enter(string state) { stateName = state; startedAt = Time.timeD; }

		public void Play(string stateName) { Enter(stateName); }
		public void Play(string stateName, int layer) { Enter(stateName); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			Enter(stateName);
			if (!float.IsNegativeInfinity(normalizedTime) && speed != 0f) startedAt = Time.timeD - normalizedTime / speed;
		}
		public void CrossFade(string stateName, float transitionDuration) { Enter(stateName); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Enter(stateName); }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }

		public void SetTrigger(string name) { parameters[name] = true; Enter(name); }
		public void ResetTrigger(string name) { parameters.Remove(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { stateName = stateName, startedAt = startedAt, speed = speed };
		}
	}
}
