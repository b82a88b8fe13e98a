// Part of the plain UnityEngine stand-in: stands in for Unity's legacy animation (Animation, AnimationState,
// AnimationClip, AnimationEvent). Nothing is posed: states keep time, weight and wrap, and clip events are sent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 5
	}

	public class TrackedReference
	{
		public static bool operator ==(TrackedReference x, TrackedReference y) { return ReferenceEquals(x, y); }
		public static bool operator !=(TrackedReference x, TrackedReference y) { return !ReferenceEquals(x, y); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
		public AnimationState animationState { get; internal set; }
	}

	public sealed class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> Events = new List<AnimationEvent>();

		/// <summary>
		/// Unlike Unity, where AnimationClip.length is read-only and comes from the clip's keys,
		/// here length can be set and starts at 1 second.
		/// </summary>
		public float length { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }

		public void AddEvent(AnimationEvent evt) { Events.Add(evt); }
	}

	public sealed class AnimationState : TrackedReference
	{
		internal float FadeTarget = 1f;
		internal float FadeSpeed;
		internal bool Queued;
		internal QueueMode QueueMode;
		internal float QueueFade;

		public AnimationClip clip { get; internal set; }
		public string name { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public int layer { get; set; }
		public bool enabled { get; set; }
		public float weight { get; set; }
		public float length { get { return clip.length; } }

		internal AnimationState Copy(string newName)
		{
			return new AnimationState { clip = clip, name = newName, speed = speed, layer = layer };
		}
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> _states = new List<AnimationState>();

		public AnimationClip clip { get; set; }

		internal override void Copied()
		{
			List<AnimationState> original = _states;
			_states = new List<AnimationState>();
			foreach (AnimationState s in original)
				if (!s.Queued)
					_states.Add(s.Copy(s.name));
		}

		public IEnumerator GetEnumerator() { return _states.ToArray().GetEnumerator(); }

		// null when there is no such clip
		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in _states)
					if (s.name == name)
						return s;
				return null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState old = this[newName];
			if (old != null)
				_states.Remove(old);
			_states.Add(new AnimationState { clip = clip, name = newName });
			if (this.clip == null)
				this.clip = clip;
		}

		public AnimationClip GetClip(string name) { return this[name]?.clip; }

		// that state or one of its queued copies plays
		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in _states)
				if (s.enabled && (s.name == name || s.name == name + " - Queued Clone"))
					return true;
			return false;
		}

		// the other states of the layer stop; a state already playing is not rewound
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
				return false;
			foreach (AnimationState s in _states.ToArray())
				if (s != state && s.layer == state.layer && s.enabled)
					StopState(s);
			if (!state.enabled)
				state.time = 0f;
			state.enabled = true;
			state.weight = state.FadeTarget = 1f;
			state.FadeSpeed = 0f;
			return true;
		}

		public void CrossFade(string animation) { CrossFade(animation, 0.3f); }

		// fades the state in and the other states of its layer out over fadeLength seconds
		public void CrossFade(string animation, float fadeLength)
		{
			AnimationState state = this[animation];
			if (state != null)
				FadeIn(state, fadeLength);
		}

		void FadeIn(AnimationState state, float fadeLength)
		{
			if (fadeLength <= 0f)
			{
				Play(state.name);
				return;
			}
			foreach (AnimationState s in _states)
				if (s != state && s.layer == state.layer && s.enabled)
				{
					s.FadeTarget = 0f;
					s.FadeSpeed = 1f / fadeLength;
				}
			if (!state.enabled)
			{
				state.time = 0f;
				state.weight = 0f;
				state.enabled = true;
			}
			state.FadeTarget = 1f;
			state.FadeSpeed = 1f / fadeLength;
		}

		// a copy of the state that starts now or when the others are done, and goes when it ends
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
		{
			AnimationState state = this[animation];
			if (state == null)
				return null;
			AnimationState copy = state.Copy(animation + " - Queued Clone");
			copy.Queued = true;
			copy.QueueMode = queue;
			copy.QueueFade = fadeLength;
			_states.Add(copy);
			if (queue == QueueMode.PlayNow)
				StartQueued(copy);
			return copy;
		}

		void StartQueued(AnimationState copy)
		{
			copy.QueueMode = QueueMode.PlayNow;
			FadeIn(copy, copy.QueueFade);
		}

		public void Stop()
		{
			foreach (AnimationState s in _states.ToArray())
				StopState(s);
		}

		public void Stop(string name)
		{
			foreach (AnimationState s in _states.ToArray())
				if (s.name == name)
					StopState(s);
		}

		void StopState(AnimationState s)
		{
			s.enabled = false;
			s.time = 0f;
			s.weight = 0f;
			s.FadeSpeed = 0f;
			if (s.Queued)
				_states.Remove(s);
		}

		// one frame: times move by deltaTime * speed, events passed are sent, ended states stop, queued states start
		internal void Advance(float deltaTime)
		{
			foreach (AnimationState s in _states.ToArray())
			{
				if (!s.enabled)
					continue;
				if (s.FadeSpeed > 0f)
				{
					float step = s.FadeSpeed * deltaTime;
					s.weight = s.weight < s.FadeTarget ? Math.Min(s.FadeTarget, s.weight + step) : Math.Max(s.FadeTarget, s.weight - step);
					if (s.weight == s.FadeTarget)
					{
						s.FadeSpeed = 0f;
						if (s.FadeTarget == 0f)
						{
							StopState(s);
							continue;
						}
					}
				}
				float from = s.time;
				s.time += deltaTime * s.speed;
				WrapMode wrap = s.clip.wrapMode;
				bool ends = (wrap == WrapMode.Once || wrap == WrapMode.Default) && s.time >= s.length;
				SendEvents(s, from, ends ? s.length : s.time);
				if (ends && s.enabled)
					StopState(s);
			}
			foreach (AnimationState s in _states.ToArray())
				if (s.Queued && !s.enabled && s.QueueMode == QueueMode.CompleteOthers && !OthersPlaying(s))
					StartQueued(s);
		}

		bool OthersPlaying(AnimationState queued)
		{
			foreach (AnimationState s in _states)
				if (s.enabled && s != queued && !(s.Queued && s.FadeTarget == 0f))
					return true;
			return false;
		}

		// the events whose time lies in (from, to] of the clip's timeline, each loop counted
		void SendEvents(AnimationState s, float from, float to)
		{
			float length = s.length;
			if (s.clip.Events.Count == 0 || to <= from || length <= 0f)
				return;
			int first = (int)Math.Floor(from / length), last = (int)Math.Floor(to / length);
			for (int cycle = first; cycle <= last; cycle++)
				foreach (AnimationEvent e in s.clip.Events.ToArray())
				{
					float at = cycle * length + e.time;
					if (at > from && at <= to || (from == 0f && at == 0f))
						Fire(s, e);
				}
		}

		void Fire(AnimationState s, AnimationEvent e)
		{
			e.animationState = s;
			gameObject.Deliver(e.functionName, SendMessageOptions.RequireReceiver, EventArgument(e), 1);
		}

		/// <summary>
		/// For an animation event, Unity passes the event's floatParameter, intParameter,
		/// stringParameter or objectReferenceParameter to a method taking that type. This
		/// AnimationEvent has none of those fields, so any parameter that is not an AnimationEvent
		/// gets zero or null.
		/// </summary>
		static Func<ParameterInfo, object> EventArgument(AnimationEvent e)
		{
			return p =>
			{
				Type t = p.ParameterType;
				if (t == typeof(AnimationEvent))
					return e;
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			};
		}
	}
}
